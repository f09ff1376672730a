/*
 * Reports app launches, currency spends, player progress and ad events to a stats backend as JSON
 * POSTs, and fetches remote ad settings and tips with a GET. One persistent component does the
 * work. Instance creates it on demand, or it can be placed in a scene, and each public Post method
 * starts a coroutine that sends one request. Awake must run before any report, because it fills
 * the channel and user id on AppDataManager that every payload reads, and it loads the active-day
 * count that progress reports send. Most responses are only logged, but ad reports and the config
 * fetch write values back into AppDataManager.
 */
using System.Collections;
using System.Collections.Generic;
using Core.Utilities;
using UnityEngine;
using UnityEngine.Networking;

public class EZNetworkUtil : MonoBehaviour
{
    /// <summary>
    /// Holds the component that Awake last registered; Instance creates one if none exists yet.
    /// </summary>
    private static EZNetworkUtil m_instance;

    public static EZNetworkUtil Instance
    {
        get
        {
            // Unity's overloaded null check is also true once the component's object has been
            // destroyed, so a new one is built in that case.
            if (m_instance == null)
            {
                GameObject obj = new GameObject("EZNetworkUtil");
                m_instance = obj.AddComponent<EZNetworkUtil>();
            }

            return m_instance;
        }
    }

    public static int TYPE_GET = 1;
    public static int TYPE_CONSUMPTION = 2;


    public static int OPT_1 = 1;
    public static int OPT_2 = 2;
    /// <summary>
    /// Set only by postStart. isStarting is true while the launch report is in flight and is
    /// cleared on an error or a 200 reply. isStartSuccess becomes true only on a 200 reply and is
    /// never reset here.
    /// </summary>
    [HideInInspector]
    public bool isStarting;
    [HideInInspector]
    public bool isStartSuccess;
    /// <summary>
    /// Number of distinct days the player has opened the game; it is kept in PlayerPrefs under
    /// activeDate and sent with progress reports.
    /// </summary>
    private int activeDate;

    private void Awake()
    {
        // Registers this instance without checking for an existing one, and keeps it alive across
        // scene loads so that running coroutines are not cut off.
        m_instance = this;
        DontDestroyOnLoad(gameObject);
        AppDataManager.Channel = AdManager.getChannel();
        // The default argument is evaluated before the lookup, so getAppInfoUid runs on every
        // launch and stores the device's unique identifier under the same key that is then read
        // back.
        AppDataManager.UID = PlayerPrefs.GetString("appInfo_uid", getAppInfoUid());

        // A stored zero means the game has never run on this device; activeDate_Time holds the day
        // of the year on which the count last advanced.
        this.activeDate = PlayerPrefs.GetInt("activeDate", 0);
        Debug.Log("当前是一年中的第" + System.DateTime.Today.DayOfYear + "天");
        //首次进入游戏
        if (activeDate == 0)
        {
            // On the first launch the count starts at 1 and today's day of the year is recorded.
            activeDate++;
            PlayerPrefs.SetInt("activeDate", activeDate);
            //保存当前时间（一年中的第几天）
            PlayerPrefs.SetInt("activeDate_Time", System.DateTime.Today.DayOfYear);
        }
        else
        {
            //与保存的时间不一致 = 非当日活跃的
            if (PlayerPrefs.GetInt("activeDate_Time", 0) != System.DateTime.Today.DayOfYear)
            {
                // A day of the year different from the stored one counts as a new active day, so
                // the count rises at most once per day. Example: stored day 40 with count 3;
                // launching on day 41 gives count 4 and stores 41, and a second launch on day 41
                // leaves both unchanged.
                activeDate++;
                PlayerPrefs.SetInt("activeDate", activeDate);
                PlayerPrefs.SetInt("activeDate_Time", System.DateTime.Today.DayOfYear);
            }
        }
    }

    /// <summary>
    /// The caller gets no result back; the outcome appears only in the log.
    /// </summary>
    public void PostCostData(int type, int opt)
    {
        StartCoroutine(postCost(type, opt));
    }


    public void PostStart()
    {
        StartCoroutine(postStart());
    }


    public void PostGame(bool isGood = false, bool isFirstSend = false, bool isSendSave = false)
    {
        // The default isGood is false, which sends nothing, so callers must pass true for a
        // progress report to go out.
        if (!isGood) return;

        StartCoroutine(postGameData(isFirstSend, isSendSave));
    }


    public void PostAdConfig()
    {
        StartCoroutine(getAdConfig());
    }

