using UnityEngine;

public enum AndroidToolEnum { coinvideo }

/// <summary>
/// The game's bridge to the Android activity, which holds the ad SDK and the pages it opens.
/// </summary>
public class AndroidTool : MonoBehaviour
{
    public static AndroidTool single;
    AndroidJavaObject activity;
    System.Action videoCallback;

    void Awake()
    {
        single = this;
        activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
    }

    /// <summary>
    /// The callback runs only on the activity's answer, VideoFinished.
    /// </summary>
    public void CallAdEvent(AndroidToolEnum type, System.Action callback)
    {
        videoCallback = callback;
        activity.Call("ShowVideo", type.ToString());
    }

    void VideoFinished(string type)
    {
        System.Action callback = videoCallback;
        videoCallback = null;
        if (callback != null) callback();
    }

    public void Ad2Func() { activity.Call("ShowInterstitial", 2); }
    public void Ad3Func() { activity.Call("ShowInterstitial", 3); }
    public void MoreGame() { activity.Call("MoreGame"); }
    public void KeFu() { activity.Call("KeFu"); }
    public void YinSiButton() { activity.Call("YinSi"); }
}
