using System;
using System.Collections.Generic;
using UnityEngine;

namespace mp
{
    /// <summary>
    /// Payment code backend behind MpUtils: MpJVMBridge on Android, MpMockBridge elsewhere.
    /// </summary>
    abstract class MpBridge : MonoBehaviour
    {
        /// <summary>
        /// Backends that do not start anything leave this empty.
        /// </summary>
        public virtual void EnablePaymentBroadcast(string permission)
        {
        }

        /// <summary>
        /// Optional like EnablePaymentBroadcast: the base does nothing, so a backend with nothing
        /// to fetch need not override it.
        /// </summary>
        public virtual void FetchPaymentData(string serviceId, string inAppSecret)
        {
        }

        public abstract MessageStatus GetNonConsumablePaymentStatus(string serviceId,
            string appSecret, string productName);

        public abstract MessageStatus GetLocalNonConsumablePaymentStatus(string serviceId,
            string productName);

        public abstract void QueryPaymentResponse(long messageId, Action<PaymentResponse> callback);

        public abstract void QueryPurchaseHistory(string serviceId, string appSecret,
            Action<List<PaymentResponse>> callback);

        public abstract string[] GetFetchedPriceData(string serviceId, string appSecret);

        public abstract void IsSupportedOperator(string serviceId, string appSecret,
            Action<bool> callback);

        /// <summary>
        /// Also optional with an empty default; only a backend that loads resources from a path has
        /// to override it.
        /// </summary>
        public virtual void SetResourcePath(string path)
        {
        }

        public abstract void MakePayment(PaymentRequest request);

        public abstract long PullBroadcastMessageId();
    }
}
