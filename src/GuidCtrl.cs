/*
 * Runs the tutorial guide and a small reward burst effect. GuidCtrl loads one TalkData row per
 * step from the game table, types out its dialog, moves a finger toward the FingerPointObj whose
 * name fits the row, and shows a guide arrow through GuidManagerK2; a step moves on by click, by
 * auto skip, or when a followed object is found. GuidManagerK2 keeps the arrows and camera jump
 * points by enum and, each frame while GlobalData.canGuid is true, looks up the tutorial car,
 * worker or sale car and makes the camera follow whichever flag GuidCtrl has set. The step number
 * guidID is saved on the last step and read back by EnableGuid to resume. BoomAward flies money or
 * diamond icons out from its place and on to the matching counter, then destroys itself.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using MelroNia;
using TabToySpace;
using TabToySpace.MelroNia;

/// <summary>
/// Start reads m_type and m_count, so Init has to be called before this component's Start runs;
/// without Init the count stays 8 and the type is Money.
/// </summary>
public class BoomAward : MonoBehaviour
{
	public GameObject moneyPrefab;

	public GameObject diamondPrefab;

	private int m_count = 8;

	private Vector3[] m_Position;

	private Vector3[] m_Rotations;

	private Vector2 m_MoneyEndPos;

	private Vector2 m_DiamondEndPos;

	private GameObject[] m_elements;

	private BoomAwardType m_type;

	private Vector3 m_endPos;

	private Camera cam;

	/// <summary>
	/// Turns the diamond and money counters' world positions into screen points with the UI camera,
	/// then into local points of rectBoomParent, so each flight ends where the counter appears in
	/// that rect. BoomAwardType.money is the same value as Money, so both pick the money end point;
	/// any other value leaves m_endPos at zero.
	/// </summary>
	public void Init(BoomAwardType type, int count = 8)
    {
        cam = EZSingletonMono<UIManagerK>.Instance.uicam;
        Vector3 diaScreenPos = cam.WorldToScreenPoint(EffectsManager.Instance.diaTrans.position);
        RectTransformUtility.ScreenPointToLocalPointInRectangle(EffectsManager.Instance.rectBoomParent, diaScreenPos, cam, out m_DiamondEndPos);

        Vector3 moneyScreenPos = cam.WorldToScreenPoint(EffectsManager.Instance.moneyTrans.position);
        RectTransformUtility.ScreenPointToLocalPointInRectangle(EffectsManager.Instance.rectBoomParent, moneyScreenPos, cam, out m_MoneyEndPos);

        m_type = type;
        if (type == BoomAwardType.money)
        {
            m_endPos = m_MoneyEndPos;
        }
        else if (type == BoomAwardType.Diamond)
        {
            m_endPos = m_DiamondEndPos;
        }

        m_count = count;
    }

	/// <summary>
	/// Builds the burst in passes: makes m_count copies of the chosen icon as children, picks a
	/// spread point and a spin for each, then gives each its own tween sequence. A count of zero
	/// makes no elements, no sequences and so no Destroy call.
	/// </summary>
	private void Start()
	{
		//init elements
		m_elements = new GameObject[m_count];
		for (var i = 0;i < m_count;i++)
		{
			GameObject go = null;
			if (m_type == BoomAwardType.money)
			{
				go = Instantiate(moneyPrefab, transform);
			}
			else if (m_type == BoomAwardType.Diamond)
			{
				go = Instantiate(diamondPrefab, transform);
			}
			m_elements[i] = go;
		}


		m_Position = new Vector3[m_elements.Length];
		for (var i = 0; i < m_Position.Length; i++) {
			// i % 4 deals elements round the quadrants in turn: 0 upper right, 1 lower right, 2
			// lower left, 3 upper left. Each round of four sits 150 further back; for i = 5, i % 4
			// = 1 gives a lower-right point with z = -150 * (5 / 4 + 1) = -300. The integer
			// Random.Range leaves out its upper bound, so x in case 0 runs 75 to 174.
			switch(i % 4) {
				case 0:
					m_Position[i] = new Vector3(Random.Range(75, 175), Random.Range(0, 267), -150f * (i / 4 + 1));
					break;
				case 1:
					m_Position[i] = new Vector3(Random.Range(75, 175), Random.Range(-267, 0), -150f * (i / 4 + 1));
					break;
				case 2:
					m_Position[i] = new Vector3(Random.Range(-225, -75), Random.Range(-267, 0), -150f * (i / 4 + 1));
					break;
				case 3:
					m_Position[i] = new Vector3(Random.Range(-225, -75), Random.Range(0, 267), -150f * (i / 4 + 1));
					break;
			}
		}

		m_Rotations = new Vector3[m_elements.Length];
		for(var i = 0; i < m_Rotations.Length; i++)
		{
			// Spins follow the same quadrant order: money tilts on both x and y by 15 to 30
			// degrees, while diamonds only turn on y, negative for quadrants 0 and 1 and positive
			// for 2 and 3.
			var rotationRange = i % 4;
			if (m_type == BoomAwardType.money)
			{
				switch(rotationRange)
				{
					case 0:
						m_Rotations[i] = new Vector3(Random.Range(15f,30f), Random.Range(-30f,-15f),0);
						break;
					case 1:
						m_Rotations[i] = new Vector3(Random.Range(-30f,-15f), Random.Range(-30f,-15f),0);
						break;
					case 2:
						m_Rotations[i] = new Vector3(Random.Range(-30f,-15f), Random.Range(15f,30f),0);
						break;
					case 3:
						m_Rotations[i] = new Vector3(Random.Range(15f,30f), Random.Range(15f,30f),0);
						break;
					default:
						break;
				}
			}
			else if(m_type == BoomAwardType.Diamond)
			{	switch(rotationRange)
				{
					case 0:
						m_Rotations[i] = new Vector3(0, Random.Range(-30f,-15f),0);
						break;
					case 1:
						m_Rotations[i] = new Vector3(0, Random.Range(-30f,-15f),0);
						break;
					case 2:
						m_Rotations[i] = new Vector3(0, Random.Range(15f,30f),0);
						break;
					case 3:
						m_Rotations[i] = new Vector3(0, Random.Range(15f,30f),0);
						break;
					default:
						break;
				}
			}
		}


		for(var i = 0; i < m_elements.Length; i++)
		{
			var par = new TweenParams();
			// With -1 loops and LoopType.Incremental the same rotation is added again every 0.1
			// seconds, so the icon keeps spinning for as long as it exists.
			par.SetLoops(-1, LoopType.Incremental);
			m_elements[i].transform.DORotate(m_Rotations[i], 0.1f).SetAs(par);
	        var seq = DOTween.Sequence();
	        // Each icon first eases out to its spread point in 0.5 s, then after a 0.2 s delay
	        // moves for 0.5 s to the counter's x and y, with a shrink to 0.1 scale joined to that
	        // move.
	        seq.Append(m_elements[i].transform.DOLocalMove(m_Position[i], 0.5f).SetEase(Ease.OutExpo));
	        seq.Append(
	            m_elements[i].transform.DOLocalMove(new Vector3(m_endPos.x, m_endPos.y,m_elements[i].transform.position.z),
	                0.5f).SetDelay(0.2f)
	        );

	        // Only the last element's sequence gets the completion callback. The for variable i is
	        // one variable shared by every closure made in the loop, and by the time the callback
	        // runs Start has finished looping, so i equals m_elements.Length and the check passes,
	        // setting the Canvas_TopUI flag for coins or diamonds.
	        if (m_elements.Length - 1 == i)
	        {
	            seq.Join(m_elements[i].transform.DOScale(0.1f, 0.5f)).OnComplete(() =>
	            {
	                if (m_elements.Length == i)
	                {
	                    if (m_type == BoomAwardType.money)
	                    {
	                        Canvas_TopUI.InstanceK.isCanShowCoin = true;
	                    }
	                    else if (m_type == BoomAwardType.Diamond)
	                    {
	                        Canvas_TopUI.InstanceK.isCanShowDiamond = true;
	                    }
	                }
	            });
	        }
	        else
	        {
	            seq.Join(m_elements[i].transform.DOScale(0.1f, 0.5f));
	        }

	         // Every sequence ends by destroying this burst object, which takes its child icons
	         // with it.
	         seq.AppendCallback(() => { Destroy(gameObject);});
		}
	}
}

/// <summary>
/// 引导路径点标记物体的挂载脚本
/// </summary>
public class FingerPointObj : MonoBehaviour
{
    public string fingerName;

    /// <summary>
    /// True when pointName contains fingerName anywhere, so a marker named "A" fits both "A1" and
    /// "xA"; an empty fingerName fits every name.
    /// </summary>
    public bool IsSame(string pointName)
    {
        if (pointName.IndexOf(fingerName)!=-1)
        {
            return true;
        }
        return false;
    }
}

/// <summary>
/// 引导
/// 引导id在表格中配置，以下id配置是为了便于引导检测，保证引导中必有的步骤，在最后写死的配置
/// </summary>
public class GuidCtrl : EZSingletonMono<GuidCtrl>
{
    public GameObject bg;

    [Header("手指")]
    public GameObject fingerObj;
    [Header("对话框")]
    public GameObject dialogObj;

    public Button btnAllScreen;
    public Image imgHead;
    public TextMeshProUGUI txtName;
    public TextMeshProUGUI txtDes;

    public Sprite[] HeadSps;
    
    /// <summary>
    /// Seconds spent on the current step, counted only on auto-skip rows and reset by SetGuidById.
    /// </summary>
    float _timer;

    /// <summary>
    /// Counts down from the row's delayTimeFinger; the finger shows, and IsFingerReach starts
    /// moving it, once this reaches zero or less.
    /// </summary>
    float _delayTimer=0;
    float _clickCount=0;

    float _fingerDelayTimer = 0;
    [HideInInspector]
    public bool isGuiding;//正在引导
    [HideInInspector]
    //是否保存进度
    public bool isSaled;

    public bool canSetID;

    //手指是否抵达额定位置
    bool isFingerArrive=false;
    /// <summary>
    /// 显示手指前的延时,通常用于工人小女孩等移动需要，
    /// </summary>
    private bool _isFingerWillShow;
    //当前引导数据
    //全局引导ID
    public int guidID = 1;
    /// <summary>
    /// The TalkData row now on screen; Update, OnClick and the finger code all read it, so
    /// SetGuidById must run before isGuiding lets Update use it.
    /// </summary>
    private TalkData curGuidData;

    /// <summary>
    /// 手指要指向的目标组件
    /// </summary>
    private RectTransform fingerTarget;
    void Start()
    {

        btnAllScreen.onClick.AddListener(OnClick);

        isSaled = false;

    }

    /// <summary>
    /// Clamps id into 1 to the row count before the lookup, so with 40 rows an id of 45 shows row
    /// 40 and an id of 0 shows row 1. It writes the localized talker name and words back into the
    /// table row itself, then refreshes the dialog and may move the camera.
    /// </summary>
    public void SetGuidById(int id)
    {
        _timer = 0;
        id = Mathf.Clamp(id, 1, EZSingleton<EZTable>.Instance.GameTable.TalkDataByid.Count);
        EZSingleton<EZTable>.Instance.GameTable.TalkDataByid.TryGetValue(id, out curGuidData);
        _delayTimer = curGuidData.delayTimeFinger;

        curGuidData.nameTalker = EZSingletonMono<EZLocalization>.Instance.GetRightGuidTalkerName();
        curGuidData.wordsDes = EZSingletonMono<EZLocalization>.Instance.GetRightLanguage(curGuidData.localKey);

        UpdateUI();
        CtrlCameraMove();
    }

    public void GoNextGuid()
    {

        // guidID is raised and kept as is, while SetGuidById clamps only the id it looks up.
        SetGuidById(++guidID);
    }
    /// <summary>
    /// 隐藏对话框
    /// </summary>
    void HideDiaLog()
    {
       
        dialogObj.SetActive(false);
    }

    private string nowShowText;
    /// <summary>
    /// Lets Update open a row's showUICanvas only once; it is set back to true only when a target
    /// whose name contains "返回" is clicked.
    /// </summary>
    bool canShowUI=true;
    /// <summary>
    /// Lets Update show the row's arrow once; OnClick sets it back after an arrow step is passed.
    /// </summary>
    bool canShowArrow=true;
    bool isShowingTextAnim = true;
    void UpdateUI()
    {
        // Rows listed in guidnOShowDialogIDList get no dialog. Otherwise the words type in over
        // 1.5 seconds; nowShowText keeps the full text so a click can show it at once, and OnKill
        // clears isShowingTextAnim whether the tween ends by itself or is killed by that click.
        if (EZSingleton<ConfigManager>.Instance.guidnOShowDialogIDList.Contains(curGuidData.id))
        {
            dialogObj.SetActive(false);
        }
        else
        {
            dialogObj.SetActive(true);

            imgHead.sprite = HeadSps[curGuidData.headPicID];
            txtName.SetTextWithSpacing(curGuidData.nameTalker);

            //设置头像和对话
            txtDes.text = "";
            nowShowText = curGuidData.wordsDes;
            isShowingTextAnim = true;
            txtDes.DOText(curGuidData.wordsDes, 1.5f).OnKill(()=> { 
                isShowingTextAnim = false;
            });
        }

    }

    //设置相机对象
    public void SetGuidStepDes(GuidStepDesEnum stepDes, Transform target)
    {
        // CarParkFollow does not advance here: GuidManagerK2 calls GoNextGuid once it finds the
        // tutorial car. WorkerFollow advances at once. Machine advances only on the first call,
        // while isNotArriveMachine is still true, and clears it so later calls do nothing. Any
        // other value just advances.
        if (stepDes == GuidStepDesEnum.CarParkFollow)
        {
            EZSingletonMono<GuidManagerK2>.Instance.followCar = true;
            EZSingletonMono<GuidManagerK2>.Instance.followWorker = false;
            EZSingletonMono<GuidManagerK2>.Instance.followSaleCar = false;
        }
        else if (stepDes == GuidStepDesEnum.WorkerFollow)
        {
            EZSingletonMono<GuidManagerK2>.Instance.followWorker = true;
            EZSingletonMono<GuidManagerK2>.Instance.followSaleCar = false;
            EZSingletonMono<GuidManagerK2>.Instance.followCar = false;
            GoNextGuid();
        }
        else if(stepDes == GuidStepDesEnum.Machine)//工人没到机器
        {
            if (EZSingletonMono<GuidManagerK2>.Instance.isNotArriveMachine)
            {

                EZSingletonMono<GuidManagerK2>.Instance.isNotArriveMachine = false;
                GoNextGuid();
            }
        }
        else//其他不做操作引导自动往下进行
        {
            GoNextGuid();
        }
    }

    /// <summary>
    /// A click does at most one thing: finish the typing; else, except on rows 1 to 4, end the
    /// guide on its last row; else advance past an arrow, a reached finger target, or a row with
    /// neither finger nor arrow. A click while the finger is still moving, or on an arrow row with
    /// no ISArrow in the scene, does nothing.
    /// </summary>
    public void OnClick()
    {
        //打字没停
        if (isShowingTextAnim)
        {
            txtDes.DOKill();
            txtDes.text = nowShowText;
            
            return;
        }

        if (!isShowingTextAnim&&curGuidData.isHideDialog)
        {
            dialogObj.SetActive(false);
        }

        // Rows 1 to 4 only take the dialog-hiding part of a click and never advance from here.
        if (curGuidData.id <= 4)
        {
            return;
        }


        //是最后一步
        if (curGuidData.isOver)
        {
            // Saves the guide as finished with the current guidID, turns off canGuid so
            // GuidManagerK2 stops its per-frame work, turns on normalCreateCarObj and ren, turns
            // off guidCarSpawn, then hides the guide and sends the NPC speed and two progress-time
            // messages.
            GlobalData.Instance.saveDomain.guidDomain.isOverGuid = true;
            GlobalData.Instance.saveDomain.guidDomain.guidID = guidID;
            GlobalData.Instance.canGuid = false;
            GlobalData.Instance.normalCreateCarObj.SetActive(true);
            GlobalData.Instance.ren.SetActive(true);
            GlobalData.Instance.guidCarSpawn.SetActive(false);
            //显示UI主界面
            EZSingletonMono<UIManagerK>.Instance.SetGuidHideCanvas();

            DisableGuid();
            //send to all npc
            EZSingletonMono<EZMessageT>.Instance.SendMessage(TypeOfMessage.UpdateNPCSpeed, "");
            EZSingletonMono<EZMessageT>.Instance.SendMessage(TypeOfMessage.UpdateProgressTime + "301", "");

            EZSingletonMono<EZMessageT>.Instance.SendMessage(TypeOfMessage.UpdateProgressTime + "1", "");

        }
        else
        {
            //箭头引导
            if (ArrowShow())
            {
                // Any active ISArrow counts as the arrow target, so the click advances, all arrows
                // hide, and canShowArrow lets the next arrow row show its arrow.
                GoNextGuid();
                canShowArrow = true;
                EZSingletonMono<GuidManagerK2>.Instance.HideAllArrow();
            }
            else if (isFingerArrive)
            {
                // Cleared first so this click uses the arrival once; IsFingerReach sets it again
                // on a later frame if the finger is on a target.
                isFingerArrive = false;
                //您按下了手指指向的目标
                if(curGuidData.fingerPointName.IndexOf("返回") != -1)
                {
                    // Enum.Parse turns the row's showUICanvas text into a CanvasTypeK and throws
                    // if the text names no member; the finger's scale goes back to normal and
                    // canShowUI lets a later row open its screen.
                    EZSingletonMono<UIManagerK>.Instance.Hide((CanvasTypeK)Enum.Parse(typeof(CanvasTypeK), curGuidData.showUICanvas), true, 0.4f);
                    fingerObj.SetActive(false);
                    fingerObj.transform.localScale = new Vector3(1, 1, 1);
                    canShowUI = true;
                    GoNextGuid();
                }
                else
                {
                    // Runs the action the targeted button stands for, then advances. guidID is
                    // already raised by then, so guidID + 1 is the row after the one now shown; if
                    // that row's target name contains "返回" the finger is mirrored on x.
                    DealBtnClick();
                    GoNextGuid();
                    fingerObj.SetActive(false);
                    TalkData nextTalk = null;
                    EZSingleton<EZTable>.Instance.GameTable.TalkDataByid.TryGetValue(guidID + 1, out nextTalk);
                    if (nextTalk != null && nextTalk.fingerPointName.IndexOf("返回") != -1)
                    {
                        fingerObj.transform.localScale = new Vector3(-1f, 1f, 1f);
                    }
                }
                
            }
            else if (!curGuidData.isShowFinger && !curGuidData.isShowArrow)//不显示指针也不显示箭头的步骤
            {
                GoNextGuid();
            }


        }
    }

    //模拟点击按钮
    void DealBtnClick()
    {

        // Compares the row id with the ids set in ConfigManager, in this order, and calls the
        // action that screen's button would run; an id matching none calls nothing.
        if (curGuidData.id == EZSingleton<ConfigManager>.Instance.upgradeMachineID)
        {
            Canvas_UpgradeUI.Instance.Btn_Upgrade_Click();
        }
        else if(curGuidData.id == EZSingleton<ConfigManager>.Instance.upgradeCarParkID)
        {
            Canvas_ParkLotUI.InstanceK.Btn_TCW_Click();
        }
        else if(curGuidData.id== EZSingleton<ConfigManager>.Instance.upgradeEnterID)
        {
            Canvas_RuKouUI.Instance.UpgradeForGuid();
        }
        else if (curGuidData.id == EZSingleton<ConfigManager>.Instance.buyMachineID)
        {
            EZSingletonMono<Canvas_buildUI>.Instance.GuidBuyMachine();
        }
        else if (curGuidData.id == EZSingleton<ConfigManager>.Instance.buyNewSceneID)
        {
            Canvas_ChangeSceneUI.Instance.GuidBuyScene();
        }
    }


    //热区按钮
    public void SetAllScreenButtonEnable(bool isEnable)
    {
    }
    void Update()
    {
        // Per frame while guiding: counts auto-skip time, shows the finger once its delay ends,
        // opens the row's screen once, moves the finger and shows the row's arrow once.
        if (!isGuiding)
            return;

        //自动跳转
        if (curGuidData.isAutoSkip)
        {
            // With autoSkipTime 2 the step moves on in the first frame after more than 2 seconds.
            _timer += Time.deltaTime;
            if (_timer > curGuidData.autoSkipTime)
            {
                _timer = 0;
                GoNextGuid();
            }
        }
        if (curGuidData.isShowFinger)
        {
            // _delayTimer was loaded from delayTimeFinger by SetGuidById, so a row with 1.5 shows
            // the finger about 1.5 seconds after the step starts.
            if (curGuidData.delayTimeFinger > 0)
            {
                _delayTimer -=Time.deltaTime;
                if (_delayTimer <= 0)
                {
                    fingerObj.SetActive(true);
                }
            }
            else
            {
                fingerObj.SetActive(true);
            }

            if (!string.IsNullOrEmpty(curGuidData.showUICanvas) && canShowUI)
            {
                canShowUI = false;
                // Enum.Parse throws if the row's text names no CanvasTypeK member.
                EZSingletonMono<UIManagerK>.Instance.Show((CanvasTypeK)Enum.Parse(typeof(CanvasTypeK), curGuidData.showUICanvas));
            }
        }

        if(fingerObj.activeInHierarchy)
            IsFingerReach();

        //显示箭头
        if (canShowArrow&&curGuidData.isShowArrow)
        {
            canShowArrow = false;
            // Enum.Parse throws if the row's arrowPos text names no ArrowPosEnum member.
            EZSingletonMono<GuidManagerK2>.Instance.ShowArrow((ArrowPosEnum)Enum.Parse(typeof(ArrowPosEnum), curGuidData.arrowPos));
        }
    }

    /// <summary>
    /// Acts only when the new row's id equals one of the camera ids in ConfigManager, checked in
    /// this order. The sale-car id clears all three follow flags and ends the camera follow, unless
    /// followSaleCar is already set; the machine id also ends the follow and jumps to the machine
    /// point; the car park and entrance ids only jump.
    /// </summary>
    void CtrlCameraMove()
    {
        //相机强制跟随车辆滑动到出厂精英点
        if (curGuidData.id == EZSingleton<ConfigManager>.Instance.guidFolowSaleCarId && !EZSingletonMono<GuidManagerK2>.Instance.followSaleCar)
        {
            EZSingletonMono<GuidManagerK2>.Instance.followWorker = false;
            EZSingletonMono<GuidManagerK2>.Instance.followCar = false;
            EZSingletonMono<GuidManagerK2>.Instance.followSaleCar = false;
            CameraCtrlt.Instance.OnCameraEndFollow();
        }
        //点击升级机器，跳转到机器，然后停止相机
        else if (curGuidData.id == EZSingleton<ConfigManager>.Instance.guidJumpToMachine)
        {
            EZSingletonMono<GuidManagerK2>.Instance.followSaleCar = false;
            CameraCtrlt.Instance.OnCameraEndFollow();
            EZSingletonMono<GuidManagerK2>.Instance.SetDirMovePos(CamPosJumpDirEnum.Machine);
        }
        //停车场相机移动
        else if (curGuidData.id == EZSingleton<ConfigManager>.Instance.guidJumpToCarPark)
        {
            EZSingletonMono<GuidManagerK2>.Instance.SetDirMovePos(CamPosJumpDirEnum.PARKLOT);
        }
        //扩建入口
        else if (curGuidData.id == EZSingleton<ConfigManager>.Instance.guidJumpToEnter)
        {
            EZSingletonMono<GuidManagerK2>.Instance.SetDirMovePos(CamPosJumpDirEnum.ANJIANJI);
        }
    }

    void IsFingerReach()
    {
        // Runs every frame while the finger is shown and finds the target again each time.
        // Distances are in main-camera screen pixels: within GlobalData.disFinger the finger snaps
        // onto the target and counts as arrived; otherwise it closes the share deltaTime ×
        // fingerMoveSpeed of the gap, so at 0.02 s and speed 10 a fifth per frame. With no target
        // the finger counts as arrived where it is.
        GetFingerDesPos();
        if (_delayTimer <= 0)
        {
            if (fingerTarget)
            {
                var fPos = Camera.main.WorldToScreenPoint(fingerObj.transform.position);
                var dPos = Camera.main.WorldToScreenPoint(fingerTarget.transform.position);
                if (Vector3.Distance(fPos, dPos) < GlobalData.Instance.disFinger)
                {
                    isFingerArrive = true;
                    fingerObj.transform.position = Camera.main.ScreenToWorldPoint(dPos);
                }
                else
                {
                    isFingerArrive = false;
                    fingerObj.transform.position = Camera.main.ScreenToWorldPoint((Vector3.Lerp(fPos, dPos, Time.deltaTime * GlobalData.Instance.fingerMoveSpeed)));
                }

            }
            else
            {
                isFingerArrive = true;
            }
        }


    }

    //寻找动态目标物体
    /// <summary>
    /// 获得手指目标位置信息
    /// 获取静态游戏物体上挂载的脚本上的字段
    /// </summary>
    void GetFingerDesPos()
    {
        // Scans every active FingerPointObj and keeps the first returned whose fingerName lies
        // inside the row's fingerPointName; fingerTarget stays null when none fits or the match
        // has no RectTransform.
        FingerPointObj[] fingerPointObjArr = GameObject.FindObjectsOfType<FingerPointObj>();
        fingerTarget = null;

        foreach (var item in fingerPointObjArr)
        {
            if (item.IsSame(curGuidData.fingerPointName))
            {
                fingerTarget = item.GetComponent<RectTransform>();
                break;
            }
        }
    }

    //查找是否含有新的
    /// <summary>
    /// 获得箭头
    /// </summary>
    /// <returns></returns>
    bool ArrowShow()
    {
       //获得动态游戏物体上的脚本，寻找有没有箭头物体
       ISArrow[]  arrs=GameObject.FindObjectsOfType<ISArrow>();
       // True as soon as any active ISArrow exists in the scene; which arrow it is does not
       // matter.
       if (arrs.Length > 0)
            return true;

        return false;
    }



    /// <summary>
    /// Deactivating this object also stops its Update until EnableGuid activates it again.
    /// </summary>
    public void DisableGuid()
    {
        isGuiding = false;
        fingerObj.SetActive(false);
        dialogObj.SetActive(false);
        isDisableGuid = true;
        SetAllScreenButtonEnable(false);
        bg.SetActive(false);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Resumes from the saved guidID: it is copied into GuidManagerK2.idContinue and shown through
    /// SetGuidById, and the finger stays hidden until Update shows it.
    /// </summary>
    public void EnableGuid()
    {
        isGuiding = true;
        this.gameObject.SetActive(true);
        fingerObj.SetActive(false);
        dialogObj.SetActive(true);
        isDisableGuid = false;
        bg.SetActive(true);
        //取出id
        guidID = GlobalData.Instance.saveDomain.guidDomain.guidID;
        EZSingletonMono<GuidManagerK2>.Instance.idContinue = guidID;
        SetGuidById(EZSingletonMono<GuidManagerK2>.Instance.idContinue);

    }

    private bool isDisableGuid = false;
}

/// <summary>
/// Camera jump points; InitPosDicts maps each one to an entry of camPosJumpList.
/// </summary>
public enum CamPosJumpDirEnum
{
    ANJIANJI,
    GENGYISHI,
    PARKLOT,
    Machine,
}

/// <summary>
/// Holds the guide's arrows and camera jump points and makes the camera follow the tutorial car,
/// worker or sale car. GuidCtrl sets the follow flags; Update acts on them only while
/// GlobalData.canGuid is true.
/// </summary>
public class GuidManagerK2 : EZSingletonMono<GuidManagerK2>
{
    /// <summary>
    /// 需要移动的目标物体
    /// </summary>
    public Transform worker, car, saleCar;

    /// <summary>
    /// 相机管理器
    /// </summary>
    private CameraK cam;

    /// <summary>
    /// 格子移动速度
    /// </summary>
    public float moveSpeed = 3;

    private int index;
    /// <summary>
    /// 相机强制跟随车辆滑动到出厂精英点
    /// 点击和出厂的时候使用
    /// 所以工厂不能固定
    /// </summary>
    [HideInInspector]
    public bool followCar;
    [HideInInspector]
    public bool followWorker;
    [HideInInspector]
    public bool followSaleCar;

    [HideInInspector]
    //不要相机跟着了，注意保存！！
    public bool followNo;

    [HideInInspector]
    public bool canShowCar;
    #region 工人移动相机跟随逻辑
    [HideInInspector]
    public bool worker2ANJJ;
    [HideInInspector]
    public bool worker2GYS;
    [HideInInspector]
    public bool worker2GZT;
    #endregion

    //箭头字典
    private Dictionary<ArrowPosEnum, GameObject> arrowPosDict = new Dictionary<ArrowPosEnum, GameObject>();
    //摄像机跳转字典，key方向，value目标点
    private Dictionary<CamPosJumpDirEnum, Transform> camPosJumpDict = new Dictionary<CamPosJumpDirEnum, Transform>();
    //点选相机跳转位置list
    public List<Transform> camPosJumpList;

    /// <summary>
    /// 箭头位置列表和箭头枚举对应
    /// JIQI,GENGYISHI,BOTTOMLINE,TOPLINE
    /// </summary>
    public GameObject[] arrowPosArr;


    #region 手指相关引导逻辑
    GameObject fingerObjCreate;

    #endregion
    [HideInInspector]
    public int idContinue = 1;
    [HideInInspector]
    public System.Numerics.BigInteger newMachineMoney = 20000000;
    [HideInInspector]
    public System.Numerics.BigInteger newSceneMoney = 40000000;
    [HideInInspector]
    //人物过来了，关了
    public bool isNotArriveMachine = true;
    [HideInInspector]
    public bool isShowNewMachine;
    public bool isShowNewScene;
    private CamPosJumpDirEnum lastJumpPos;
    void Awake()
    {
        // Builds the dictionaries first, so arrowPosArr and camPosJumpList must each hold at least
        // four entries in the inspector.
        InitPosDicts();

        //为了不在保存的时候记录车辆和人，一注销之后会重建
        car = null;
        worker = null;
        saleCar = null;
        // A first SetDirMovePos call with GENGYISHI equals this value and so makes no jump.
        lastJumpPos = CamPosJumpDirEnum.GENGYISHI;
        followCar = false;
        followWorker = false;
        followSaleCar = false;

    }

    void Start()
    {
        SetCamera();
        idContinue = 1;

    }

    public void StartGuid()
    {
        EZSingletonMono<GuidCtrl>.Instance.EnableGuid();
    }

    public void StopGuid()
    {
        EZSingletonMono<GuidCtrl>.Instance.DisableGuid();
    }

    void SetCamera()
    {
    }

    void Update()
    {
        if (!GlobalData.Instance.canGuid)
            return;

        // Runs before the follow calls, so an object found this frame is followed at once; each
        // set flag with a found object calls OnCameraStartFollow every frame, in the order car,
        // worker, sale car.
        FindTargetFollow();

        if (followCar && car != null)
            FollowCar();

        if (followWorker && worker != null)
            FollowWorker();

        if (followSaleCar && saleCar != null)
            FollowSaleCar();
    }

    void FindTargetFollow()
    {
        // Looks up objects by exact scene name, only while the guide runs. Finding the car
        // advances the guide once, since car is no longer null on later frames. The worker is
        // looked for only when not following the car, and the sale car only when following
        // neither.
        if (EZSingletonMono<GuidCtrl>.Instance.isGuiding)
        {
            if (followCar && car == null)
            {
                var guideCar = GameObject.Find("CarGuid1(Clone)");
                if (guideCar)
                    car = guideCar.transform;

                if (car)
                    EZSingletonMono<GuidCtrl>.Instance.GoNextGuid();
            }

            if (followWorker && worker == null && followCar == false)
            {
                var guideWorker = GameObject.Find("Passenger1(Clone)");
                if (guideWorker)
                    worker = guideWorker.transform;
            }

            if (followSaleCar && saleCar == null && followCar == false && followWorker == false)
            {
                var saleCarObj = GameObject.Find("Car1");
                if (saleCarObj)
                    saleCar = saleCarObj.transform.Find("YiChuLiDiPan").transform;
            }

        }

    }

    /// <summary>
    /// 工人跟随
    /// </summary>
    public void FollowWorker()
    {
        CameraCtrlt.Instance.OnCameraStartFollow(worker);
    }

    public void FollowSaleCar()
    {
     
        CameraCtrlt.Instance.OnCameraStartFollow(saleCar);
    }


    //相机跟随
    public void FollowCar()
    {
        CameraCtrlt.Instance.OnCameraStartFollow(car);
    }

   
    /// <summary>
    /// 设置方向移动
    /// </summary>
    /// <param name="jumpDir"></param>
    public void SetDirMovePos(CamPosJumpDirEnum jumpDir)
    {
        //连续同样指向，不多次移动点
        if (lastJumpPos == jumpDir)
            return;

        // The last point is remembered, so asking again for the same point does nothing until a
        // different one is asked for.
        lastJumpPos = jumpDir;
        CameraCtrlt.Instance.OnCameraJump(camPosJumpDict[jumpDir].position, null, CameraCtrlt.FocusPos.Custom);
    }

    private void InitPosDicts()
    {
        // Clearing first lets this run again without Add throwing on a key already present.
        // arrowPosArr must be ordered JIQI, GENGYISHI, PARKLOT, ZHAKOU, and camPosJumpList
        // Machine, PARKLOT, ANJIANJI, GENGYISHI, which differs from the enum order.
        arrowPosDict.Clear();
        arrowPosDict.Add(ArrowPosEnum.JIQI, arrowPosArr[0]);
        arrowPosDict.Add(ArrowPosEnum.GENGYISHI, arrowPosArr[1]);
        arrowPosDict.Add(ArrowPosEnum.PARKLOT, arrowPosArr[2]);
        arrowPosDict.Add(ArrowPosEnum.ZHAKOU, arrowPosArr[3]);
        // All arrows start hidden until a row asks for one.
        HideAllArrow();

        //摄像机跳转字典
        camPosJumpDict.Clear();
        camPosJumpDict.Add(CamPosJumpDirEnum.Machine, camPosJumpList[0]);
        camPosJumpDict.Add(CamPosJumpDirEnum.PARKLOT, camPosJumpList[1]);
        camPosJumpDict.Add(CamPosJumpDirEnum.ANJIANJI, camPosJumpList[2]);
        camPosJumpDict.Add(CamPosJumpDirEnum.GENGYISHI, camPosJumpList[3]);
    }


    /// <summary>
    /// 隐藏所有箭头
    /// </summary>
    public void HideAllArrow()
    {
        foreach (var item in arrowPosDict.Values)
        {
            item.SetActive(false);
        }
    }

    /// <summary>
    /// 显示某个位置的箭头
    /// </summary>
    /// <param name="arrowPos"></param>
    public void ShowArrow(ArrowPosEnum arrowPos)
    {
        // Shows one arrow without hiding the others; OnClick hides them all once the arrow step is
        // passed.
        arrowPosDict[arrowPos].SetActive(true);
    }


    /// <summary>
    /// 隐藏某个方向的箭头
    /// </summary>
    /// <param name="arrowPos"></param>
    public void HideArrow(ArrowPosEnum arrowPos)
    {
        arrowPosDict[arrowPos].SetActive(false);
    }
}

/// <summary>
/// Marker component with empty methods; GuidCtrl.ArrowShow only checks whether an active one
/// exists.
/// </summary>
public class ISArrow : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {

    }

    // Update is called once per frame
    void Update () {

	}
}
