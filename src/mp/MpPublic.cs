using System;
using System.Collections.Generic;
using UnityEngine;

namespace mp
{
    /// <summary>
    /// Nullable fields mark values as unset. MpJVMBridge.MakePayment sends each null field as a
    /// default and flags it in its null map.
    /// </summary>
    public class PaymentRequest
    {
        /// <summary>
        /// in-app or credits
        /// </summary>
        public ProductType? productType;
        /// <summary>
        /// multiplier that is applied to the price (e.g. initial price charge multiplied)
        /// </summary>
        public double? creditsMultiplier;
        /// <summary>
        /// product name meant to be displayed
        /// </summary>
        public string displayString;
        /// <summary>
        /// A null value is sent as resource id 0.
        /// </summary>
        public int? iconAndroidResourceId;
        /// <summary>
        /// A null priceAmount or priceCurrency is sent as an empty string.
        /// </summary>
        public string priceAmount;
        public string priceCurrency;
        /// <summary>
        /// product system identifier e.g. gold300
        /// </summary>
        public string productName;
        public string cuid;

        public string serviceId;
        /// <summary>
        /// appSecret is now optional
        /// </summary>
        public string appSecret;

        /// <summary>
        /// Null fields are left out. Note that productName comes before priceAmount here. Example:
        /// a request with only productName "gold300" prints "PaymentRequest[ productName:gold300]".
        /// </summary>
        public override string ToString()
        {
            // Only a marker is printed for appSecret, never its value, so logging a request does
            // not expose it.
            return string.Format("PaymentRequest[{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}]",
                    (productType != null) ? " productType:" + productType : string.Empty,
                    (creditsMultiplier != null) ? " creditsMultiplier:" + creditsMultiplier : string.Empty,
                    (displayString != null) ? " displayString:" + displayString : string.Empty,
                    (iconAndroidResourceId != null) ? " iconAndroidResourceId:" + iconAndroidResourceId : string.Empty,
                    (productName != null) ? " productName:" + productName : string.Empty,
                    (priceAmount != null) ? " priceAmount:" + priceAmount : string.Empty,
                    (priceCurrency != null) ? " priceCurrency:" + priceCurrency : string.Empty,
                    (cuid != null) ? " cuid:" + cuid : string.Empty,
                    (serviceId != null) ? " serviceId:" + serviceId : string.Empty,
                    (appSecret != null) ? " secret_is_used" : string.Empty);
        }
    }

    public class PaymentResponse
    {
        public int creditAmountAsInt
        {
            get
            {
                // Int32.Parse throws when creditAmount is null, not numeric, or outside the int
                // range.
                return Int32.Parse(creditAmount);
            }
        }

        public MessageStatus billingStatus;
        public string creditAmount;
        public string creditName;
        public DateTime date;
        public long messageId;
        public string paymentCode;
        public string priceAmount;
        public string priceCurrency;
        public string productName;
        public string serviceId;
        public string userId;
        public string cuid;

        public override string ToString()
        {
            return string.Format("PaymentResponse[billingStatus:{0} creditAmount:{1} creditName:{2} date:{3} messageId:{4} paymentCode:{5} priceAmount:{6} priceCurrency:{7} productName:{8} serviceId:{9} userId:{10} cuid:{11}]", billingStatus, creditAmount, creditName, date, messageId, paymentCode, priceAmount, priceCurrency, productName, serviceId, userId, cuid);
        }
    }

    /// <summary>
    /// Public API to the Android payment system.
    /// </summary>
	public class MpUtils
	{
        /// <summary>
        /// This resolves the implementation, either mock or real.
        /// </summary>
        private static MpBridge bridge
        {
            get
            {
#if UNITY_ANDROID
                return MpJVMBridge.instance;
#else
                return MpMockBridge.instance;
#endif
            }
        }
        /// <summary>
        /// Enables payment broadcast to the specified prefs queue. The queue serviceId
        /// property is updated by the broadcast code, and should not be interfered with by
        /// the game. The message ids are fetched by the PullBroadcastMessageId.
        /// NOTE: the payment broadcast code subscribes to the service, even if the operator
        /// is not supported. To make sure the billing support is verified before attempting
        /// to launch in-app payment and in order to enable the broadcast listener,
        /// call the fetchPaymentData or isSupportedOperator
        /// </summary>
        /// <param name="permission">Broadcast signature permission. The process that is
        /// initiating the broadcast is required to have this permission. This can refer
        /// to one of the system permissions.</param>
        public static void EnablePaymentBroadcast(String permission)
        {
            bridge.EnablePaymentBroadcast(permission);
        }

