/*
 * Runs the home screen's task badge and ad icons. Once the guide is finished, Update checks the
 * task rows every tenth frame. The badge shows only when the save lists unclaimed finished tasks
 * and some row reports done. When no row is done, the unclaimed list is emptied. The ad methods
 * toggle their icons, and hiding an icon sets a GlobalData flag.
 */
using UnityEngine;
using UnityEngine.UI;
using MelroNia;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

public class ShouYeCanvasUI : MonoBehaviour {

    public static ShouYeCanvasUI Instance;
    public Button btnTask;
    public GameObject adCoinObj;
    public GameObject adDiaObj;
    public GameObject feijiClickObj;

    public GameObject taskDoneDotPic;

    private bool checkTask;

    /// <summary>
    /// The check runs every tenth frame, so at 60 frames per second it runs six times a second.
    /// </summary>
    private int slowScale = 10;

    /// <summary>
    /// Starts true, so the unclaimed list is not cleared while the task panel instance is missing.
    /// </summary>
    private bool checkDot = true;

    void Awake() {
        Instance = this;
    }

    void Start() {
        btnTask.onClick.AddListener(() => {
            if (Canvas_taskUI.Instance != null) {
                Canvas_taskUI.Instance.CheckTaskStatusAll();
            }
        });
    }

    void Update() {
        if (!GlobalData.Instance.saveDomain.guidDomain.isOverGuid) {
            return;
        }
        if (Time.frameCount % slowScale == 0) {
            if (Canvas_taskUI.Instance != null) {
                //查看是否有任务点
                Canvas_taskUI.Instance.CheckTaskStatusAll();
                checkDot = Canvas_taskUI.Instance.CheckTaskDot();
            }

            // A true result from CheckTaskDot alone does not show the badge; the save must also
            // list an unclaimed id.
            checkTask = GlobalData.Instance.saveDomain.taskIDDoneNoGet.Count > 0;
            if (!checkDot) {
                //这块防止完成后不清零
                checkTask = false;
                GlobalData.Instance.saveDomain.taskIDDoneNoGet.Clear();
            }
            ShowTaskDot(checkTask);
        }

    }

    /// <summary>
    /// 展示或隐藏广告图标
    /// </summary>
    /// <param name="isShow"></param>
    public void ShowOrHideAdCoin(bool isShow) {
        //避免刚关广告时造成重复显示广告
        if (!isShow) {
            // Hiding the coin icon also hides its clickable object and sets the flag on
            // GlobalData.
            GlobalData.Instance.canShowHeliAD = true;
        }
        adCoinObj.gameObject.SetActive(isShow);
        feijiClickObj.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// 展示或隐藏广告图标
    /// </summary>
    /// <param name="isShow"></param>
    public void ShowOrHideAdDia(bool isShow) {
        //避免刚关广告时造成重复显示广告
        if (!isShow) {
            GlobalData.Instance.canShowDiaLeftAD = true;
        }
        adDiaObj.gameObject.SetActive(isShow);
    }

    public void ShowTaskDot(bool isShow) {
        taskDoneDotPic.SetActive(isShow);
    }


}
