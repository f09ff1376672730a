/*
 * Loads, keeps and regularly saves the game data for every scene, and works out time spent away.
 * At Awake it loads one SaveSceneDomain under a fixed key, picks or creates the GameDataDomain for
 * the current scene number and merges shop entries across scenes. It then hands off to GlobalData
 * and applies the saved audio setting. That same SaveSceneDomain is written back every ten
 * seconds, on pause, on quit and on destroy. Pausing stamps the time, and resuming measures the
 * gap against that stamp to decide whether to show the offline panel.
 */
using UnityEngine;
using MelroNia;
using System.Collections.Generic;
using System.Numerics;

[DefaultExecutionOrder(6)]
public class RecordManager : MonoBehaviour {
    public static RecordManager Instance;
    public string nameDLClick;
    public bool needUpdateByHand = false;

    public int idXLClick = 1;

    public int restNum = 1;
    public int gymNum = 1;

    /// <summary>
    /// Storage key under which the whole SaveSceneDomain is loaded and saved.
    /// </summary>
    protected const string saveKey = "king123";
    private GameDataDomain _domain;
    private float _timer = 0f;

    private float _savetimer = 0;

    private float _timeLimitedTimer = 0.0f;

    /// <summary>
    /// Holds every scene's GameDataDomain. Domain is the entry for the current scene number, so
    /// edits made through Domain are saved along with it.
    /// </summary>
    [System.NonSerialized] public SaveSceneDomain scenesDomain;


    public GameDataDomain Domain { get => _domain; set => _domain = value; }

    private void Awake() {
        Instance = this;
        // Init must run before SetAudio, which reads _domain.music.
        Init();
        SetAudio();
    }

    public void Update() {
        // Adds up frame time and saves once it reaches 10 seconds, which at 60 frames per second
        // is about every 600 frames. Resetting to 0 drops any overshoot.
        _savetimer += Time.deltaTime;

        if (_savetimer >= 10.0f) {
            _savetimer = 0;
            SaveData();
        }
    }


    private void Init() {
        SaveSceneDomain savedScenes = EZSingleton<EZSave>.Instance.LoadRecord<SaveSceneDomain>(saveKey);

        // When nothing was loaded, an empty SaveSceneDomain (scene 1, no scenes) is used.
        if (savedScenes != null) {
            scenesDomain = savedScenes;
        }
        else if (scenesDomain == null) {
            scenesDomain = new SaveSceneDomain();
        }

        this._domain = new GameDataDomain();

        GameDataDomain savedDomain = null;

        // Looks up the saved state for the current scene number. If there is none, the fresh data
        // is stored under that number so later saves include it.
        scenesDomain.sceneDomainDict.TryGetValue(scenesDomain.sceneNum, out savedDomain);

        if (savedDomain != null) {
            this._domain = savedDomain;
        }
        else {
            scenesDomain.sceneDomainDict.Add(scenesDomain.sceneNum, this._domain);
            this._domain.sceneNum = scenesDomain.sceneNum;
        }


        // Any scene other than 1 marks the tutorial as finished. In scene 1, an unfinished
        // tutorial discards the saved state and starts again from fresh data, replacing the
        // dictionary entry as well.
        if (scenesDomain.sceneNum != 1) {
            Domain.guidDomain.isOverGuid = true;
        }
        else {
            if (!Domain.guidDomain.isOverGuid) {
                this._domain = new GameDataDomain();
                scenesDomain.sceneDomainDict[scenesDomain.sceneNum] = this._domain;
            }
        }

        // Merges shop entries across scenes. The first scene holding an id supplies the object,
        // and each later scene with that id writes its lv into it, so the last one in enumeration
        // order wins. Afterwards every scene points at this single dictionary, so a shop level
        // change in one scene shows in all of them.
        Dictionary<int, ItemShopDomain> mergedShopDict = new Dictionary<int, ItemShopDomain>();

        foreach (GameDataDomain itemDomain in scenesDomain.sceneDomainDict.Values) {
            foreach (int shopId in itemDomain.shopDict.Keys) {
                if (mergedShopDict.ContainsKey(shopId)) {
                    mergedShopDict[shopId].lv = itemDomain.shopDict[shopId].lv;
                }
                else {
                    mergedShopDict.Add(shopId, itemDomain.shopDict[shopId]);
                }
            }
        }

        foreach (GameDataDomain itemDomain in scenesDomain.sceneDomainDict.Values) {
            itemDomain.shopDict = mergedShopDict;
        }


        // Runs before the offline check below, which returns early while
        // GlobalData.Instance.canGuid is true.
        GlobalData.Instance.SetCanGuid();

        // Calling the resume path here gives a fresh launch the same offline-time check as
        // returning from the background.
        OnApplicationPause(false);

        GlobalData.Instance.InitScene();

        if (GlobalData.DEBUGEnoughMoney) {
            GlobalData.Instance.AddMoneyK(new BigInteger(9000000000000000000L));
            GlobalData.Instance.AddDiamond(9000);
        }
    }