    public void PostAD(int loc, int plf = 1, int opt = 1, int errorCode = 0, string codeId = "", int type = 1)
    {
        // In debug builds, ad events are dropped before any request is made.
        if (GlobalData.DEBUG) return;
        // postAdData takes type and plf in different positions from this signature; each value is
        // passed to the parameter with the same name.
        StartCoroutine(postAdData(loc, type, opt, errorCode, plf, codeId));
    }

    IEnumerator postCost(int type, int opt)
    {
        string url = "https://stats.example/report/count/cost";
        // JsonUtility writes the struct's public field names as JSON keys, so renaming a field in
        // CostInfo changes what the backend receives. The scene id here comes from
        // AppDataManager.curSceneIndex, whereas the launch report always sends 1.
        string postData = JsonUtility.ToJson(new CostInfo()
        {
            pkg = "CarTycoon",
            chn = AppDataManager.Channel,
            ver = Application.version,
            uid = AppDataManager.UID,
            dev = SystemInfo.deviceModel,
            os = SystemInfo.operatingSystem,
            type = type,
            opt = opt,
            sceneId = AppDataManager.curSceneIndex

        });

        // The body is sent as raw UTF-8 bytes with an explicit JSON content type, so it reaches
        // the server as plain JSON rather than form data.
        byte[] bodyRaw = new System.Text.UTF8Encoding().GetBytes(postData);
        // The using block disposes the request and its handlers once the code after the yield
        // finishes, so the response text must be read inside the block.
        using (UnityWebRequest www = new UnityWebRequest(url, "POST"))
        {
            www.uploadHandler = new UploadHandlerRaw(bodyRaw);
            www.downloadHandler = new DownloadHandlerBuffer();
            www.SetRequestHeader("Content-Type", "application/json");

            yield return www.SendWebRequest();

            // Network and HTTP failures set error. A reply without an error but with a code other
            // than 200 falls through and is silently ignored.
            if (www.error != null)
            {
                Debug.Log(www.error);
            }
            else
            {
                if (www.responseCode == 200)
                {
                    string data = www.downloadHandler.text;
                    Debug.Log("钻石 发送成功:" + data);
                }
            }
        }
    }


    IEnumerator postStart()
    {
        // Set before the payload is built, so callers polling isStarting see the report as pending
        // from the first frame.
        isStarting = true;
        string url = "https://stats.example/report/count/start";
        string postData = JsonUtility.ToJson(new AppInfo()
        {
            pkg = "CarTycoon",
            chn = AppDataManager.Channel,
            ver = Application.version,
            uid = AppDataManager.UID,
            dev = SystemInfo.deviceModel,
            os = SystemInfo.operatingSystem,
            deviceId = AdManager.GetDeviceID(),
            imei = AdManager.GetImei(),
            androidId = AdManager.GetAndroidID(),
            sceneId = 1,
            oaid = AdManager.GetOaid(),
            sig = AdManager.GetSign(),
        });
        byte[] bodyRaw = new System.Text.UTF8Encoding().GetBytes(postData);
        Debug.Log("uid=" + AppDataManager.UID);
        Debug.Log("channel=" + AppDataManager.Channel);
        using (UnityWebRequest www = new UnityWebRequest(url, "POST"))
        {
            www.uploadHandler = new UploadHandlerRaw(bodyRaw);
            www.downloadHandler = new DownloadHandlerBuffer();
            www.SetRequestHeader("Content-Type", "application/json");

            yield return www.SendWebRequest();

            if (www.error != null)
            {
                Debug.Log(www.error);
                // A failure also sends a start_error event through AppDataManager, in addition to
                // the log line.
                AppDataManager.SendUmengEvent("start_error");
                isStarting = false;
            }
            else
            {
                if (www.responseCode == 200)
                {
                    string data = www.downloadHandler.text;
                    Debug.Log("Start 发送成功:" + data);
                    AppDataManager.SendUmengEvent("start_success");
                    isStarting = false;
                    isStartSuccess = true;
                }
            }
        }
        Debug.Log("----------------数据启动数据传递完毕");
    }

