/*
 * Keeps one rewarded video ready from either of two sources, the Pangle SDK's RewardVideoAd and a
 * Java plugin object reached through AndroidJavaObject, and Update asks for a new load on a timer
 * while neither source has one. ShowRewardAd stores the caller's callback, plays whichever ad is
 * loaded (Pangle first), mutes the AudioListener and sets isShowAding and isWaitAd. The Pangle
 * listener classes and the plugin's NativeToUnity messages then set isWillAward, _opt, _errorCode
 * and plf and clear isShowAding. Once isShowAding is false and 0.2 s have passed, Update reports
 * success or failure to the callback once, restores the volume and resets the flags. All plugin
 * calls share one Java object that is fetched lazily, and the nested listeners and static helpers
 * reach the manager only through instance, so Awake must run first.
 */
using System;
using ByteDance.Union;
using UnityEngine;
using UnityEngine.UI;
using Debug=UnityEngine.Debug;

namespace Core.Utilities
{
    public class AdManager : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake; the nested listener classes and the static SendUmengEvent read and write
        /// the manager's state only through this field.
        /// </summary>
        public static AdManager instance;
        /// <summary>
        /// Passed to the callback with either result; it starts at 0, only OnVideoComplete sets it,
        /// to 1, and each report resets it.
        /// </summary>
        private int plf = 0;
        /// <summary>
        /// One cached Java plugin object shared by every Android helper below; each helper fills it
        /// through GetGDTRewardVideo when it is still null.
        /// </summary>
        private static AndroidJavaObject mGDTRewardVideo = null;
        string deviceModel;

        /// <summary>
        /// Does no work itself: it logs the message and hands it to NativeToUnityOnThread through
        /// UnityDispatcher.PostTask.
        /// </summary>
        public void NativeToUnity(string msg)
        {
            Debug.Log("Native to Unity, msg = " + msg);

            UnityDispatcher.PostTask(() => NativeToUnityOnThread(msg));
        }

        /// <summary>
        /// Matches exact strings, and any other message does nothing. "1" marks the reward as
        /// earned, "3" and "4" clear isShowAding so that Update can report, "3" also records
        /// failure code 10000, and "4" starts the next load. "0" only logs an event, and "2" and
        /// "5" change no state.
        /// </summary>
        public void NativeToUnityOnThread(string msg)
        {
            if (msg.Equals("0")) //加载成功
            {
                SendUmengEvent("GDTAd_Loaded");
            }
            else if (msg.Equals("1"))
            {
                // If this arrives before the close message, Update calls WatchSuccess instead of
                // WatchFailed once isShowAding drops.
                isWillAward = true;
                SendUmengEvent("GDTAd_Reward");
            }
            else if (msg.Equals("2")) //关闭
            {
            }
            else if (msg.Equals("3")) //失败
            {
                Debug.LogError("rewardVideoAd error");
                SendUmengEvent("GDTAd_LoadError");
                // A plugin failure while a Pangle video is on screen leaves that show to its own
                // listener. _opt and _errorCode are passed to WatchFailed only when isWillAward was
                // not set during this show.
                if (isTTShowing) return;
                isShowAding = false;
                instance._opt = 2;
                instance._errorCode = 10000;
            }
            else if (msg.Equals("4"))
            {
                isShowAding = false;
                Debug.Log("rewardVideoAd close");
                instance._opt = 2;
                // Asks for the next ad right after a close; the Pangle path does the same through
                // DisposeAds.
                LoadRewardAd();
            }
            else if (msg.Equals("5"))
            {
                Debug.Log("rewardVideoAd show");
            }
        }

        /// <summary>
        /// True when either source holds an ad. Update reads this every frame, so each frame makes
        /// one Java call through isGDTLoad.
        /// </summary>
        public bool isRewardLoaded
        {
            get
            {
                return rewardAd != null || isGDTLoad();
            }
        }

        /// <summary>
        /// Created on first use and reused for every later Pangle load.
        /// </summary>
        private AdNative AdNative
        {
            get
            {
                if (adNative == null)
                {
                    adNative = SDK.CreateAdNative();
                }

                return adNative;
            }
        }


        // Use this for initialization
        void Start()
        {
        }

        /// <summary>
        /// Sets instance before anything else can call back, and keeps the object alive across
        /// scene loads so listener callbacks still find it. It also starts the first load.
        /// </summary>
        void Awake()
        {
            deviceModel = SystemInfo.deviceModel.ToLower().Trim();
            Debug.Log("当前机型为:" + deviceModel);
            instance = this;
            DontDestroyOnLoad(this);
            LoadRewardAd();
        }

