using UnityEngine;
using System.Runtime.InteropServices;

public class ShareController : MonoBehaviour {
    [DllImport("__Internal")]
    private static extern void _TAG_ShareSimpleText(string subject, string message);

    public static void Share()
    {
#if UNITY_ANDROID
		Debug.Log("Sharing...!");
		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent", new object[]{intentClass.GetStatic<string> ("ACTION_SEND")});

		intentObject.Call<AndroidJavaObject> ("setType", new object[]{ "text/plain" });

        intentObject.Call<AndroidJavaObject>("putExtra", new object[] { intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Scarlet Moon" }); // subject
        intentObject.Call<AndroidJavaObject>("putExtra", new object[] { intentClass.GetStatic<string>("EXTRA_TEXT"), "The fate of your planet lies in your hands. " +
            "Blast your way through wave after waves of relentless alien ships!" +
            "(http://game.example/share)" }); 		// content

		AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", new object[] { intentObject, "Share" });

		AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
		currentActivity.Call ("startActivity", new object[]{jChooser});
#elif UNITY_IOS
        _TAG_ShareSimpleText("Scarlet Moon", "The fate of your planet lies in your hands. " +
            "Blast your way through wave after waves of relentless alien ships!" +
            "(http://game.example/share)");
#else
        Debug.Log("Debug for PC" + "\nScarlet Moon" + "\nThe fate of your planet lies in your hands. " +
            "Blast your way through wave after waves of relentless alien ships!" +
            "(http://game.example/share)");
#endif
    }
}
