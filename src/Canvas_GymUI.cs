/*
 * Drives the gym upgrade panel, showing one gym room at a time as picked by nowShowNum and reading
 * and writing that room's saved RestUIDomain in the save's gymRoomDict. Start runs Init, which
 * selects the room recorded by RecordManager, creates its entry if absent and loads that gym's
 * config; SetShowWhichGym and the arrow buttons repeat the same selection. Each frame, Update
 * syncs the used-line count, recolours buttons by affordability and marks finished upgrades. The
 * buy and level buttons spend money, raise the room's counters and broadcast messages so the scene
 * adds apparatus or resets timers.
 */
using DG.Tweening;
using MelroNia;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using TabToySpace;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Canvas_GymUI : MonoBehaviour
{
	public static Canvas_GymUI InstanceK;

	public TextMeshProUGUI txtSellNum;
	public TextMeshProUGUI txtLineNum;
	public TextMeshProUGUI txtTime;
	public TextMeshProUGUI txtBtnRest;
	public TextMeshProUGUI txtBtnBuy;
	public TextMeshProUGUI txtLeftLV;
	public TextMeshProUGUI txtRightLV;//gym level

	public Slider slider;
	public Button btnRest;
	public Button btnBuy;
	public Button btnLeftArrow;
	public Button btnRightArrow;

	public GameObject objBtnDoneUp;
	public GameObject objBtnDoneBuy;

	public RectTransform imgNumEF;
	public RectTransform imgTimeEF;
	public GameObject sliderEF;

	/// <summary>
	/// Same dictionary object as the save's gymRoomDict, keyed by gym number from 1, so entries
	/// added here land in the save directly.
	/// </summary>
	[HideInInspector]
	public Dictionary<int, RestUIDomain> gymRoomDict;

	/// <summary>
	/// Saved state of the room on screen, kept in step with nowShowNum by every selection path.
	/// </summary>
	RestUIDomain data1;
	/// <summary>
	/// Building config for the room on screen, looked up by the gym prefix followed by the room
	/// number.
	/// </summary>
	protected JianZhuData dataC;

	private bool isInit = false;
	private int usedGymRoomShow = 0;  //线数
	/// <summary>
	/// Last counts copied from GlobalData; Update compares against them so it redraws only on
	/// change.
	/// </summary>
	private int UsedGymRoom1 = 0;  //线数
	private int UsedGymRoom2 = 0;  //线数
	/// <summary>
	/// Serves as both the dictionary key and the config name suffix; the arrows keep it within
	/// 1..gymRoomDict.Count.
	/// </summary>
	private int nowShowNum = 1;
	private void Awake()
	{
		InstanceK = this;
		// The slider effect starts hidden and is shown for five seconds only after a level
		// upgrade.
		sliderEF.SetActive(false);
	}
	protected void Start()
	{
		// Init runs before listeners are added and before the first Update reads data1 and dataC.
		Init();
		btnRest.onClick.AddListener(Btn_Rest_Click);
		btnBuy.onClick.AddListener(Btn_Buy_Click);
		btnLeftArrow.onClick.AddListener(Btn_Left_Click);
		btnRightArrow.onClick.AddListener(Btn_Right_Click);
	}

	protected void Init()
	{
		isInit = true;
		gymRoomDict = GlobalData.Instance.saveDomain.gymRoomDict;
		nowShowNum = RecordManager.Instance.gymNum;
		// A gym with no saved entry gets a fresh RestUIDomain tagged with its number, so the panel
		// always has data to draw.
		if (!gymRoomDict.ContainsKey(nowShowNum))
		{
			data1 = new RestUIDomain();
			data1.idk = nowShowNum;
			gymRoomDict.Add(nowShowNum, data1);
		}
		else
		{
			data1 = null;
			gymRoomDict.TryGetValue(nowShowNum, out data1);
		}
		if (data1 != null)
		{
			// Only gyms 1 and 2 have a tracked line count; any other number keeps the previous
			// usedGymRoomShow.
			if (nowShowNum == 1)
			{
				usedGymRoomShow = UsedGymRoom1;
			}
			else if (nowShowNum == 2)
			{
				usedGymRoomShow = UsedGymRoom2;
			}
			// For example, gym 2 reads the config whose name is the prefix followed by "2".
			dataC = ConfigManager.Instance.GetJianZhuConfig("健身房" + nowShowNum);
			// Arrows and done markers are refreshed after UpdateUI so they match the newly loaded
			// room.
			UpdateUI(); UpdateArrow(); CheckIsUpgradeOver();
		}
	}

	public void GetDataC()
	{
		// Uses the bare prefix with no room number, unlike the other config lookups here.
		dataC = ConfigManager.Instance.GetJianZhuConfig("健身房");
	}

	private void OnEnable()
	{
	}

	/// <summary>
	/// Runs the same steps as Init with a caller-supplied number; SetShowWhichGym(2) shows gym 2
	/// and creates its entry if the save lacks it.
	/// </summary>
	public void SetShowWhichGym(int num)
	{
		nowShowNum = num;
		if (!gymRoomDict.ContainsKey(nowShowNum))
		{
			data1 = new RestUIDomain();
			data1.idk = nowShowNum;
			gymRoomDict.Add(nowShowNum, data1);
		}
		else
		{
			data1 = null;
			gymRoomDict.TryGetValue(nowShowNum, out data1);
		}
		if (data1 != null)
		{
			if (nowShowNum == 1)
			{
				usedGymRoomShow = UsedGymRoom1;
			}
			else if (nowShowNum == 2)
			{
				usedGymRoomShow = UsedGymRoom2;
			}
			dataC = ConfigManager.Instance.GetJianZhuConfig("健身房" + nowShowNum);
			UpdateUI(); UpdateArrow(); CheckIsUpgradeOver();
		}
	}

	private void Update()
	{
		// Only the shown gym's counter is synced; the other stays stale until that gym is shown,
		// and the next frame then corrects it.
		if (UsedGymRoom1 != GlobalData.Instance.UsedGymRoom1 && nowShowNum == 1)
		{
			UsedGymRoom1 = GlobalData.Instance.UsedGymRoom1;
			usedGymRoomShow = UsedGymRoom1;
			UpdateUI();
		}
		else if (UsedGymRoom2 != GlobalData.Instance.UsedGymRoom2 && nowShowNum == 2)
		{
			UsedGymRoom2 = GlobalData.Instance.UsedGymRoom2;
			usedGymRoomShow = UsedGymRoom2;
			UpdateUI();
		}
		// Order matters: affordability sets the buttons first, then the no-apparatus rule and the
		// max-level rule may disable them again, so the later checks win.
		CheckMoneyEnough();
		// Until at least one apparatus is bought, the level upgrade stays disabled even when
		// affordable.
		if (data1.shouHJNum == 0)
		{
			CanClickOtherBtn();
		}
		CheckIsUpgradeOver();
	}

	private void CanClickOtherBtn()
	{
		// Only the level button is touched; the buy button keeps whatever CheckMoneyEnough set.
		btnRest.enabled = false;
		btnRest.GetComponent<Image>().color = UIManagerK.Instance.gray;
	}

	void CheckMoneyEnough()
	{
		// Both next costs are compared with current money every frame, so affordability follows
		// money changes without events.
		BigInteger costBuy = RuleManager.GetGymBuy(dataC, data1.shouHJNum);
		BigInteger cost = RuleManager.GetGymUpgradeCost(dataC, data1.lv);
		if (GlobalData.Instance.GetMoneyInt() >= costBuy)
		{
			btnBuy.enabled = true;
			btnBuy.GetComponent<Image>().color = UIManagerK.Instance.red;
		}
		else
		{
			btnBuy.enabled = false;
			btnBuy.GetComponent<Image>().color = UIManagerK.Instance.gray;
		}
		if (GlobalData.Instance.GetMoneyInt() >= cost)
		{
			btnRest.enabled = true;
			btnRest.GetComponent<Image>().color = UIManagerK.Instance.red;
		}
		else
		{
			btnRest.enabled = false;
			btnRest.GetComponent<Image>().color = UIManagerK.Instance.gray;
		}
	}

	private void CheckIsUpgradeOver()
	{
		// yinShuiJi is the apparatus cap for this gym; reaching it shows the done marker and
		// disables buying.
		if (data1.shouHJNum >= dataC.yinShuiJi)
		{
			objBtnDoneBuy.SetActive(true);
			EZNetworkUtil.Instance.PostGame(); ;
			btnBuy.enabled = false;
		}
		else
		{
			objBtnDoneBuy.SetActive(false);
		}
		if (data1.lv >= dataC.maxLV)
		{
			objBtnDoneUp.SetActive(true);
			btnRest.enabled = false;
		}
		else
		{
			objBtnDoneUp.SetActive(false);
		}
	}

	/// <summary>
	/// 生成新休息室
	/// </summary>
	public void CreateNewRestRoom()
	{
		// Key and idk are both Count + 1, so with rooms 1 and 2 present the new room is 3.
		gymRoomDict.Add(gymRoomDict.Count + 1, new RestUIDomain { idk = gymRoomDict.Count + 1 });
	}

	/// <summary>
	/// go right
	/// </summary>
	private void Btn_Right_Click()
	{
		// Stepping right clamps at Count; with two rooms, pressing right on room 2 stays on 2.
		nowShowNum++;
		if (nowShowNum >= gymRoomDict.Count)
		{
			nowShowNum = gymRoomDict.Count;
		}
		if (nowShowNum == 1)
		{
			usedGymRoomShow = UsedGymRoom1;
		}
		else if (nowShowNum == 2)
		{
			usedGymRoomShow = UsedGymRoom2;
		}
		data1 = null;
		gymRoomDict.TryGetValue(nowShowNum, out data1);
		dataC = ConfigManager.Instance.GetJianZhuConfig("健身房" + nowShowNum);
		UpdateUI(); UpdateArrow(); CheckIsUpgradeOver();
	}

	/// <summary>
	/// go left
	/// </summary>
	private void Btn_Left_Click()
	{
		// Stepping left clamps at room 1.
		nowShowNum--;
		if (nowShowNum <= 1)
		{
			nowShowNum = 1;
		}
		if (nowShowNum == 1)
		{
			usedGymRoomShow = UsedGymRoom1;
		}
		else if (nowShowNum == 2)
		{
			usedGymRoomShow = UsedGymRoom2;
		}
		data1 = null;
		gymRoomDict.TryGetValue(nowShowNum, out data1);
		dataC = ConfigManager.Instance.GetJianZhuConfig("健身房" + nowShowNum);
		UpdateUI(); UpdateArrow(); CheckIsUpgradeOver();
	}

	private void Btn_Line_Click()
	{
		// On a successful charge the line count rises and time drops by the new count, e.g. time
		// 10 with lineNum going 1 to 2 leaves 8.
		if (GlobalData.Instance.MinusMoneyK((int)RuleManager.GetGymUpgradeLine(dataC, data1.lv)))
		{
			EZMessage.Instance.SendMessage("rest-shengjiPDS-" + nowShowNum, "");
			data1.lineNum++;
			data1.time = data1.time - data1.lineNum;
			UpdateUI();
			CheckIsUpgradeOver();
		}
	}

	public void Btn_Buy_Click()
	{
		// At the cap the click returns without charging.
		if (data1.shouHJNum >= dataC.yinShuiJi)
		{
			return;
		}
		// State changes only when MinusMoneyK returns true.
		if (GlobalData.Instance.MinusMoneyK(RuleManager.GetGymBuy(dataC, data1.shouHJNum)))
		{
			data1.shouHJNum++;
			// ==> new Fitness apparatus
			if (nowShowNum == 1)
			{
				// Message names carry the new count, so the third apparatus in gym 1 is requested
				// as FFRoomApparatus3; gyms other than 1 and 2 send nothing.
				EZMessageT.Instance.SendMessage(TypeOfMessage.UnlockFirstFPlus, "firstFPlus1");
				EZMessageT.Instance.SendMessage(TypeOfMessage.CreateNewFFApparatus, "FFRoomApparatus" + data1.shouHJNum);
			}
			else if (nowShowNum == 2)
			{
				EZMessageT.Instance.SendMessage(TypeOfMessage.UnlockSecondFPlus, "secondPlus1");
				EZMessageT.Instance.SendMessage(TypeOfMessage.CreateNewSFApparatus, "SFRoomApparatus" + data1.shouHJNum);
			}
			CheckIsUpgradeOver();
			UpdateUI();
			EffectsManager.Instance.ShowUIStarEffect(btnBuy.GetComponent<RectTransform>(), true);
			EffectsManager.Instance.ShowUICircleEffect(imgNumEF.GetComponent<RectTransform>());

			EZNetworkUtil.Instance.PostGame();
		}
	}

	public void Btn_Rest_Click()
	{
		if (data1.lv >= dataC.maxLV)
		{
			return;
		}
		if (GlobalData.Instance.MinusMoneyK(RuleManager.GetGymUpgradeCost(dataC, data1.lv)))
		{
			// The effect is shown once and hidden five seconds later by name, and the Invoke
			// string must match HideSliderEF; a second upgrade inside the window does not extend
			// it.
			if (!sliderEF.activeSelf)
			{
				sliderEF.SetActive(true);
				Invoke("HideSliderEF", 5f);
			}
			data1.lv++;
			// Each level cuts 5 percent off the config base, e.g. value2 10 at level 2 gives 10 ×
			// 0.9025 = 9.025, shown as 9.0; this replaces any reduction made by Btn_Line_Click.
			data1.time = dataC.value2 * Mathf.Pow(0.95f, data1.lv);
			UpdateUI();
			CheckIsUpgradeOver();
			EffectsManager.Instance.ShowUIStarEffect(btnRest.GetComponent<RectTransform>(), true);
			EffectsManager.Instance.ShowUICircleEffect(imgTimeEF.GetComponent<RectTransform>());
			// reset Apparatus time
			EZMessageT.Instance.SendMessage(TypeOfMessage.UpdateProgressTime + "20" + nowShowNum, "");
		}
	}

	private void HideSliderEF()
	{
		sliderEF.SetActive(false);
	}
	/// <summary>
	/// UI update
	/// </summary>
	protected void UpdateUI()
	{
		if (data1 == null)
		{
			return;
		}
		// Negative time is clamped to 0 and written back into the saved data.
		if (data1.time <= 0)
		{
			data1.time = 0;
		}
		txtLeftLV.text = data1.lv + "";

		txtRightLV.text = "" + dataC.maxLV;
		// Level 1 shows an empty bar; otherwise the fill is lv / maxLV, e.g. level 5 of 20 gives
		// 0.25.
		if (data1.lv == 1)
		{
			slider.value = 0;
		}
		else
		{
			slider.value = data1.lv * 1.0f / dataC.maxLV;
		}
		txtSellNum.text = data1.shouHJNum + "/" + dataC.yinShuiJi;
		txtLineNum.text = "" + usedGymRoomShow;
		txtTime.text = data1.time.ToString("0.0") + EZLocalization.Instance.GetRightLanguage(LocalEnum.second);
		txtBtnRest.text = EZNumber.serializeNumber(RuleManager.GetGymUpgradeCost(dataC, data1.lv));
		txtBtnBuy.text = EZNumber.serializeNumber(RuleManager.GetGymBuy(dataC, data1.shouHJNum));
	}

	private void UpdateArrow()
	{
		// maxID is the highest idk among all rooms and decides when the right arrow hides.
		int maxID = 0;
		foreach (RestUIDomain item in gymRoomDict.Values)
		{
			if (item.idk > maxID)
			{
				maxID = item.idk;
			}
		}
		// With fewer than two rooms, both arrows are hidden.
		if (gymRoomDict.Count < 2)
		{
			btnLeftArrow.gameObject.SetActive(false);
			btnRightArrow.gameObject.SetActive(false);
			return;
		}
		if (nowShowNum == 1)
		{
			btnLeftArrow.gameObject.SetActive(false);
			btnRightArrow.gameObject.SetActive(true);
			return;
		}
		else if (nowShowNum > 1 && nowShowNum < maxID)
		{
			btnLeftArrow.gameObject.SetActive(true);
			btnRightArrow.gameObject.SetActive(true);
			return;
		}
		else if (nowShowNum == maxID)
		{
			btnLeftArrow.gameObject.SetActive(true);
			btnRightArrow.gameObject.SetActive(false);
		}
	}
}