        /// <summary>
        /// Fetches the product data for the given service and stores the results
        /// in cache for subsequent calls. The fetch operation can fail or timeout
        /// (after several dozens of seconds), and can be configured to retry automatically
        /// in a specified interval until the product data is fetched. If there's no cached
        /// product data that would be required to launch a purchase flow, the caching
        /// retry process is being run automatically at 30 second intervals.
        ///
        /// This method must be called at least once for each service id within the application
        /// process before launching any payment operations, even if there is no requirement
        /// to fetch new data. This function must be called from the Android main thread via
        /// the Unity player.
        /// </summary>
        public static void FetchPaymentData(String serviceId, String inAppSecret)
        {
            bridge.FetchPaymentData(serviceId, inAppSecret);
        }

        /// <summary>
        /// Fetches the non-consumable in-app payment status. The data is updated by the LVL
        /// background query and the native code. The status for given product can be one of the
        /// following: Billed, NotBilled, Refunded. The data is stored permanently, so the game does
        /// not need to cache the results itself if it doesn't want to. In case requesting these
        /// statuses fails, still return these in-app purchase data that is available in the cache.
        /// The underlying bridge no also perform server / client data verification for the status
        /// fetch and doing this separately in the game is not required.
        /// </summary>
        public static MessageStatus GetNonConsumablePaymentStatus(String serviceId,
            String appSecret, String productName)
        {
            return bridge.GetNonConsumablePaymentStatus(serviceId, appSecret, productName);
        }

        /// <summary>
        /// Fetches the local non-consumable in-app payment status. The data is updated by the LVL
        /// background query and the native code. The status for given product can be one of the following:
        /// Billed, NotBilled, Refunded. The data is stored permanently, so the game does not
        /// need to cache the results itself if it doesn't want to. This method does check the
        /// cache only and never attempts to contact the server.
        /// </summary>
        public static MessageStatus GetLocalNonConsumablePaymentStatus(String serviceId,
            String appSecret, String productName)
        {
            // appSecret is accepted but not passed on; the local lookup uses only serviceId and
            // productName.
            return bridge.GetLocalNonConsumablePaymentStatus(serviceId, productName);
        }

        /// <summary>
        /// Queries the payment response in an asynchronous way in a Unity coroutine. The asynchronous
        /// query for the payment response does not work otherwise like they do in the native client
        /// libraries. 
        /// </summary>
        public static void QueryPaymentResponse(long messageId, Action<PaymentResponse> callback)
        {
            // The JVM bridge calls back on a later frame; the mock calls back during this call.
            bridge.QueryPaymentResponse(messageId, callback);
        }

        /// <summary>
        /// Queries the remote purchase history asynchronously. The callback receives
        /// the list of payment response instances.
        /// </summary>
        public static void QueryPurchaseHistory(string serviceId, string appSecret,
            Action<List<PaymentResponse>> callback)
        {
            bridge.QueryPurchaseHistory(serviceId, appSecret, callback);
        }

        /// <summary>
        /// Gets the price array that was fetched by the fetchPaymentData call.
        /// </summary>
        public static string[] GetFetchedPriceData(string serviceId, string appSecret)
        {
            return bridge.GetFetchedPriceData(serviceId, appSecret);
        }

        /// <summary>
        /// Checks whether the installed SIM card's operator is supported.
        /// </summary>
        public static void IsSupportedOperator(string serviceId, string appSecret, Action<bool> callback)
        {
            bridge.IsSupportedOperator(serviceId, appSecret, callback);
        }

		/// <summary>
		/// Launches payment. Payment response should be queried at soon as the messsageId is available,
        /// i.e. in the generic Unity application pause / unpause event. The
        /// EnablePaymentBroadcast must be called before launching the menu in order to support
        /// the push messages.
        /// </summary>
        public static void MakePayment(PaymentRequest request)
        {
            bridge.MakePayment(request);
        }

        /// <summary>
        /// Pulls a message id from the preference storage (if any).
        /// </summary>
        /// <returns>A positive value in case a message id was found, -1 otherwise.</returns>
        public static long PullBroadcastMessageId()
        {
            // Returns -1 when the queue is empty or holds no positive id. A returned id is removed
            // from the queue.
            return bridge.PullBroadcastMessageId();
        }
	}
}
