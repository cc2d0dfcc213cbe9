using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace mp
{
    /// <summary>
    /// C# interface to the hosted JVM mp.MpUtils class.
    /// </summary>
	class MpJVMBridge : MpBridge
	{
        // Coroutine control variable
        //
        public PaymentResponse lastPaymentResponse;

        // isSupportedOperator() -entry's callback
        //
        private Action<bool> isSupportedOperatorCallback;

        // queryPurchaseHistory() -entry's callback
        //
        private Action<List<PaymentResponse>> queryPurchaseHistoryCallback;

        /// <summary>
        /// Singleton implementation. Creates this stuff at runtime.
        /// </summary>
        private static MpJVMBridge _instance;

        /// <summary>
        /// Name of the GameObject created when no MpJVMBridge is found in the scene; MpMockBridge
        /// uses a different name, so both can exist at once.
        /// </summary>
        private const string SINGLETON_GAME_OBJECT_NAME = "MpInstance";

        public MpJVMBridge()
        {
        }

        public static MpJVMBridge instance
        {
            get
            {
                return GetInstance();
            }
        }

        public const string WALLET_PLAYER_PREFS_KEY = "mp.unity.prefs";

        /// <summary>
        /// Seconds till the history query operation times out in the JVM side.
        /// </summary>
        private const int QUERY_PURCHASE_HISTORY_TIMEOUT = 15;

        /// <summary>
        /// Each call builds a fresh AndroidJavaClass handle and passes the current Unity activity
        /// as the first argument.
        /// </summary>
        public override void EnablePaymentBroadcast(string permission)
        {
            AndroidJavaClass mpClass = new AndroidJavaClass("mp.MpUtils");
            mpClass.CallStatic("enablePaymentBroadcast", GetCurrentActivity(), permission);
        }

        public override void FetchPaymentData(string serviceId, string inAppSecret)
        {
            AndroidJavaClass mpClass = new AndroidJavaClass("mp.MpUtils");
            mpClass.CallStatic("fetchPaymentData", GetCurrentActivity(), serviceId,
                inAppSecret);
        }

        public override MessageStatus GetNonConsumablePaymentStatus(string serviceId, string appSecret,
            string productName)
        {
            AndroidJavaClass mpClass = new AndroidJavaClass("mp.MpUtils");
            return (MessageStatus)mpClass.CallStatic<int>("getNonConsumablePaymentStatus",
                GetCurrentActivity(), serviceId, appSecret, productName);
        }

        public override MessageStatus GetLocalNonConsumablePaymentStatus(string serviceId,
            string productName)
        {
            AndroidJavaClass mpClass = new AndroidJavaClass("mp.MpUtils");
            return (MessageStatus)mpClass.CallStatic<int>("getLocalNonConsumablePaymentStatus",
                GetCurrentActivity(), serviceId, productName);
        }

        /// <summary>
        /// The callback never runs during this call; it runs on a later frame, from the coroutine
        /// started on this component.
        /// </summary>
        public override void QueryPaymentResponse(long messageId, Action<PaymentResponse> callback)
        {
            StartCoroutine(QueryPaymentResponseCoroutine(messageId, callback));
        }

        /// <summary>
        /// Queries the remote purchase history asynchronously. The callback receives
        /// the list of payment response instances.
        /// </summary>
        public override void QueryPurchaseHistory(string serviceId, string appSecret,
            Action<List<PaymentResponse>> callback)
        {
            // Called only to make sure the singleton GameObject exists before the asynchronous JVM
            // work starts; the result is not needed.
            GetInstance();
            // Only one history callback is held. A second query started before the first reports
            // replaces it, and both results go to the newer callback.
            queryPurchaseHistoryCallback = callback;

            AndroidJavaClass bridge = new AndroidJavaClass("mp.unity3d.MpBridge");
            // The timeout is passed in seconds.
            bridge.CallStatic("getPurchaseHistoryIdsAsync", serviceId, appSecret,
                QUERY_PURCHASE_HISTORY_TIMEOUT);
        }

        /// <summary>
        /// Gets the price array that was fetched by the fetchPaymentData call.
        /// </summary>
        public override string[] GetFetchedPriceData(string serviceId, string appSecret)
        {
            AndroidJavaClass bridge = new AndroidJavaClass("mp.unity3d.MpBridge");
            string priceArrayString = bridge.CallStatic<string>("getFetchedPriceDataJoined",
                serviceId, appSecret);

            // Without this check an empty string would split into one empty entry. Example:
            // "1.99;2.99" gives { "1.99", "2.99" }, while null or "" gives an empty array.
            if (string.IsNullOrEmpty(priceArrayString))
            {
                return new string[0];
            }
            else
            {
                return priceArrayString.Split(';');
            }
        }

        /// <summary>
        /// Checks whether the installed SIM card's operator is supported.
        /// </summary>
        public override void IsSupportedOperator(string serviceId, string appSecret,
            Action<bool> callback)
        {
            // Same single-slot rule as the history callback: a newer call replaces a pending
            // callback.
            isSupportedOperatorCallback = callback;
            AndroidJavaClass bridge = new AndroidJavaClass("mp.unity3d.MpBridge");
            bridge.CallStatic("isSupportedOperatorAsync", serviceId, appSecret);
        }

        /// <summary>
        /// Sets the path to the MP overridden data resource archive. The default
        /// APK expansion archive can be overridden by MP. This is enabled only
        /// for the MP authorized developers.
        /// </summary>
        /// <param name="path">Path to the mp_size.fh file. For example
        /// "/sdcard/test/mp_237_30517680.fh" is an valid file path.</param>
        public override void SetResourcePath(string path)
        {
            AndroidJavaClass mpClass = new AndroidJavaClass("mp.MpUtils");
            mpClass.CallStatic("setResourcePath", GetCurrentActivity(), path);
        }

        /// <summary>
        /// Launches payment. Payment response should be queried at soon as the messsageId is available,
        /// i.e. in the generic Unity application pause / unpause event. The
        /// EnablePaymentBroadcast must be called before launching the menu in order to support
        /// the push messages.
        /// </summary>
        public override void MakePayment(PaymentRequest request)
        {
            GetInstance();

            // One character per request field, in the same order as the arguments below: 'n' where
            // the field is null, a space otherwise. Nulls are sent as defaults (0, 1.0 or empty
            // string), so this map is what tells an unset field apart from a real default.
            // Example: only productType and creditsMultiplier null gives "nn" followed by seven
            // spaces.
            char[] nullMap = new char[9];
            nullMap[0] = (request.productType == null) ? 'n' : ' ';
            nullMap[1] = (request.creditsMultiplier == null) ? 'n' : ' ';
            nullMap[2] = (request.displayString == null) ? 'n' : ' ';
            nullMap[3] = (request.iconAndroidResourceId == null) ? 'n' : ' ';
            nullMap[4] = (request.priceAmount == null) ? 'n' : ' ';
            nullMap[5] = (request.priceCurrency == null) ? 'n' : ' ';
            nullMap[6] = (request.productName == null) ? 'n' : ' ';
            nullMap[7] = (request.serviceId == null) ? 'n' : ' ';
            nullMap[8] = (request.appSecret == null) ? 'n' : ' ';
            string nullMapStr = new string(nullMap);

            AndroidJavaClass setupClass = new AndroidJavaClass("mp.unity3d.MpBridge");

            // The argument order must stay in step with the nullMap indices above.
            setupClass.CallStatic("MakePayment", 
                (request.productType == null) ? 0 : (int)request.productType.Value,
                (request.creditsMultiplier == null) ? 1.0 : request.creditsMultiplier.Value,
                (request.displayString == null) ? string.Empty : request.displayString,
                (request.iconAndroidResourceId == null) ? 0 : request.iconAndroidResourceId.Value,
                (request.priceAmount == null) ? string.Empty : request.priceAmount,
                (request.priceCurrency == null) ? string.Empty : request.priceCurrency,
                (request.productName == null) ? string.Empty : request.productName,
                (request.serviceId == null) ? string.Empty : request.serviceId,
                (request.appSecret == null) ? string.Empty : request.appSecret,
                nullMapStr);
        }

        /// <summary>
        /// Pulls a message id from the player prefs queue (if any).
        /// </summary>
        /// <returns>A positive value in case a message id was found, -1 otherwise.</returns>
        public override long PullBroadcastMessageId()
        {
            // Get the queue from the player prefs, split by commas
            string messageIdsString = PlayerPrefs.GetString(WALLET_PLAYER_PREFS_KEY);
            // PlayerPrefs.GetString returns "" for a missing key, which splits into { "" }; that
            // fails TryParse, so an empty queue returns -1.
            string[] splitIdStrings = messageIdsString.Split(',');

            for (int i = 0; i < splitIdStrings.Length; ++i)
			{
                long eptr = -1;

                // Entries that are not numbers or are not positive, and that come before the first
                // valid id, are dropped together with it. Only the entries after that id are
                // written back. Example: "x,0,42,17" returns 42 and stores "17".
                if (Int64.TryParse(splitIdStrings[i], out eptr) && (eptr > 0))
                {
                    // Now we have a valid message id
                    PlayerPrefs.SetString(WALLET_PLAYER_PREFS_KEY,
                        (i < (splitIdStrings.Length - 1)) ?
                            String.Join(",",
                                splitIdStrings, (i + 1), splitIdStrings.Length - (i + 1)) :
                            string.Empty);
                    return eptr;
                }
            }

            // When no valid id is found, the stored queue is left unchanged.
            return -1;
        }

        /// <summary>
        /// Queries the payment response in an asynchronous way in a Unity coroutine. The asynchronous
        /// query for the payment response does not work otherwise like they do in the native client
        /// libraries. 
        /// </summary>
        private IEnumerator QueryPaymentResponseCoroutine(long messageId, Action<PaymentResponse> callback)
        {
            GetInstance();
            // Every query shares this one field. It is cleared so the wait below is ended by this
            // query's response and not by a stale one.
            lastPaymentResponse = null;

            AndroidJavaClass bridge = new AndroidJavaClass("mp.unity3d.MpBridge");
            // The JVM query is started even when there is no callback to receive the result.
            bridge.CallStatic("QueryPaymentResponse", messageId);

            // Don't do anything in case there's no callback
            if (callback == null)
            {
                yield break;
            }

            // Keep querying till the response is available.
            while (lastPaymentResponse == null)
            {
                // Polls once per frame with no timeout. Only NotifyResponseReady ends the wait.
                yield return 1;
            }

            callback(lastPaymentResponse);
            // Cleared again so the next query starts from null.
            lastPaymentResponse = null;
        }

        public void NotifyPurchaseHistoryIdsReady(string idStrings)
        {
            StartCoroutine(QueryPurchaseHistoryDataCoroutine(idStrings));
        }

        /// <summary>
        /// Queries the receipt data for the purchase history transaction ids.
        /// </summary>
        private IEnumerator QueryPurchaseHistoryDataCoroutine(string idStrings)
        {
            // Only the empty string is treated as "no history". Splitting it would give { "" },
            // and Int64.Parse would throw on that entry.
            if (idStrings == string.Empty)
            {
                queryPurchaseHistoryCallback(new List<PaymentResponse>());
                yield break;
            }

            string[] splitIdStrings = idStrings.Split(',');
            List<PaymentResponse> resultList = new List<PaymentResponse>(splitIdStrings.Length);

            foreach (string idString in splitIdStrings)
            {
                // Int64.Parse throws on an id that is not numeric or does not fit in a long.
                long id = Int64.Parse(idString);

                // Yielding the nested coroutine waits for it to finish. The queries therefore run
                // one at a time, each waits for its own response in the shared field, and the
                // results keep the order of the ids.
                yield return StartCoroutine(QueryPaymentResponseCoroutine(id,
                    (PaymentResponse response) => {
                        resultList.Add(response);
                    }));
            }

            queryPurchaseHistoryCallback(resultList);
        }

        /// <summary>
        /// The argument is ignored. The response is read from static fields of the Java class.
        /// </summary>
        public void NotifyResponseReady(string dontCareArg)
        {
            AndroidJavaClass bridge = new AndroidJavaClass("mp.unity3d.MpBridge");

            PaymentResponse response = new PaymentResponse();
            response.billingStatus = (MessageStatus)bridge.GetStatic<int>("responseBillingStatus");
            response.creditAmount = bridge.GetStatic<string>("responseCreditAmount");
            response.creditName = bridge.GetStatic<string>("responseCreditName");
            // The value is read as .NET DateTime ticks, not as Unix time.
            response.date = new DateTime(bridge.GetStatic<long>("responseDateTicks"));
            response.messageId = bridge.GetStatic<long>("responseMessageId");
            response.paymentCode = bridge.GetStatic<string>("responsePaymentCode");
            response.priceAmount = bridge.GetStatic<string>("responsePriceAmount");
            response.priceCurrency = bridge.GetStatic<string>("responsePriceCurrency");
            response.productName = bridge.GetStatic<string>("responseProductName");
            response.serviceId = bridge.GetStatic<string>("responseServiceId");
            response.userId = bridge.GetStatic<string>("responseUserId");
            // Assigned last, so the waiting coroutine sees the response only after every field is
            // filled.
            lastPaymentResponse = response;
        }

        public void NotifyIsSupportedOperatorReady(string result)
        {
            // Only the exact string "1" means supported; any other value, including null, gives
            // false.
            isSupportedOperatorCallback(result == "1");
        }

        /// <summary>
        /// Lazy singleton. A bridge already in the scene is reused before a new GameObject is
        /// created.
        /// </summary>
        private static MpJVMBridge GetInstance()
        {
            // Check instance availability
            if (_instance == null)
            {
                // Find it in case it exists in the scene
                _instance = FindObjectOfType(typeof(MpJVMBridge)) as MpJVMBridge;

                // Not found from scene, allocate new one
                if (_instance == null)
                {
                    GameObject mpObject = new GameObject(SINGLETON_GAME_OBJECT_NAME);
                    _instance = mpObject.AddComponent<MpJVMBridge>();
                }
            }

            return _instance;
        }

        private static AndroidJavaObject GetCurrentActivity()
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            return unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        }

	}
}
