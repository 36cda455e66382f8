/*
 * Requests an AndroidTool ad each time this object is enabled.
 */
using UnityEngine;

public class OnEnableAd : MonoBehaviour
{
    void OnEnable()
    {
        Debug.Log("弹框插屏视频");
        AndroidTool.single.Ad3Func();
    }
}
