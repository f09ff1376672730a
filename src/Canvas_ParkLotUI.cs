/*
 * Drives the parking-lot panel, which offers three independent upgrades: parking capacity, car
 * inflow and worker inflow. Start hooks up the buttons, loads or creates the saved ParkLotUIDomain
 * in GlobalData's save, and reads the building config plus one max level per upgrade. Each frame,
 * Update syncs the used-space count from GlobalData, recolours buttons by affordability and shows
 * done markers at max level. Each successful purchase raises one level, redraws the panel,
 * broadcasts a message so scene listeners can adjust, plays effects and posts the game state
 * through EZNetworkUtil.
 */
using DG.Tweening;
using MelroNia;
using System.Numerics;
using TabToySpace;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Canvas_ParkLotUI : MonoBehaviour
{
	public static Canvas_ParkLotUI InstanceK;

	public TextMeshProUGUI txtTCWAll;
	public TextMeshProUGUI txtused;
	public TextMeshProUGUI txtEnterTime;
	public TextMeshProUGUI txtWorkerTime;
	public TextMeshProUGUI txtLVLeft;
	public TextMeshProUGUI txtLVRight;
	public TextMeshProUGUI txtUpgradeTCC;
	public TextMeshProUGUI txtUpgradeEnterCar;
	public TextMeshProUGUI txtUpgradeEnteWorker;

	public Button btnUpgradeTCC;
	public Button btnUpgradeEnterCar;
	public Button btnUpgradeEnterWoker;

	public GameObject objBtnTccDone;
	public GameObject objBtnEnterCarDone;
	public GameObject objBtnEnterWokerDone;

	public Slider slider3;

	public RectTransform imgTCWEF;
	public RectTransform imgEnterCarEF;
	public RectTransform imgEnterWokerEF;
	public GameObject sliderEF;

	/// <summary>
	/// Separate counter changed only by SetUsedTCW, independent of UsedCarNum.
	/// </summary>
	private int used = 0;
	private ParkLotUIDomain data1;
	private JianZhuData dataC;
	/// <summary>
	/// Last used-space count copied from GlobalData; UpdateUI clamps it to the current capacity.
	/// </summary>
	private int usedCarNum = 0;
	public int UsedCarNum
	{
		get { return usedCarNum; }
		set { usedCarNum = value; }
	}
	/// <summary>
	/// Max levels are read in Start; if a config entry is missing they stay 0, so that upgrade
	/// counts as finished for any non-negative level.
	/// </summary>
	private int enterCarMaxLV = 0;
	private int enterWorkerMaxLV;
	private int tccMaxLV;
	private void Awake()
	{
		InstanceK = this;
		sliderEF.SetActive(false);
	}
	// Use this for initialization
	void Start()
	{
		btnUpgradeTCC.onClick.AddListener(this.Btn_TCW_Click);
		btnUpgradeEnterCar.onClick.AddListener(this.Btn_EnterCar_Click);
		btnUpgradeEnterWoker.onClick.AddListener(this.Btn_EnterWoker_Click);
		// Reuses the saved parking state; a freshly made one is stored back into the save so later
		// level changes persist.
		data1 = GlobalData.Instance.saveDomain.parkLot;
		if (data1 == null)
		{
			data1 = new ParkLotUIDomain();
			GlobalData.Instance.saveDomain.parkLot = data1;
		}
		// Building config shared by all three cost formulas.
		dataC = ConfigManager.Instance.GetJianZhuConfig("停车场");
		ConfigMaxLvData tccMaxLvData = null;
		ConfigMaxLvData enterCarMaxLvData = null;
		ConfigMaxLvData enterWorkerMaxLvData = null;
		ConfigManager.Instance.config.ConfigMaxLvDataBynameK.TryGetValue("停车场", out tccMaxLvData);
		if (tccMaxLvData != null)
		{
			tccMaxLV = tccMaxLvData.MaxLv;
		}
		ConfigManager.Instance.config.ConfigMaxLvDataBynameK.TryGetValue("停车场车流量", out enterCarMaxLvData);
		if (enterCarMaxLvData != null)
		{
			enterCarMaxLV = enterCarMaxLvData.MaxLv;
		}
		ConfigManager.Instance.config.ConfigMaxLvDataBynameK.TryGetValue("停车场人流量", out enterWorkerMaxLvData);
		if (enterWorkerMaxLvData != null)
		{
			enterWorkerMaxLV = enterWorkerMaxLvData.MaxLv;
		}
		UpdateUI();
	}



	public void Btn_EnterWoker_Click()
	{
		// At max level the click does nothing and charges nothing.
		if (data1.lvEnterWoker >= enterWorkerMaxLV)
		{
			return;
		}
		if (GlobalData.Instance.MinusMoneyK(RuleManager.GetTCCUpgradeEnterWokerCost(dataC, data1.lvEnterWoker)))
		{
			data1.lvEnterWoker++;
			UpdateUI();
			// Broadcast only after the level rises, so listeners read the new level.
			EZMessageT.Instance.SendMessage(TypeOfMessage.PassengerSpawnTime, "");
			EffectsManager.Instance.ShowUIStarEffect(btnUpgradeEnterWoker.GetComponent<RectTransform>(), true);
			EffectsManager.Instance.ShowUICircleEffect(imgEnterWokerEF.GetComponent<RectTransform>());

			EZNetworkUtil.Instance.PostGame();
		}
	}

	/// <summary>
	/// UI update
	/// </summary>
	void Update()
	{
		// Redraws only when GlobalData's used-car count differs from the cached one.
		if (UsedCarNum != GlobalData.Instance.UsedCarNum)
		{
			UsedCarNum = GlobalData.Instance.UsedCarNum;
			UpdateUI();
		}

		// CheckMoneyEnough runs first so that CheckIsUpgradeOver can keep a maxed upgrade disabled
		// even when it is affordable.
		CheckMoneyEnough();
		CheckIsUpgradeOver();
	}

	/// <summary>
	/// 检查钱是否足够
	/// </summary>
	private void CheckMoneyEnough()
	{
		// Each next-level cost is compared with current money; affordable buttons are enabled and
		// red, the rest disabled and grey.
		BigInteger costPark = RuleManager.GetTCCUpgradeTccCost(dataC, data1.lvPark);
		BigInteger costEnter = RuleManager.GetTCCUpgradeEnterCost(dataC, data1.lvEnter);
		BigInteger costWorker = RuleManager.GetTCCUpgradeEnterWokerCost(dataC, data1.lvEnterWoker);
		if (GlobalData.Instance.GetMoneyInt() >= costPark)
		{
			btnUpgradeTCC.enabled = true;
			btnUpgradeTCC.GetComponent<Image>().color = UIManagerK.Instance.red;
		}
		else
		{
			btnUpgradeTCC.enabled = false;
			btnUpgradeTCC.GetComponent<Image>().color = UIManagerK.Instance.gray;
		}
		if (GlobalData.Instance.GetMoneyInt() >= costEnter)
		{
			btnUpgradeEnterCar.enabled = true;
			btnUpgradeEnterCar.GetComponent<Image>().color = UIManagerK.Instance.red;
		}
		else
		{
			btnUpgradeEnterCar.enabled = false;
			btnUpgradeEnterCar.GetComponent<Image>().color = UIManagerK.Instance.gray;
		}
		if (GlobalData.Instance.GetMoneyInt() >= costWorker)
		{
			btnUpgradeEnterWoker.enabled = true;
			btnUpgradeEnterWoker.GetComponent<Image>().color = UIManagerK.Instance.red;
		}
		else
		{
			btnUpgradeEnterWoker.enabled = false;
			btnUpgradeEnterWoker.GetComponent<Image>().color = UIManagerK.Instance.gray;
		}
	}

	private void CheckIsUpgradeOver()
	{
		// Each upgrade at or past its max shows its done marker and disables its button; below
		// max, the marker hides.
		if (data1.lvEnter >= enterCarMaxLV)
		{
			objBtnEnterCarDone.SetActive(true);
			EZNetworkUtil.Instance.PostGame();
			btnUpgradeEnterCar.enabled = false;
		}
		else
		{
			objBtnEnterCarDone.SetActive(false);
		}
		if (data1.lvPark >= tccMaxLV)
		{
			objBtnTccDone.SetActive(true);
			EZNetworkUtil.Instance.PostGame();
			btnUpgradeTCC.enabled = false;
		}
		else
		{
			objBtnTccDone.SetActive(false);
		}
		if (data1.lvEnterWoker >= enterWorkerMaxLV)
		{
			objBtnEnterWokerDone.SetActive(true);
			EZNetworkUtil.Instance.PostGame();
			btnUpgradeEnterWoker.enabled = false;
		}
		else
		{
			objBtnEnterWokerDone.SetActive(false);
		}
	}

	/// <summary>
	/// 增强车流量
	/// </summary>
	public void Btn_EnterCar_Click()
	{
		if (data1.lvEnter >= enterCarMaxLV)
		{
			return;
		}
		if (GlobalData.Instance.MinusMoneyK(RuleManager.GetTCCUpgradeEnterCost(dataC, data1.lvEnter)))
		{
			data1.lvEnter++;
			UpdateUI();
			// Car spawn listeners are notified after the level change.
			EZMessageT.Instance.SendMessage(TypeOfMessage.CarSpawnTime, "");
			EffectsManager.Instance.ShowUIStarEffect(btnUpgradeEnterCar.GetComponent<RectTransform>(), true);
			EffectsManager.Instance.ShowUICircleEffect(imgEnterCarEF.GetComponent<RectTransform>());

			EZNetworkUtil.Instance.PostGame();
		}
	}

	/// <summary>
	/// 增加停车位
	/// </summary>
	public void Btn_TCW_Click()
	{
		if (data1.lvPark >= tccMaxLV)
		{
			return;
		}
		// Both branches charge and upgrade the same way; only while the guide is unfinished does
		// the slider effect flash for five seconds.
		if (!GlobalData.Instance.saveDomain.guidDomain.isOverGuid)
		{
			if (GlobalData.Instance.MinusMoneyK(RuleManager.GetTCCUpgradeTccCost(dataC, data1.lvPark)))
			{
				#region
				if (!sliderEF.activeSelf)
				{
					sliderEF.SetActive(true);
					Invoke("HideSliderEF", 5f);
				}
				data1.lvPark++;
				UpdateUI();
				//停车场
				if (data1.lvPark <= 5)
				{
					// Through level 5 each level opens more map: reaching 5 sends
					// CreateNewParkOpen with ParkOpen2, lower levels send CreateNewParkArea with
					// Parking2, and above 5 only the target refresh below is sent.
					if (data1.lvPark == 5)
					{
						// 新建新地图
						EZMessageT.Instance.SendMessage(TypeOfMessage.CreateNewParkOpen, "ParkOpen2");
					}
					else
					{
						EZMessageT.Instance.SendMessage(TypeOfMessage.CreateNewParkArea, "Parking2");
					}
				}
				// Sent on every capacity upgrade, including levels above 5.
				EZMessageT.Instance.SendMessage(TypeOfMessage.UpdateCarParkTargets, "");
				EffectsManager.Instance.ShowUIStarEffect(btnUpgradeTCC.GetComponent<RectTransform>(), true);
				EffectsManager.Instance.ShowUICircleEffect(imgTCWEF.GetComponent<RectTransform>());

				EZNetworkUtil.Instance.PostGame();
				#endregion
			}
		}
		else
		{
			if (GlobalData.Instance.MinusMoneyK(RuleManager.GetTCCUpgradeTccCost(dataC, data1.lvPark)))
			{
				#region

				data1.lvPark++;
				UpdateUI();
				//停车场
				if (data1.lvPark <= 5)
				{
					if (data1.lvPark == 5)
					{
						// 新建新地图
						EZMessageT.Instance.SendMessage(TypeOfMessage.CreateNewParkOpen, "ParkOpen2");
					}
					else
					{
						EZMessageT.Instance.SendMessage(TypeOfMessage.CreateNewParkArea, "Parking2");
					}
				}
				EZMessageT.Instance.SendMessage(TypeOfMessage.UpdateCarParkTargets, "");
				EffectsManager.Instance.ShowUIStarEffect(btnUpgradeTCC.GetComponent<RectTransform>(), true);
				EffectsManager.Instance.ShowUICircleEffect(imgTCWEF.GetComponent<RectTransform>());

				EZNetworkUtil.Instance.PostGame();
				#endregion
			}
		}
	}


	private void HideSliderEF()
	{
		sliderEF.SetActive(false);
	}
	/// <summary>
	/// 更新UI
	/// </summary>
	private void UpdateUI()
	{
		// Without config no cost can be computed, so nothing is drawn.
		if (dataC == null)
		{
			return;
		}
		txtLVLeft.text = data1.lvPark + "";
		txtLVRight.text = "" + tccMaxLV; ;
		// The bar is empty at level 1, otherwise lvPark / tccMaxLV, e.g. level 3 of 10 gives 0.3.
		if (data1.lvPark == 1)
		{
			slider3.value = 0;
		}
		else
		{
			slider3.value = data1.lvPark * 1.0f / tccMaxLV;
		}

		// The used count is clamped to the capacity for the current level, e.g. 8 used with
		// capacity 6 shows 6, and the clamped value stays in UsedCarNum.
		UsedCarNum = Mathf.Clamp(UsedCarNum, 0, RuleManager.GetTCCTCW(data1.lvPark));
		txtTCWAll.text = RuleManager.GetTCCTCW(data1.lvPark) + "";
		txtused.text = UsedCarNum + "";
		// Inflow rates come from level-based rule values and are shown per minute.
		txtEnterTime.text = (RuleManager.GetTCCEnterTime(data1.lvEnter)) + "/" + EZLocalization.Instance.GetRightLanguage(LocalEnum.Parkmin);
		txtWorkerTime.text = (RuleManager.GetTCCWorkerTime(data1.lvEnterWoker) + "/" + EZLocalization.Instance.GetRightLanguage(LocalEnum.Parkmin));
		txtUpgradeTCC.text = EZNumber.serializeNumber(RuleManager.GetTCCUpgradeTccCost(dataC, data1.lvPark));
		txtUpgradeEnterCar.text = EZNumber.serializeNumber(RuleManager.GetTCCUpgradeEnterCost(dataC, data1.lvEnter));
		txtUpgradeEnteWorker.text = EZNumber.serializeNumber(RuleManager.GetTCCUpgradeEnterWokerCost(dataC, data1.lvEnterWoker));
	}
	/// <summary>
	/// 设置已经停车
	/// </summary>
	/// <param name="num"></param>
	public void SetUsedTCW(int num = 1)
	{
		// Adds num to the separate counter and shows it; the next UpdateUI replaces this text with
		// UsedCarNum.
		used += num;
		txtused.text = used + "";
	}

}
