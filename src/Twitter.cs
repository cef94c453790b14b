/*
 * Hands a text to Android through an ACTION_SEND intent of type text/plain, started from Unity's
 * current activity; the system decides which app receives it.
 */
using UnityEngine;

public static class Twitter {
    /// <summary>
    /// These static initializers fetch the current activity once, on first use of the class.
    /// </summary>
    static AndroidJavaObject unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
    static AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

    static void tweet(string text)
    {
        AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent", new object[] {"android.intent.action.SEND"});
        intent.Call<AndroidJavaObject>("putExtra", new object[]{"android.intent.extra.TEXT", text});
		intent.Call<AndroidJavaObject>("setType", new object[]{"text/plain"});
        currentActivity.Call("startActivity", new object[] {intent});
        // Releases the local Java reference to the intent once the activity has been asked to
        // start.
        intent.Dispose();
    }

    public static void Tweet(string text) {
        tweet(text);
    }

}