    IEnumerator postGameData(bool isFirstSend, bool isSendSave)
    {
        string url = "https://stats.example/report/count/data";
        // default gives zeroed nested structs, whose fields are then filled one by one. Share
        // counts, pass and level are always sent as 0.
        GameInfo info = default;
        info.appInfo.pkg = "CarTycoon";
        info.appInfo.chn = AppDataManager.Channel;
        info.appInfo.ver = Application.version;
        info.appInfo.uid = AppDataManager.UID;
        info.appInfo.dev = SystemInfo.deviceModel;
        info.appInfo.os = SystemInfo.operatingSystem;
        info.appInfo.sceneId = 1;
        info.appInfo.deviceId = AdManager.GetDeviceID();
        info.appInfo.imei = AdManager.GetImei();
        info.appInfo.androidId = AdManager.GetAndroidID();
        info.appInfo.oaid = AdManager.GetOaid();
        info.appInfo.sig = AdManager.GetSign();

        info.userInfo.activeDate = this.activeDate;
        info.userInfo.shareNum = 0;
        info.userInfo.shareCount = 0;
        info.userInfo.pass = 0;
        info.userInfo.level = 0;
        // Reads guide progress from the save domain, so GlobalData.Instance and its save domain
        // must exist before PostGame is called, even when the save itself is not sent.
        info.userInfo.guide = GlobalData.Instance.saveDomain.guidDomain.guidID;
        info.dataInfo = GlobalData.Instance.saveDomain;
        info.isFirstSend = isFirstSend;
        info.sceneId = 1;
        // Without isSendSave, the save object is cleared after being assigned, so only app and
        // user info are serialized.
        if (!isSendSave) info.dataInfo = null;


        string postData = JsonUtility.ToJson(info);
        byte[] bodyRaw = new System.Text.UTF8Encoding().GetBytes(postData);
        using (UnityWebRequest www = new UnityWebRequest(url, "POST"))
        {
            www.uploadHandler = new UploadHandlerRaw(bodyRaw);
            www.downloadHandler = new DownloadHandlerBuffer();
            www.SetRequestHeader("Content-Type", "application/json");

            yield return www.SendWebRequest();

            if (www.error != null)
            {
                Debug.Log(www.error);
            }
            else
            {
                if (www.responseCode == 200)
                {
                    string data = www.downloadHandler.text;
                    Debug.Log("游戏数据 发送成功:" + data);
                }
            }
        }
    }

    IEnumerator postAdData(int loc, int type, int opt, int errorCode, int plf, string codeId)
    {
        string url = "https://stats.example/report/count/adv";
        // Follows the same pattern as the other reports; codeId is an empty string when PostAD is
        // called without one.
        AdInfo info = default;
        info.loc = loc;
        info.type = type;
        info.opt = opt;
        info.errorCode = errorCode;

        info.pkg = "CarTycoon";
        info.chn = AppDataManager.Channel;
        info.ver = Application.version;
        info.uid = AppDataManager.UID;
        info.dev = SystemInfo.deviceModel;
        info.os = SystemInfo.operatingSystem;
        info.plf = plf;
        info.codeId = codeId;
        info.sceneId = AppDataManager.curSceneIndex;
        info.sig = AdManager.GetSign();

        Debug.Log("上报ttad" + codeId);

        string postData = JsonUtility.ToJson(info);
        byte[] bodyRaw = new System.Text.UTF8Encoding().GetBytes(postData);
        using (UnityWebRequest www = new UnityWebRequest(url, "POST"))
        {
            www.uploadHandler = new UploadHandlerRaw(bodyRaw);
            www.downloadHandler = new DownloadHandlerBuffer();
            www.SetRequestHeader("Content-Type", "application/json");

            yield return www.SendWebRequest();

            if (www.error != null)
            {
                Debug.Log(www.error);
            }
            else
            {
                if (www.responseCode == 200)
                {
                    string data = www.downloadHandler.text;
                    // A 200 reply with a body is parsed as AdParam. A non-empty codeId in its data
                    // object replaces AppDataManager.CODEID, while an empty or missing one keeps
                    // the previous value.
                    if (!string.IsNullOrEmpty(data))
                    {
                        Debug.Log("广告数据 发送成功:" + data);
                        AdParam adParam = JsonUtility.FromJson<AdParam>(data);
                        if (!string.IsNullOrEmpty(adParam.data.codeId))
                        {
                            AppDataManager.CODEID = adParam.data.codeId;
                            Debug.Log("codeId:" + AppDataManager.CODEID);
                        }
                    }
                }
            }
        }
    }