        /// <summary>
        /// loadTimer sums seconds spent with no ad loaded. isShowAding is true while an ad is on
        /// screen, isWillAward records an earned reward, isWaitAd marks a callback still owed
        /// to the caller, and isTTShowing marks a show that went to Pangle.
        /// </summary>
        float loadTimer = 0f;
        bool isShowAding = false;
        bool isWillAward = false;
        bool isWaitAd = false;
        bool isTTShowing = false;

        void Update()
        {
            // Retry timer. With an interval of 5 s at 60 fps, LoadRewardAd runs about every 300
            // frames until one source reports a loaded ad.
            if (!isRewardLoaded)
            {
                loadTimer += Time.deltaTime;
                if (loadTimer >= GlobalData.Ad_ReLoad_Interval)
                {
                    loadTimer = 0;
                    LoadRewardAd();
                }
            }
            else
            {
                // Reset while an ad is held, so the countdown starts from zero after that ad is
                // used.
                loadTimer = 0;
            }

            // Counts at least 0.2 s after the show ends before reporting. A reward or failure flag
            // set within that window still decides which callback runs.
            if (isWaitAd && !isShowAding)
            {
                showRewardDelay += Time.deltaTime;
                if (showRewardDelay >= 0.2)
                {
                    if (isWillAward)
                    {
                        // _callback is always set, because ShowRewardAd assigns it before it sets
                        // isWaitAd, the only place that sets isWaitAd to true.
                        _callback.WatchSuccess(plf);
                    }
                    else
                    {
                        _callback.WatchFailed(_opt, _errorCode, plf);
                    }

                    SendUmengEvent("Rweard_CallBack_Total");
                    // Restores the volume that ShowRewardAd muted. Clearing the flags makes the
                    // next show start with no earned reward.
                    AudioListener.volume = 1;
                    isWaitAd = false;
                    isWillAward = false;
                    showRewardDelay = 0;
                    plf = 0;
                    _errorCode = 0;
                }
            }
        }

        /// <summary>
        /// Does nothing in DEBUG, where ShowRewardAd fakes a success instead. Otherwise it requests
        /// a plugin ad if the plugin has none, then a Pangle ad if none is held, so both can end up
        /// loaded at once.
        /// </summary>
        public void LoadRewardAd()
        {
            if (GlobalData.DEBUG)
            {
                return;
            }

            // This runs even when a Pangle ad is already held, before the early return below.
            if (!isGDTLoad())
            {
                loadAd();
            }

            if (rewardAd != null)
            {
                Debug.LogError("广告已经加载");
                return;
            }

            // The channel string from the plugin picks the code ID: "TT01" and "TT02" each get
            // their own, and any other value, including null, keeps the default.
            var channel = getChannel();
            var ttAd = "YOUR_DEFAULT_CODE_ID";
            if ("TT01".Equals(channel))
            {
                ttAd = "YOUR_TT01_CODE_ID";
            }
            else if ("TT02".Equals(channel))
            {
                ttAd = "YOUR_TT02_CODE_ID";
            }

            Debug.Log("ttAd=" + ttAd);
            AdSlot slot = new AdSlot.Builder()
                .SetCodeId(ttAd)
                .SetSupportDeepLink(true)
                .SetImageAcceptedSize(1080, 1920)
                .SetRewardName("金币") // 奖励的名称
                .SetRewardAmount(3) // 奖励的数量
                .SetUserID("user123") // 用户id, 非必传
                .SetMediaExtra("media_extra") // 附加参数, 非必传
                .SetOrientation(AdOrientation.Horizontal) // 必填参数，期望视频的播放方向：AdOrientation.Horizontal 或者 AdOrientation.Vertical
                .Build();
            // The load completes asynchronously; rewardAd stays null until OnRewardVideoAdLoad
            // stores the ad.
            AdNative.LoadRewardVideoAd(slot, new RewardVideoAdListener());
        }

        private IRewardAdCallBack _callback;