    private void SetAudio() {
        if (_domain.music.musicOn) {
            GlobalData.Instance.PlayBgm();
            EZAudio.ResumeAllMusics();
        }
        else {
            EZAudio.PauseAllMusics();
        }
    }


    public void OnApplicationQuit() {
        _domain.offLineSecond = GlobalData.GetTimeStamp(true);
        SaveData();
    }

    /// <summary>
    /// On pause, stamps the time and saves before posting to the network. On resume, it skips while
    /// canGuid is set or when there is no data. Otherwise it measures the gap and then stamps the
    /// time again, so the same gap is not counted twice.
    /// </summary>
    public void OnApplicationPause(bool paused) {
        if (paused) {

            //记录离线时间并且保存
            _domain.offLineSecond = GlobalData.GetTimeStamp(true);
            SaveData();
            EZNetworkUtil.Instance.PostGame(true, false, true);
        }
        else {
            if (GlobalData.Instance.canGuid || _domain == null) {
                return;
            }

            if (_domain.offLineSecond != 0) {
                long time = GlobalData.GetTimeStamp(true);
                GlobalData.Instance.OfflineInterval = time - _domain.offLineSecond;
                // OfflineIntervalCD keeps the uncapped gap because it is set before the cap. For
                // example, a 5000-second gap with a 3600-second maximum leaves OfflineInterval at
                // 3600 and OfflineIntervalCD at 5000.
                GlobalData.Instance.OfflineIntervalCD = GlobalData.Instance.OfflineInterval;

                if (GlobalData.Instance.OfflineInterval >= ConfigManager.Offline_Award_MaxTime) {
                    GlobalData.Instance.OfflineInterval = ConfigManager.Offline_Award_MaxTime;
                }


                // The panel appears only when the capped gap reaches Offline_Award_Interval, and
                // an existing panel's UI is refreshed first.
                if (GlobalData.Instance.OfflineInterval >= ConfigManager.Offline_Award_Interval) {
                    Debug.Log("离线时间:" + GlobalData.Instance.OfflineInterval);

                    if (Canvas_offlineUI.Instance != null) {
                        Canvas_offlineUI.Instance.UpdateUI();

                    }
                    EZSingletonMono<UIManagerK>.Instance.Show(CanvasTypeK.OFFLINE);

                }

            }

            _domain.offLineSecond = GlobalData.GetTimeStamp(true);
        }
    }


    /// <summary>
    /// Does the same offline measurement as the resume path, but it does not set OfflineIntervalCD
    /// or refresh the panel. It stamps offLineSecond again only when the panel is shown.
    /// </summary>
    private void ShowOfflinePanel() {
        if (GlobalData.Instance.canGuid || _domain == null) {
            return;
        }

        if (_domain.offLineSecond != 0) {
            long time = GlobalData.GetTimeStamp(true);
            GlobalData.Instance.OfflineInterval = time - _domain.offLineSecond;

            if (GlobalData.Instance.OfflineInterval >= ConfigManager.Offline_Award_MaxTime) {
                GlobalData.Instance.OfflineInterval = ConfigManager.Offline_Award_MaxTime;
            }


            if (GlobalData.Instance.OfflineInterval >= ConfigManager.Offline_Award_Interval) {
                Debug.Log("离线时间:" + GlobalData.Instance.OfflineInterval);
                EZSingletonMono<UIManagerK>.Instance.Show(CanvasTypeK.OFFLINE);



                _domain.offLineSecond = GlobalData.GetTimeStamp(true);
            }

        }
    }

    private void SaveData() {
        // Writes the whole SaveSceneDomain, so all scenes are saved together; nothing is written
        // before Init has set scenesDomain.
        if (scenesDomain != null) {
            MelroNia.EZSingleton<MelroNia.EZSave>.Instance.SaveRecord<SaveSceneDomain>(saveKey, scenesDomain);
        }
    }

    public void OnDestroy() {
        SaveData();
    }

}
