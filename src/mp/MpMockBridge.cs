using System;
using System.Collections.Generic;
using UnityEngine;

namespace mp
{
    /// <summary>
    /// Payment code backend that does not start anything and just returns.
    /// </summary>
    class MpMockBridge : MpBridge
    {
        /// <summary>
        /// Singleton implementation. Creates this stuff at runtime.
        /// </summary>
        private static MpMockBridge _instance;

        /// <summary>
        /// Differs from the JVM bridge's object name, so the two singletons never find or share
        /// each other's GameObject.
        /// </summary>
        private const string SINGLETON_GAME_OBJECT_NAME = "MpMockInstance";

        public MpMockBridge()
        {
        }

        public static MpMockBridge instance
        {
            get
            {
                return GetInstance();
            }
        }

        public override MessageStatus GetNonConsumablePaymentStatus(string serviceId,
            string appSecret, string productName)
        {
            // Every product is reported as billed, so non-consumables always appear owned.
            return MessageStatus.Billed;
        }

        public override MessageStatus GetLocalNonConsumablePaymentStatus(string serviceId,
            string productName)
        {
            return MessageStatus.Billed;
        }

        /// <summary>
        /// Unlike the JVM bridge, the callback is invoked synchronously, before this method
        /// returns, and always receives null.
        /// </summary>
        public override void QueryPaymentResponse(long messageId, Action<PaymentResponse> callback)
        {
            // Just return null.
            callback(null);
        }

        /// <summary>
        /// Also invoked synchronously, with a fresh empty list on every call.
        /// </summary>
        public override void QueryPurchaseHistory(string serviceId, string appSecret,
            Action<List<PaymentResponse>> callback)
        {
            // Just return an empty list.
            callback(new List<PaymentResponse>());
        }

        /// <summary>
        /// Gets the price array that was fetched by the fetchPaymentData call.
        /// </summary>
        public override string[] GetFetchedPriceData(string serviceId, string appSecret)
        {
            return new string[0];
        }

        /// <summary>
        /// Checks whether the installed SIM card's operator is supported.
        /// </summary>
        public override void IsSupportedOperator(string serviceId, string appSecret,
            Action<bool> callback)
        {
            // Just return true.
            callback(true);
        }

        /// <summary>
        /// The mock implementation does nothing.
        /// </summary>
        /// <param name="request">Not in use.</param>
        public override void MakePayment(PaymentRequest request)
        {
        }

        /// <summary>
        /// The mock implementation never has a queued message id.
        /// </summary>
        /// <returns>Always -1.</returns>
        public override long PullBroadcastMessageId()
        {
            return -1;
        }

        /// <summary>
        /// Same find-or-create pattern as MpJVMBridge.GetInstance.
        /// </summary>
        private static MpMockBridge GetInstance()
        {
            // Check instance availability
            if (_instance == null)
            {
                // Find it in case it exists in the scene
                _instance = FindObjectOfType(typeof(MpMockBridge)) as MpMockBridge;

                // Not found from scene, allocate new one
                if (_instance == null)
                {
                    GameObject mpObject = new GameObject(SINGLETON_GAME_OBJECT_NAME);
                    _instance = mpObject.AddComponent<MpMockBridge>();
                }
            }

            return _instance;
        }
	}
}