        /// <summary>
        /// In DEBUG no ad plays, but the flags are set so that Update reports success 0.2 s later.
        /// If nothing is loaded, the method returns before isWaitAd is set, so no callback follows
        /// this call.
        /// </summary>
        public void ShowRewardAd(IRewardAdCallBack callback)
        {
            _callback = callback;

            if (GlobalData.DEBUG)
            {
                AudioListener.volume = 0;
                isWaitAd = true;
                isWillAward = true;
                isShowAding = false; //防止卡主
                return;
            }


            if (!isRewardLoaded)
            {
                Debug.LogError("请先加载广告");
                return;
            }

            // Pangle takes priority over the plugin when both are loaded.
            isTTShowing = rewardAd != null;
            if (rewardAd != null)
            {
                rewardAd.ShowRewardVideoAd();
                SendUmengEvent("TTAd_Show");
            }
            else
            {
                if (isGDTLoad())
                {
                    showAd();
                    SendUmengEvent("GDTAd_Show");
                }
            }

            AudioListener.volume = 0;
            isShowAding = true;
            isWaitAd = true;
        }

        /// <summary>
        /// Non-null only between OnRewardVideoAdLoad and DisposeAds.
        /// </summary>
        private RewardVideoAd rewardAd;

        private AdNative adNative;

        /// <summary>
        /// Receives Pangle load results. OnError only logs, so rewardAd stays null and the Update
        /// timer requests again.
        /// </summary>
        private sealed class RewardVideoAdListener : IRewardVideoAdListener
        {
            public RewardVideoAdListener()
            {
            }

            public void OnError(int code, string message)
            {
                SendUmengEvent("TTAd_LoadError");
                Debug.LogError("OnRewardError: " + message);
            }

            public void OnRewardVideoAdLoad(RewardVideoAd ad)
            {
                SendUmengEvent("TTAd_Loaded");
                ad.SetRewardAdInteractionListener(new RewardAdInteractionListener());
                ad.SetDownloadListener(new AppDownloadListener());
                AdManager.instance.rewardAd = ad;
            }

            public void OnExpressRewardVideoAdLoad(ExpressRewardVideoAd ad)
            {
            }

            public void OnRewardVideoCached()
            {
                if (instance.rewardAd != null)
                {
                    instance.rewardAd.IsDownloaded = true;
                }
            }
        }

        private sealed class RewardAdInteractionListener : IRewardAdInteractionListener
        {
            public RewardAdInteractionListener()
            {
            }

            public void OnAdShow()
            {
            }

            public void OnAdVideoBarClick()
            {
            }

            /// <summary>
            /// Clearing isShowAding lets Update report, and _opt 2 is what WatchFailed receives if
            /// no reward was flagged. Unless the video completed, which disposed the shown ad and
            /// started the next load already, DisposeAds disposes it and starts the next load.
            /// </summary>
            public void OnAdClose()
            {
                Debug.Log("rewardVideoAd close");
                AdManager.instance._opt = 2;
                AdManager.instance.isShowAding = false;
                if (!AdManager.instance.isWillAward) AdManager.instance.DisposeAds();
            }

            /// <summary>
            /// Flags the reward and sets plf before the close arrives. It disposes the ad at once,
            /// so a new Pangle load starts while playback may still be on screen.
            /// </summary>
            public void OnVideoComplete()
            {
                instance.isWillAward = true;
                instance.plf = 1;
                Debug.Log("rewardVideoAd complete");
                AdManager.instance.DisposeAds();
                SendUmengEvent("TTAd_Reward");
            }

            public void OnVideoError()
            {
                instance.DisposeAds();
                instance.isShowAding = false;
                instance._opt = 2;
                instance._errorCode = 10000;
            }

            public void OnRewardVerify(bool rewardVerify, int rewardAmount, string rewardName)
            {
                Debug.Log("verify:" + rewardVerify + " amount:" + rewardAmount + " name:" + rewardName);
            }
        }

        private sealed class AppDownloadListener : IAppDownloadListener
        {
            public AppDownloadListener()
            {
            }

            public void OnIdle()
            {
            }

            public void OnDownloadActive(long totalBytes, long currBytes, string fileName, string appName)
            {
                Debug.Log("下载中，点击下载区域暂停");
            }

            public void OnDownloadPaused(long totalBytes, long currBytes, string fileName, string appName)
            {
                Debug.Log("下载暂停，点击下载区域继续");
            }

            public void OnDownloadFailed(long totalBytes, long currBytes, string fileName, string appName)
            {
                Debug.LogError("下载失败，点击下载区域重新下载");
            }

            public void OnDownloadFinished(long totalBytes, string fileName, string appName)
            {
                Debug.Log("下载完成，点击下载区域重新下载");
            }

            public void OnInstalled(string fileName, string appName)
            {
                Debug.Log("安装完成，点击下载区域打开");
            }
        }

