/*
 * Holds app-wide static settings and bridges to one Android Java object that supplies device
 * identifiers and a channel name and forwards event messages. The Java object is fetched once
 * through its class's static getInstance and cached in mGDTRewardVideo. Each public accessor goes
 * through getChannel or a private helper that first fills that cache, then calls a Java method by
 * name and returns its string. No call order is needed, because each path fills the cache itself
 * on first use.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class AppDataManager
{
    public static int TYPE_GET = 1; 
    public static int TYPE_CONSUMPTION = 2;

    public static int OPT_1 = 1;
    public static int OPT_2 = 2;

    public static string Channel = "unknow";
    public static string UID = "";
    public static int curSceneIndex = 1;
    public static string CODEID = "";
    public static string RATE = "70,30,10";  
    public static int TOTAL_GDT_SHOW_COUNT = 500;
    public static string TIPS = "今日广告次数已达上限,明天再来吧";

    public static string TIP = "今日广告次数已达上限";

    public static int LastFacilityID01 = 20;

    /// <summary>
    /// Cached Java instance shared by every bridge method; it stays null until the first call that
    /// needs it.
    /// </summary>
    static AndroidJavaObject mGDTRewardVideo;

    [DllImport("__Internal")]
    private static extern void UnionPlatform_UMEvent(string str);

    public static string GetImei()
    {
        return AndroidGetImei();
    }

    public static string GetOaid()
    {
        return AndroidGetOaid();
    }

    public static string GetAndroidID()
    {
        return AndroidGetAndroidID();
    }

    public static void SendUmengEvent(string msg)
    {
        SendUmengEvent_Android(msg);
    }

    public static string getChannel()
    {
        if (null == mGDTRewardVideo)
        {
            mGDTRewardVideo = GetGDTRewardVideo();
        }
        return mGDTRewardVideo.Call<string>("getChannel");

    }

    /// <summary>
    /// Returns the cached Java object, or on first use calls the Java class's static getInstance
    /// and stores the result, so later calls reuse that one instance.
    /// </summary>
    public static AndroidJavaObject GetGDTRewardVideo()
    {
        if (null != mGDTRewardVideo)
        {
            return mGDTRewardVideo;
        }
        mGDTRewardVideo = new AndroidJavaClass("com.qq.ads.GDTRewardVideo").CallStatic<AndroidJavaObject>("getInstance");
        return mGDTRewardVideo;
    }

    /// <summary>
    /// Reads Unity's per-device identifier and writes it to PlayerPrefs under "appInfo_uid" on
    /// every call before returning it; the stored value is overwritten each time and never read
    /// back here.
    /// </summary>
    public static string getAppInfoUid()
    {
        string deviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;
        PlayerPrefs.SetString("appInfo_uid", deviceUniqueIdentifier);
        return deviceUniqueIdentifier;
    }

    private static string AndroidGetImei()
    {
        if (null == mGDTRewardVideo)
        {
            mGDTRewardVideo = GetGDTRewardVideo();
        }
        return mGDTRewardVideo.Call<string>("getImei");
    }

    private static string AndroidGetAndroidID()
    {
        if (null == mGDTRewardVideo)
        {
            mGDTRewardVideo = GetGDTRewardVideo();
        }
        return mGDTRewardVideo.Call<string>("getAndroidID");

    }

    private static string AndroidGetOaid()
    {
        if (null == mGDTRewardVideo)
        {
            mGDTRewardVideo = GetGDTRewardVideo();
        }
        return mGDTRewardVideo.Call<string>("getOaid");

    }

    private static void SendUmengEvent_Android(string msg)
    {
        if (null == mGDTRewardVideo)
        {
            mGDTRewardVideo = GetGDTRewardVideo();
        }
        mGDTRewardVideo.Call("sendUmengEvent", msg);
    }
}