    IEnumerator getAdConfig()
    {
        // The query parameters are fixed in the URL, so this fetch never varies with the running
        // channel or version.
        string url = "https://stats.example/analyze/online/param?pkg=tycoon&chn=ANDROID&ver=all";
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            yield return www.SendWebRequest();
            if (www.error != null)
            {
                Debug.Log(www.error);
            }
            else
            {
                if (www.responseCode == 200)
                {
                    string data = www.downloadHandler.text;
                    //{"busCode":0,"busMsg":"操作成功","param":{"banner":"","check":0,"nativeAds":"2","time1":0,"time2":0,"video":"3,1,2"}};
                    if (data != null && data != "")
                    {
                        // Each field of param overrides its AppDataManager value only when it is
                        // non-empty, so a blank field keeps whatever value was set before.
                        AdConfig adConfig = JsonUtility.FromJson<AdConfig>(data);
                        if (!string.IsNullOrEmpty(adConfig.param.video))
                        {
                            AppDataManager.RATE = adConfig.param.video;
                        }

                        if (!string.IsNullOrEmpty(adConfig.param.nativeAds))
                        {
                            // int.Parse throws on non-numeric text. That ends the coroutine, and
                            // the scene, tips and log steps below are never applied.
                            AppDataManager.TOTAL_GDT_SHOW_COUNT = int.Parse(adConfig.param.nativeAds);
                        }

                        if (!string.IsNullOrEmpty(adConfig.param.banner))
                        {
                            AppDataManager.TIPS = adConfig.param.banner;
                        }

                        if (!string.IsNullOrEmpty(adConfig.param.scene))
                        {
                            AppDataManager.LastFacilityID01 = int.Parse(adConfig.param.scene);
                        }

                        // Reads AppDataManager.TIPS rather than this reply's banner, so an earlier
                        // tips list is still used when this reply carried none.
                        if (!string.IsNullOrEmpty(AppDataManager.TIPS))
                        {
                            string[] tipsArrs = AppDataManager.TIPS.Split(',');
                            // Random.Range with int arguments excludes the upper bound, so the
                            // index always stays within the array. Example: "a,b,c" splits into 3
                            // entries, and index 0, 1 or 2 is picked.
                            int index = Random.Range(0, tipsArrs.Length);
                            AppDataManager.TIP = tipsArrs[index];
                        }

                        Debug.Log("小强看到你了：" + AppDataManager.RATE + "total_count = " + AppDataManager.TOTAL_GDT_SHOW_COUNT);
                    }
                }
            }
        }
    }

    /// <summary>
    /// As a side effect, also stores the identifier in PlayerPrefs, overwriting any saved uid.
    /// </summary>
    public static string getAppInfoUid()
    {
        string uid = SystemInfo.deviceUniqueIdentifier;
        PlayerPrefs.SetString("appInfo_uid", uid);
        return uid;
    }

    /// <summary>
    /// Mirrors the config reply: busCode, busMsg and a param object. JsonUtility needs the
    /// Serializable attribute and matching field names to fill it.
    /// </summary>
    [System.Serializable]
    public struct AdConfig
    {
        public int busCode;
        public string busMsg;
        public papam param;
    }

    /// <summary>
    /// Field names must match the keys inside the reply's param object. Keys missing from the reply
    /// leave strings null, which the IsNullOrEmpty checks treat as absent.
    /// </summary>
    [System.Serializable]
    public struct papam
    {
        public string banner;
        public int check;
        public string nativeAds;
        public int time1;
        public int time2;
        public string video;
        public string scene;
    }

    /// <summary>
    /// Payload of the currency report built by postCost.
    /// </summary>
    public struct CostInfo
    {
        public string pkg;
        public string chn;
        public string ver;
        public string uid;
        public string dev;
        public string os;
        public int type;
        public int opt;
        public int sceneId;
    }

    /// <summary>
    /// Payload of the progress report. The nested appInfo and userInfo are marked Serializable, and
    /// dataInfo is null unless the save is requested.
    /// </summary>
    public struct GameInfo
    {
        public AppInfo appInfo;
        public UserInfo userInfo;
        public GameDataDomain dataInfo; //存档
        public bool isFirstSend;
        public int sceneId;
    }

    [System.Serializable]
    public struct UserInfo
    {
        public int activeDate;
        public int shareNum;
        public int shareCount;
        public int pass;
        public int level;
        public int guide;
    }

    /// <summary>
    /// Payload of the ad report built in postAdData.
    /// </summary>
    public struct AdInfo
    {
        public int loc; //广告位置
        public int type;
        public int opt;
        public int errorCode;
        public string pkg;
        public string chn;
        public string ver;
        public string uid;
        public string dev;
        public string os;
        public int plf;
        public string codeId;
        public int sceneId;
        public string sig;
    }


    /// <summary>
    /// Device and build identity, sent on its own by the launch report and nested inside the
    /// progress report.
    /// </summary>
    [System.Serializable]
    public struct AppInfo
    {
        public string pkg;
        public string chn;
        public string ver;
        public string uid;
        public string dev;
        public string os;
        public string deviceId;
        public string imei;
        public string androidId;
        public int sceneId;
        public string oaid;
        public string sig;
    }

    /// <summary>
    /// Reply to an ad report; only data.codeId is read.
    /// </summary>
    [System.Serializable]
    public struct AdParam
    {
        public int busCode;
        public string busMsg;
        public AdData data;
    }

    [System.Serializable]
    public struct AdData
    {
        public string appId;
        public string codeId;
    }
}