        /// <summary>
        /// showRewardDelay counts the post-show wait in Update. _opt and _errorCode stay 0 until a
        /// close or error event sets them.
        /// </summary>
        float showRewardDelay = 0;
        private int _opt = 0;
        private int _errorCode = 0;

        /// <summary>
        /// The null check means a call with no ad held disposes nothing, but every call requests a
        /// new load.
        /// </summary>
        public void DisposeAds()
        {
            if (rewardAd != null)
            {
                rewardAd.Dispose();
                rewardAd = null;
            }

            LoadRewardAd();
        }

        ///////////////广点通//////////////////
        private static string AndroidGetOaid()
        {
            // Each Android helper below works the same way: it makes sure the cached plugin object
            // exists, calls the Java method of the given name and returns that result.
            if (mGDTRewardVideo == null)
            {
                mGDTRewardVideo = GetGDTRewardVideo();
            }

            return mGDTRewardVideo.Call<string>("getOaid");
        }

        //获取AndroidID，Android用来唯一标识设备，非必须
        private static string AndroidGetAndroidID()
        {
            if (mGDTRewardVideo == null)
            {
                mGDTRewardVideo = GetGDTRewardVideo();
            }

            return mGDTRewardVideo.Call<string>("getAndroidID");
        }

        private static string AndroidGetImei()
        {
            if (mGDTRewardVideo == null)
            {
                mGDTRewardVideo = GetGDTRewardVideo();
            }

            return mGDTRewardVideo.Call<string>("getImei");
        }

        private static string AndroidGetPositionID()
        {
            if (mGDTRewardVideo == null)
            {
                mGDTRewardVideo = GetGDTRewardVideo();
            }

            return mGDTRewardVideo.Call<string>("getPositionID");
        }

        //获取stardad用的DeviceID，外网
        private static string AndroidGetDeviceID()
        {
            if (mGDTRewardVideo == null)
            {
                mGDTRewardVideo = GetGDTRewardVideo();
            }

            return mGDTRewardVideo.Call<string>("getDeviceID");
        }

        private static string AndroidGetSign()
        {
            if (mGDTRewardVideo == null)
            {
                mGDTRewardVideo = GetGDTRewardVideo();
            }

            return mGDTRewardVideo.Call<string>("GetSign");
        }

        /// <summary>
        /// Goes through instance, so the listeners can log events only after Awake has run.
        /// </summary>
        public static void SendUmengEvent(string msg)
        {
            instance.SendUmengEvent_Android(msg);
        }

        //获取stardad用的DeviceID，外网
        public static string GetDeviceID()
        {
            return AndroidGetDeviceID();
        }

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

        public static string GetPositionID()
        {
            return AndroidGetPositionID();
        }

        public static string GetSign()
        {
            return AndroidGetSign();
        }

        /// <summary>
        /// Calls the Java class's static getInstance once and caches the result; every later call
        /// returns the cached object.
        /// </summary>
        public static AndroidJavaObject GetGDTRewardVideo()
        {
            if (mGDTRewardVideo != null)
            {
                return mGDTRewardVideo;
            }

            AndroidJavaClass gdtRewardVideoClass = new AndroidJavaClass("com.ralrilor.GDTRewardVideo");
            mGDTRewardVideo = gdtRewardVideoClass.CallStatic<AndroidJavaObject>("getInstance");
            return mGDTRewardVideo;
        }

        public void loadAd()
        {
            if (mGDTRewardVideo == null)
            {
                mGDTRewardVideo = GetGDTRewardVideo();
            }
            mGDTRewardVideo.Call("loadAd");
        }

        public void showAd()
        {
            if (mGDTRewardVideo == null)
            {
                mGDTRewardVideo = GetGDTRewardVideo();
            }

            mGDTRewardVideo.Call("showAd");
        }

        public bool isGDTLoad()
        {
            if (mGDTRewardVideo == null)
            {
                mGDTRewardVideo = GetGDTRewardVideo();
            }

            return mGDTRewardVideo.Call<bool>("isGDTLoad");
        }

        private void SendUmengEvent_Android(string msg)
        {
            if (mGDTRewardVideo == null)
            {
                mGDTRewardVideo = GetGDTRewardVideo();
            }

            mGDTRewardVideo.Call("sendUmengEvent", msg);
        }

        public static string getChannel()
        {
            if (mGDTRewardVideo == null)
            {
                mGDTRewardVideo = GetGDTRewardVideo();
            }

            return mGDTRewardVideo.Call<string>("getChannel");
        }
    }
}
