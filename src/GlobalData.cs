/*
 * Acts as the scene-wide hub for one scene's save record and the numbers derived from it. Awake
 * publishes the component as GlobalData.Instance. SetCanGuid must run before almost any other
 * member, because it loads saveDomain (this scene's record) and saveMultiDomain (all scenes) from
 * RecordManager. InitScene then replays saved progress as EZMessageT messages that rebuild scene
 * objects, and applies the offline time to timed recruit buffs and to the ad-double timer. Update
 * posts game state to the network, retries the start post and runs the ad timers, while the
 * remaining methods read or change money, diamonds and the formulas for timing and income.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Runtime.CompilerServices;
using Core.Utilities;
using MelroNia;
using TabToySpace;
using UnityEngine;

/// <summary>
/// Unity runs Awake and Update for components with lower execution-order values first, so this
/// component runs after those at the default order of 0.
/// </summary>
[DefaultExecutionOrder(5)]
public class GlobalData : MonoBehaviour
{
	/// <summary>
	/// AddMoneyK, AddDiamond and both MinusMoneyK overloads raise this after a change, as does
	/// MinusDiamondK. SetMoney and SetDiamond change the values without raising it.
	/// </summary>
	public event GlobalData.CurrencyChangeFunc CurrencyChangeEvent;

	/// <summary>
	/// GetCarParkValue reads this count and clamps it to the parking capacity for the current
	/// level.
	/// </summary>
	public int UsedCarNum
	{
		get
		{
			return this.usedCarNum;
		}
		set
		{
			this.usedCarNum = value;
		}
	}

	/// <summary>
	/// GetActiveMachineValue divides this by the total liuShuiNum across all upgrade entries.
	/// </summary>
	public int UsedMachineOccupiedNum
	{
		get
		{
			return this.usedMachineOccupiedNum;
		}
		set
		{
			this.usedMachineOccupiedNum = value;
		}
	}

	/// <summary>
	/// This class reads UsedRestRoom1 to 3 and the two gym counters only in GetEntertamentUsed.
	/// Other code sets and reads the rest of these counters.
	/// </summary>
	public int UsedGYSBox { get; set; }

	public int UsedGymRoom1 { get; set; }

	public int UsedGymRoom2 { get; set; }

	public int UsedRestRoom1 { get; set; }

	public int UsedRestRoom2 { get; set; }

	public int UsedRestRoom3 { get; set; }

	public int UsedRestRoom4 { get; set; }

	public int UsedMachine1_1 { get; set; }

	public int UsedMachine1_2 { get; set; }

	public int UsedMachine1_3 { get; set; }

	public int UsedMachine1_4 { get; set; }

	public int UsedMachine2_1 { get; set; }

	public int UsedMachine2_2 { get; set; }

	public int UsedMachine2_3 { get; set; }

	public int UsedMachine2_4 { get; set; }

	public int UsedMachine3_1 { get; set; }

	public int UsedMachine3_2 { get; set; }

	public int UsedMachine3_3 { get; set; }

	public int UsedMachine3_4 { get; set; }

	public int UsedMachine4_1 { get; set; }

	public int UsedMachine4_2 { get; set; }

	public int UsedMachine4_3 { get; set; }

	public int UsedMachine4_4 { get; set; }

	public int UsedMachine5_1 { get; set; }

	public int UsedMachine5_2 { get; set; }

	public int UsedMachine5_3 { get; set; }

	public int UsedMachine5_4 { get; set; }

	public int UsedMachine6_1 { get; set; }

	public int UsedMachine6_2 { get; set; }

	public int UsedMachine6_3 { get; set; }

	public int UsedMachine6_4 { get; set; }

	public int UsedMachine7_1 { get; set; }

	public int UsedMachine7_2 { get; set; }

	public int UsedMachine7_3 { get; set; }

	public int UsedMachine7_4 { get; set; }

	public int UsedMachine8_1 { get; set; }

	public int UsedMachine8_2 { get; set; }

	public int UsedMachine8_3 { get; set; }

	public int UsedMachine8_4 { get; set; }

	public int UsedMachine9_1 { get; set; }

	public int UsedMachine9_2 { get; set; }

	public int UsedMachine9_3 { get; set; }

	public int UsedMachine9_4 { get; set; }

	public int UsedEntrance1 { get; set; }

	public int UsedEntrance2 { get; set; }

	public int UsedEntrance3 { get; set; }

	public int UsedEntrance4 { get; set; }

	public int UsedEntrance5 { get; set; }

	/// <summary>
	/// Awake sets only flags, Instance and timers. saveDomain stays unloaded until SetCanGuid runs.
	/// </summary>
	private void Awake()
	{
		this.canSave = true;
		this.canLocalization = true;
		GlobalData.Instance = this;
		this.usedCarNum = 0;
		this.timerAD = 0f;
		this.send_timer = 0f;
		this.heliADTtimer = 0f;
		// Starting the left-ad timer at -10 means the first left ad needs showLeftADInterval plus
		// 10 seconds of counting.
		this.diaADTtimer = -10f;
	}

	/// <summary>
	/// Runs once per frame: the network heartbeat, then start retries, then the ad-double countdown
	/// and the ad pop-up timers.
	/// </summary>
	private void Update()
	{
		this.send_timer += Time.deltaTime;
		// On the first frame isFirstSend forces an immediate post, passing true for both flags.
		// After that a post goes out whenever 20 accumulated seconds have passed.
		if (this.send_timer > 20f || this.isFirstSend)
		{
			this.send_timer = 0f;
			EZNetworkUtil.Instance.PostGame(true, this.isFirstSend, this.isFirstSend);
			this.isFirstSend = false;
		}
		// Retries PostStart at most once per frame, and only while no start is in progress or has
		// succeeded. postStartNum is never reset, so there are at most 5 attempts in the object's
		// lifetime.
		if (!EZNetworkUtil.Instance.isStarting && !EZNetworkUtil.Instance.isStartSuccess && this.postStartNum < 5)
		{
			this.postStartNum++;
			EZNetworkUtil.Instance.PostStart();
		}
		this.CoundDownADTime();
		this.CoundDownShowADTime();
	}

	/// <summary>
	/// Needs a loaded saveDomain and does nothing until the guide is finished. Each timer grows
	/// only while its canShow flag is true. When a timer passes its interval and a reward ad is
	/// loaded, the code clears the flag so the timer stops until another caller sets it again. If
	/// no ad is loaded, the timer keeps growing and fires on the first frame an ad becomes
	/// available.
	/// </summary>
	private void CoundDownShowADTime()
	{
		if (!this.saveDomain.guidDomain.isOverGuid)
		{
			return;
		}
		if (this.canShowHeliAD)
		{
			this.heliADTtimer += Time.deltaTime;
		}
		if (this.heliADTtimer > ConfigManager.showHelicopterADInterval && AdManager.instance.isRewardLoaded)
		{
			this.canShowHeliAD = false;
			this.heliADTtimer = 0f;
			EZSingletonMono<EZMessageT>.Instance.SendMessage(TypeOfMessage.ShowHelicopterAD, "");
		}
		if (this.canShowDiaLeftAD)
		{
			this.diaADTtimer += Time.deltaTime;
		}
		if (this.diaADTtimer > ConfigManager.showLeftADInterval && AdManager.instance.isRewardLoaded)
		{
			this.canShowDiaLeftAD = false;
			// Resetting to -10 rather than 0 means every later left-ad cycle also waits 10 extra
			// seconds. For example, with an interval of 60 it fires after 70 counted seconds.
			this.diaADTtimer = -10f;
			this.ShowADByDia();
		}
	}

	/// <summary>
	/// allHaveTimeAD holds the remaining seconds of the ad-double bonus. Once at least one second
	/// has accumulated, it drops by one. The code resets timerAD to 0 instead of subtracting 1, so
	/// the fraction beyond one second is discarded on each tick.
	/// </summary>
	private void CoundDownADTime()
	{
		if (GlobalData.Instance.saveDomain.allHaveTimeAD <= 0)
		{
			return;
		}
		this.timerAD += Time.deltaTime;
		if (this.timerAD >= 1f)
		{
			this.timerAD = 0f;
			GlobalData.Instance.saveDomain.allHaveTimeAD--;
			// Clamps the counter at 0 and ends doubling, so GetGongXuSaleMoney falls back to an
			// adFactor of 1.
			if (GlobalData.Instance.saveDomain.allHaveTimeAD <= 0)
			{
				GlobalData.Instance.saveDomain.allHaveTimeAD = 0;
				GlobalData.Instance.canADdouble = false;
			}
		}
	}

	/// <summary>
	/// Returns -1 when the save or park record is not loaded yet, so callers can tell that apart
	/// from a real level.
	/// </summary>
	public int GetParklotLV()
	{
		if (this.saveDomain == null || this.saveDomain.parkLot == null)
		{
			return -1;
		}
		return this.saveDomain.parkLot.lvPark;
	}

	public int GetParklotLVenter()
	{
		if (this.saveDomain == null || this.saveDomain.parkLot == null)
		{
			return -1;
		}
		return this.saveDomain.parkLot.lvEnter;
	}

	/// <summary>
	/// Counts entrances whose buy button is hidden, meaning they are already bought. Returns -1 if
	/// the list is missing and 0 if it is empty.
	/// </summary>
	public int GetRuKouNum()
	{
		if (this.saveDomain == null || this.saveDomain.rukouList == null)
		{
			return -1;
		}
		int boughtCount = 0;
		for (int i = 0; i < GlobalData.Instance.saveDomain.rukouList.Count; i++)
		{
			if (!GlobalData.Instance.saveDomain.rukouList[i].isSHowBtnBuy)
			{
				boughtCount++;
			}
		}
		return boughtCount;
	}

	/// <summary>
	/// Parses the stored money string through EZNumber, whereas GetMoney uses BigInteger.Parse
	/// directly.
	/// </summary>
	internal BigInteger GetMoneyInt()
	{
		return EZNumber.DeserializeNumber(GlobalData.Instance.saveDomain.currency.money);
	}

	/// <summary>
	/// TryGetValue leaves restUIDomain null on a missing key. A missing dictionary and a missing
	/// room therefore both return -1.
	/// </summary>
	public int GetRestShjNum(int idk)
	{
		if (this.saveDomain == null || this.saveDomain.restRoomDict == null)
		{
			return -1;
		}
		RestUIDomain restUIDomain;
		this.saveDomain.restRoomDict.TryGetValue(idk, out restUIDomain);
		if (restUIDomain == null)
		{
			return -1;
		}
		return restUIDomain.shouHJNum;
	}

	public int GetRestLineNum(int idk)
	{
		if (this.saveDomain == null || this.saveDomain.restRoomDict == null)
		{
			return -1;
		}
		RestUIDomain restUIDomain;
		this.saveDomain.restRoomDict.TryGetValue(idk, out restUIDomain);
		if (restUIDomain == null)
		{
			return -1;
		}
		return restUIDomain.lineNum;
	}

	/// <summary>
	/// The gym dictionary stores RestUIDomain entries, so the gym getters mirror the rest-room
	/// getters field for field.
	/// </summary>
	public int GetGymShjNum(int idk)
	{
		if (this.saveDomain == null || this.saveDomain.gymRoomDict == null)
		{
			return -1;
		}
		RestUIDomain restUIDomain;
		this.saveDomain.gymRoomDict.TryGetValue(idk, out restUIDomain);
		if (restUIDomain == null)
		{
			return -1;
		}
		return restUIDomain.shouHJNum;
	}

	public int GetGymLineNum(int idk)
	{
		if (this.saveDomain == null || this.saveDomain.gymRoomDict == null)
		{
			return -1;
		}
		RestUIDomain restUIDomain;
		this.saveDomain.gymRoomDict.TryGetValue(idk, out restUIDomain);
		if (restUIDomain == null)
		{
			return -1;
		}
		return restUIDomain.lineNum;
	}

	/// <summary>
	/// Always reads key 1 of gysRoomDict. It returns -1 when the dictionary or that entry is
	/// missing.
	/// </summary>
	public int GetGYSLV()
	{
		if (this.saveDomain == null || this.saveDomain.gysRoomDict == null)
		{
			return -1;
		}
		GYSUIDomain gysuidomain;
		this.saveDomain.gysRoomDict.TryGetValue(1, out gysuidomain);
		if (gysuidomain == null)
		{
			return -1;
		}
		return gysuidomain.lv;
	}

	/// <summary>
	/// Requires SetCanGuid to have loaded saveDomain first. The rebuild steps run first, and
	/// CoundDownRecoverByRecord runs last so that offline time is applied after the scene objects
	/// exist.
	/// </summary>
	public void InitScene()
	{
		this.RecoverMachineByRecord();
		this.RecoverRuKouByRecord();
		this.RecoverGYSByRecord();
		this.RecoverRestRoomByRecord();
		this.RecoverTccByRecord();
		this.RecoverGymRoomByRecord();
		this.CoundDownRecoverByRecord();
	}

	/// <summary>
	/// Subtracts the offline seconds (OfflineIntervalCD truncated to int) from each time-based
	/// recruit buff. For example, a timeCD of 300 with 120 offline seconds leaves 180, which is
	/// shown on a flow icon; with 400 offline seconds it reaches -100 and the buff is queued for
	/// removal.
	/// </summary>
	private void CoundDownRecoverByRecord()
	{
		// Expired keys are collected first and removed after the loop, because removing from a
		// Dictionary while enumerating its Values throws InvalidOperationException.
		this.needDeleteList = new List<RecruitItemTypeEnum>();
		if (this.saveDomain.recruitDict != null)
		{
			foreach (RecruitDomain recruitDomain in this.saveDomain.recruitDict.Values)
			{
				if (recruitDomain.effectType == RecruitEffectTypeEnum.Time)
				{
					recruitDomain.timeCD -= (int)GlobalData.Instance.OfflineIntervalCD;
					if (recruitDomain.timeCD <= 0)
					{
						this.needDeleteList.Add(recruitDomain.itemType);
					}
					else
					{
						ItemFlowIconUI availableIcon = Canvas_FlowIcon.InstanceK.GetAvailableIcon(recruitDomain.itemType);
						if (!availableIcon.gameObject.activeSelf)
						{
							availableIcon.gameObject.SetActive(true);
						}
						availableIcon.UpdateUI(recruitDomain.timeCD, recruitDomain.pic.GetRightPicRecruit(), recruitDomain.itemType);
					}
				}
			}
		}
		foreach (RecruitItemTypeEnum recruitItemTypeEnum in this.needDeleteList)
		{
			if (this.saveDomain.recruitDict.ContainsKey(recruitItemTypeEnum))
			{
				this.saveDomain.recruitDict.Remove(recruitItemTypeEnum);
				string typeOfMessageK = TypeOfMessage.UpdateNPCSpeed.ToString();
				// When an InstanceEnter buff expires, the code sends DoseProgressImmediately
				// suffixed with each entrance id from 301 to 305, the same ids GetProgressTime and
				// DoesProgressImmediately use for entrances. InstanceJiaGong sends a single suffix
				// of "11".
				if (recruitItemTypeEnum == RecruitItemTypeEnum.InstanceEnter)
				{
					typeOfMessageK = TypeOfMessage.DoseProgressImmediately + "301";
					EZSingletonMono<EZMessageT>.Instance.SendMessage(typeOfMessageK, "");
					typeOfMessageK = TypeOfMessage.DoseProgressImmediately + "302";
					EZSingletonMono<EZMessageT>.Instance.SendMessage(typeOfMessageK, "");
					typeOfMessageK = TypeOfMessage.DoseProgressImmediately + "303";
					EZSingletonMono<EZMessageT>.Instance.SendMessage(typeOfMessageK, "");
					typeOfMessageK = TypeOfMessage.DoseProgressImmediately + "304";
					EZSingletonMono<EZMessageT>.Instance.SendMessage(typeOfMessageK, "");
					typeOfMessageK = TypeOfMessage.DoseProgressImmediately + "305";
					EZSingletonMono<EZMessageT>.Instance.SendMessage(typeOfMessageK, "");
				}
				else if (recruitItemTypeEnum == RecruitItemTypeEnum.InstanceJiaGong)
				{
					typeOfMessageK = TypeOfMessage.DoseProgressImmediately + "11";
					EZSingletonMono<EZMessageT>.Instance.SendMessage(typeOfMessageK, "");
				}
			}
		}
		// The ad-double seconds also lose the offline time. For example, 600 seconds remaining
		// with 200 offline leaves 400 and sets canADdouble to true; any result of 0 or less is
		// clamped to 0 and turns doubling off.
		GlobalData.Instance.saveDomain.allHaveTimeAD -= (int)GlobalData.Instance.OfflineIntervalCD;
		if (GlobalData.Instance.saveDomain.allHaveTimeAD > 0)
		{
			GlobalData.Instance.canADdouble = true;
			return;
		}
		GlobalData.Instance.saveDomain.allHaveTimeAD = 0;
		GlobalData.Instance.canADdouble = false;
	}

	/// <summary>
	/// For gym rooms with idk 1 or 2, sends one unlock message and one create message per purchased
	/// slot, numbering apparatus names from 1 to shouHJNum. Any other idk is ignored, and a
	/// shouHJNum of 0 sends nothing.
	/// </summary>
	private void RecoverGymRoomByRecord()
	{
		if (this.saveDomain.gymRoomDict == null)
		{
			return;
		}
		foreach (RestUIDomain restUIDomain in this.saveDomain.gymRoomDict.Values)
		{
			if (restUIDomain.idk == 1)
			{
				for (int i = 1; i <= restUIDomain.shouHJNum; i++)
				{
					EZSingletonMono<EZMessageT>.Instance.SendMessage(TypeOfMessage.UnlockFirstFPlus, "firstFPlus1");
					EZSingletonMono<EZMessageT>.Instance.SendMessage(TypeOfMessage.CreateNewFFApparatus, "FFRoomApparatus" + i);
				}
			}
			else if (restUIDomain.idk == 2)
			{
				for (int j = 1; j <= restUIDomain.shouHJNum; j++)
				{
					EZSingletonMono<EZMessageT>.Instance.SendMessage(TypeOfMessage.UnlockSecondFPlus, "secondPlus1");
					EZSingletonMono<EZMessageT>.Instance.SendMessage(TypeOfMessage.CreateNewSFApparatus, "SFRoomApparatus" + j);
				}
			}
		}
	}

	/// <summary>
	/// Park levels 2 to 4 each send a Parking2 area message, level 5 sends ParkOpen2, and levels
	/// above 5 stop the loop. For example, lvPark 6 sends three area messages and one open message,
	/// and lvPark 1 sends none. parkLot must be non-null.
	/// </summary>
	private void RecoverTccByRecord()
	{
		int lvPark = this.saveDomain.parkLot.lvPark;
		for (int i = 2; i <= lvPark; i++)
		{
			if (i > 5)
			{
				break;
			}
			if (i == 5)
			{
				EZSingletonMono<EZMessageT>.Instance.SendMessage(TypeOfMessage.CreateNewParkOpen, "ParkOpen2");
			}
			else
			{
				EZSingletonMono<EZMessageT>.Instance.SendMessage(TypeOfMessage.CreateNewParkArea, "Parking2");
			}
		}
	}

	/// <summary>
	/// Works like the gym rebuild but for rest rooms with idk 1 to 3, each with its own unlock and
	/// create message pair. Box names run from 1 to shouHJNum.
	/// </summary>
	private void RecoverRestRoomByRecord()
	{
		if (this.saveDomain.restRoomDict == null)
		{
			return;
		}
		foreach (RestUIDomain restUIDomain in this.saveDomain.restRoomDict.Values)
		{
			if (restUIDomain.idk == 1)
			{
				for (int i = 1; i <= restUIDomain.shouHJNum; i++)
				{
					EZSingletonMono<EZMessageT>.Instance.SendMessage(TypeOfMessage.UnlockFirstLoungePlus, "firstLoungePlus1");
					EZSingletonMono<EZMessageT>.Instance.SendMessage(TypeOfMessage.CreateNewLoungeFirst, "LFBox" + i);
				}
			}
			else if (restUIDomain.idk == 2)
			{
				for (int j = 1; j <= restUIDomain.shouHJNum; j++)
				{
					EZSingletonMono<EZMessageT>.Instance.SendMessage(TypeOfMessage.UnlockSecondLoungePlus, "secondLoungePlus1");
					EZSingletonMono<EZMessageT>.Instance.SendMessage(TypeOfMessage.CreateNewLoungeSecond, "LSBox" + j);
				}
			}
			else if (restUIDomain.idk == 3)
			{
				for (int k = 1; k <= restUIDomain.shouHJNum; k++)
				{
					EZSingletonMono<EZMessageT>.Instance.SendMessage(TypeOfMessage.UnlockThirdLoungePlus, "thirdLoungePlus1");
					EZSingletonMono<EZMessageT>.Instance.SendMessage(TypeOfMessage.CreateNewLoungeThird, "LTBox" + k);
				}
			}
		}
	}

	/// <summary>
	/// Sends lv - 1 wardrobe messages, so lv 3 sends two. Key 1 must exist, or the indexer throws
	/// KeyNotFoundException.
	/// </summary>
	private void RecoverGYSByRecord()
	{
		if (this.saveDomain.gysRoomDict == null)
		{
			return;
		}
		if (this.saveDomain.gysRoomDict[1].lv == 1)
		{
			return;
		}
		for (int i = 0; i < this.saveDomain.gysRoomDict[1].lv - 1; i++)
		{
			EZSingletonMono<EZMessageT>.Instance.SendMessage(TypeOfMessage.CreateNewWardrobe, "Wardrobe1");
		}
	}

	/// <summary>
	/// The loop starts at index 1, so the first entrance never sends a create message. Each later
	/// bought entrance sends one.
	/// </summary>
	private void RecoverRuKouByRecord()
	{
		if (this.saveDomain.rukouList == null)
		{
			return;
		}
		for (int i = 1; i < this.saveDomain.rukouList.Count; i++)
		{
			if (!this.saveDomain.rukouList[i].isSHowBtnBuy)
			{
				EZSingletonMono<EZMessageT>.Instance.SendMessage(TypeOfMessage.CreateNewEntrance, "Entrance");
			}
		}
	}

	/// <summary>
	/// level counts position in the enumeration of upgradeDict.Values, not the dictionary key.
	/// Every level after the first first sends switchLevel with its number, then sends liuShuiNum -
	/// 1 CreateNew messages. For example, liuShuiNum 3 sends two.
	/// </summary>
	private void RecoverMachineByRecord()
	{
		int level = 1;
		if (this.saveDomain.upgradeDict == null)
		{
			return;
		}
		foreach (ItemUpgradeUIDomain itemUpgradeUIDomain in this.saveDomain.upgradeDict.Values)
		{
			if (level == 1)
			{
				for (int i = 0; i < itemUpgradeUIDomain.liuShuiNum - 1; i++)
				{
					EZSingletonMono<EZMessageT>.Instance.SendMessage(TypeOfMessage.CreateNew, "Machine" + level);
				}
			}
			else
			{
				EZSingletonMono<EZMessageT>.Instance.SendMessage(TypeOfMessage.switchLevel, "" + level);
				for (int j = 0; j < itemUpgradeUIDomain.liuShuiNum - 1; j++)
				{
					EZSingletonMono<EZMessageT>.Instance.SendMessage(TypeOfMessage.CreateNew, "Machine" + level);
				}
			}
			level++;
		}
	}

	/// <summary>
	/// Returns the fraction of parking spaces in use, from 0 to 1. For example, 7 cars with a
	/// capacity of 5 clamps to 5/5 = 1.
	/// </summary>
	public float GetCarParkValue()
	{
		int value = Mathf.Clamp(this.UsedCarNum, 0, RuleManager.GetTCCTCW(this.saveDomain.parkLot.lvPark));
		int tcctcw = RuleManager.GetTCCTCW(this.saveDomain.parkLot.lvPark);
		return (float)value / tcctcw;
	}

	/// <summary>
	/// Returns occupied machines divided by all production lines. The division is in float, so a
	/// total of 0 gives infinity or NaN rather than an exception.
	/// </summary>
	public float GetActiveMachineValue()
	{
		int machineTotal = 0;
		foreach (ItemUpgradeUIDomain itemUpgradeUIDomain in this.saveDomain.upgradeDict.Values)
		{
			machineTotal += itemUpgradeUIDomain.liuShuiNum;
		}
		return (float)this.UsedMachineOccupiedNum / machineTotal;
	}

	/// <summary>
	/// Sums the time field of every bought entrance. An empty list or no bought entrances gives 0.
	/// </summary>
	public int GetRukouXiaoLv()
	{
		int timeTotal = 0;
		foreach (ItemRukouDomain itemRukouDomain in this.saveDomain.rukouList)
		{
			if (!itemRukouDomain.isSHowBtnBuy)
			{
				timeTotal += itemRukouDomain.time;
			}
		}
		return timeTotal;
	}

	public string GetAllValue()
	{
		return EZNumber.serializeNumber(this.GetValueForAllGongXu());
	}

	/// <summary>
	/// Covers processes 1 to 9, which is the same fixed range GetAllBuyedMachinePriceSum walks.
	/// </summary>
	public BigInteger GetValueForAllGongXu()
	{
		return this.GetSaleMoney(9);
	}

	/// <summary>
	/// Builds "used/total". For example, 3 occupied slots and 8 purchased gives "3/8". Both
	/// restRoomDict and gymRoomDict must be non-null.
	/// </summary>
	public string GetEntertamentUsed()
	{
		int used = 0;
		used += this.UsedRestRoom1;
		used += this.UsedRestRoom2;
		used += this.UsedRestRoom3;
		used += this.UsedGymRoom1;
		used += this.UsedGymRoom2;
		int total = 0;
		foreach (RestUIDomain restUIDomain in this.saveDomain.restRoomDict.Values)
		{
			total += restUIDomain.shouHJNum;
		}
		foreach (RestUIDomain gymDomain in this.saveDomain.gymRoomDict.Values)
		{
			total += gymDomain.shouHJNum;
		}
		return used + "/" + total;
	}

	/// <summary>
	/// Must run before any member that reads saveDomain. When canSave is true it picks the guide
	/// spawner or the normal car and person objects and starts or stops the guide. With isDebug it
	/// first marks the guide as finished.
	/// </summary>
	public void SetCanGuid()
	{
		this.saveMultiDomain = RecordManager.Instance.scenesDomain;
		this.saveDomain = RecordManager.Instance.Domain;
		if (this.canSave)
		{
			if (this.isDebug)
			{
				this.saveDomain.guidDomain.isOverGuid = true;
			}
			this.canGuid = !this.saveDomain.guidDomain.isOverGuid;
			if (this.canGuid)
			{
				this.normalCreateCarObj.SetActive(false);
				this.ren.SetActive(false);
				this.guidCarSpawn.SetActive(true);
				EZSingletonMono<GuidManagerK2>.Instance.StartGuid();
				EZSingletonMono<EZMessageT>.Instance.SendMessage(TypeOfMessage.UpdateNPCSpeed, "");
			}
			else
			{
				this.guidCarSpawn.SetActive(false);
				this.normalCreateCarObj.SetActive(true);
				this.ren.SetActive(true);
				EZSingletonMono<GuidManagerK2>.Instance.StopGuid();
			}
		}
		// Clears canADdouble, which CoundDownRecoverByRecord can set again. If this ran after
		// InitScene, it would cancel any doubling restored from offline time.
		this.SetADDoubleShouYi();
	}

	private void SetADDoubleShouYi()
	{
		this.canADdouble = false;
	}

	public void PlayBgm()
	{
		EZAudio.PlayBGM(this.dirPathMusic + this.musicName, 0.8f, -1);
	}

	/// <summary>
	/// Adds the sale value of each process key from 1 to gongxuNum that exists in upgradeDict and
	/// skips missing keys. A gongxuNum of 0 or less returns 0.
	/// </summary>
	public BigInteger GetSaleMoney(int gongxuNum)
	{
		BigInteger saleMoney = 0;
		for (int i = 1; i <= gongxuNum; i++)
		{
			ItemUpgradeUIDomain itemUpgradeUIDomain = null;
			GlobalData.Instance.saveDomain.upgradeDict.TryGetValue(i, out itemUpgradeUIDomain);
			if (itemUpgradeUIDomain != null)
			{
				saleMoney += this.GetGongXuSaleMoney(i);
			}
		}
		return saleMoney;
	}

	/// <summary>
	/// Sums the stored priceSale strings, which GetGongXuSaleMoney overwrites. The result reflects
	/// the unit prices as last written there.
	/// </summary>
	public BigInteger GetAllBuyedMachinePriceSum()
	{
		BigInteger priceSum = 0;
		for (int i = 1; i <= 9; i++)
		{
			ItemUpgradeUIDomain itemUpgradeUIDomain = null;
			GlobalData.Instance.saveDomain.upgradeDict.TryGetValue(i, out itemUpgradeUIDomain);
			if (itemUpgradeUIDomain != null)
			{
				priceSum += EZNumber.DeserializeNumber(itemUpgradeUIDomain.priceSale);
			}
		}
		return priceSum;
	}

	/// <summary>
	/// Recomputes the unit price from config and lvPart and writes it back into the saved
	/// priceSale. It then applies (shop + 1) × (recruit + 1) × ad as fixed-point scaled by 10000.
	/// For example, a price of 1000 with shop 0.5, recruit 0.2 and ad 2 gives 3.6, so 36000 × 1000
	/// / 10000 = 3600. Both the int cast and BigInteger division truncate, which can drop the last
	/// unit.
	/// </summary>
	private BigInteger GetGongXuSaleMoney(int gongXuNumi)
	{
		BigInteger saleMoney = 0;
		ItemUpgradeUIDomain itemUpgradeUIDomain = null;
		GlobalData.Instance.saveDomain.upgradeDict.TryGetValue(gongXuNumi, out itemUpgradeUIDomain);
		UpgradeCanavsConfigData upgradeItemData = EZSingleton<ConfigManager>.Instance.GetUpgradeItemData(itemUpgradeUIDomain.nameDL, itemUpgradeUIDomain.idXL);
		itemUpgradeUIDomain.priceSale = RuleManager.GetUpgradeCanavsDanJian(itemUpgradeUIDomain.lvPart, upgradeItemData).ToString();
		float recruitFactor = 1f;
		float shopFactor = 1f;
		float adFactor = 1f;
		if (this.canADdouble)
		{
			adFactor = 2f;
		}
		if (GlobalData.Instance.saveDomain.recruitDict.ContainsKey(RecruitItemTypeEnum.Sale))
		{
			recruitFactor = GlobalData.Instance.saveDomain.recruitDict[RecruitItemTypeEnum.Sale].effectVal + 1f;
		}
		shopFactor = this.GetShopShouYiItem(gongXuNumi) + 1f;
		if (itemUpgradeUIDomain != null && itemUpgradeUIDomain.priceSale != null && itemUpgradeUIDomain.priceSale != "")
		{
			int factorTimes10000 = (int)(shopFactor * recruitFactor * adFactor * 10000f);
			saleMoney = EZNumber.DeserializeNumber(itemUpgradeUIDomain.priceSale) * new BigInteger(factorTimes10000);
			saleMoney /= new BigInteger(10000);
		}
		return saleMoney;
	}

	/// <summary>
	/// Stores a single key that GetPopupKey returns. Each call overwrites the previous value.
	/// </summary>
	public void SetPopupKey(string key)
	{
		this.popupKey = key;
	}

	public string GetPopupKey()
	{
		return this.popupKey;
	}

	/// <summary>
	/// Adds 1 to madeNum for every existing process from 1 to gongxuNum. Missing keys are skipped.
	/// </summary>
	public void MadePart(int gongxuNum)
	{
		for (int i = 1; i <= gongxuNum; i++)
		{
			ItemUpgradeUIDomain itemUpgradeUIDomain = null;
			GlobalData.Instance.saveDomain.upgradeDict.TryGetValue(i, out itemUpgradeUIDomain);
			if (itemUpgradeUIDomain != null)
			{
				itemUpgradeUIDomain.madeNum++;
			}
		}
	}

	/// <summary>
	/// A level counts as built exactly when upgradeDict has its key. A missing save logs an error
	/// and returns false.
	/// </summary>
	public bool IsLevelBuild(int level)
	{
		bool result = false;
		if (this.saveDomain == null)
		{
			Debug.LogError("存档没有获取");
			return false;
		}
		if (this.saveDomain.upgradeDict.ContainsKey(level))
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Returns the number of production lines for a built level, or 0 with an error log when the
	/// save or the level is missing.
	/// </summary>
	public int GetBuildMachine(int level)
	{
		if (this.saveDomain == null)
		{
			Debug.LogError("存档没有获取");
			return 0;
		}
		if (!this.saveDomain.upgradeDict.ContainsKey(level))
		{
			Debug.LogError("当前的level" + level + "还没有被建造");
			return 0;
		}
		return this.saveDomain.upgradeDict[level].liuShuiNum;
	}

	/// <summary>
	/// Returns the time since the Unix epoch in seconds, or in milliseconds when inSeconds is
	/// false. Convert.ToInt64 rounds the double to the nearest whole number instead of truncating.
	/// </summary>
	public static long GetTimeStamp(bool inSeconds = true)
	{
		TimeSpan timeSpan = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
		if (!inSeconds)
		{
			return Convert.ToInt64(timeSpan.TotalMilliseconds);
		}
		return Convert.ToInt64(timeSpan.TotalSeconds);
	}

	/// <summary>
	/// Formats OfflineInterval seconds using only the Hours, Minutes and Seconds components, so
	/// whole days are dropped. For example, 3725 gives 1 hour, 2 minutes and 5 seconds; with 0
	/// hours the text starts with a space, and 0 seconds gives an empty string.
	/// </summary>
	public string TimeFormat()
	{
		string text = "";
		TimeSpan timeSpan = new TimeSpan(0, 0, Convert.ToInt32((double)this.OfflineInterval));
		if (timeSpan.Hours > 0)
		{
			text = timeSpan.Hours + "小时";
		}
		if (timeSpan.Minutes > 0)
		{
			text = string.Concat(new object[]
			{
				text,
				" ",
				timeSpan.Minutes,
				"分钟"
			});
		}
		if (timeSpan.Seconds > 0)
		{
			text = string.Concat(new object[]
			{
				text,
				" ",
				timeSpan.Seconds,
				"秒"
			});
		}
		return text;
	}

	/// <summary>
	/// BigInteger.Parse throws FormatException if the stored string is not a plain decimal integer.
	/// </summary>
	public BigInteger GetMoney()
	{
		return BigInteger.Parse(this.saveDomain.currency.money);
	}

	/// <summary>
	/// Sums diamonds across every scene in saveMultiDomain, not just the current one.
	/// </summary>
	public int GetDiamond()
	{
		int diamondTotal = 0;
		foreach (GameDataDomain gameDataDomain in this.saveMultiDomain.sceneDomainDict.Values)
		{
			diamondTotal += gameDataDomain.currency.diamond;
		}
		return diamondTotal;
	}

	public int GetActualAddMoneyNum(int num)
	{
		return 0;
	}

	/// <summary>
	/// Adds to the current money and stores it back as a string before notifying. A negative val
	/// subtracts with no balance check.
	/// </summary>
	public void AddMoneyK(BigInteger val)
	{
		this.SetMoney(this.GetMoney() + val);
		if (this.CurrencyChangeEvent != null)
		{
			this.CurrencyChangeEvent(this.saveDomain.currency.money, this.saveDomain.currency.diamond.ToString());
		}
	}

	public void AddDiamond(int diamondToAdd)
	{
		this.saveDomain.currency.diamond += diamondToAdd;
		if (this.CurrencyChangeEvent != null)
		{
			this.CurrencyChangeEvent(this.saveDomain.currency.money, this.saveDomain.currency.diamond.ToString());
		}
	}

	/// <summary>
	/// On insufficient funds, money is left unchanged, no event is raised and the method returns
	/// false.
	/// </summary>
	public bool MinusMoneyK(int val)
	{
		bool result;
		if (this.GetMoney() >= val)
		{
			this.SetMoney(this.GetMoney() - val);
			if (this.CurrencyChangeEvent != null)
			{
				this.CurrencyChangeEvent(this.saveDomain.currency.money, this.saveDomain.currency.diamond.ToString());
			}
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	public bool MinusMoneyK(BigInteger val)
	{
		bool result;
		if (this.GetMoney() >= val)
		{
			this.SetMoney(this.GetMoney() - val);
			if (this.CurrencyChangeEvent != null)
			{
				this.CurrencyChangeEvent(this.saveDomain.currency.money, this.saveDomain.currency.diamond.ToString());
			}
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// The check uses the all-scene total from GetDiamond, while the subtraction applies to this
	/// scene's currency.diamond.
	/// </summary>
	public bool MinusDiamondK(int val)
	{
		bool result;
		if (this.GetDiamond() >= val)
		{
			this.SetDiamond(this.saveDomain.currency.diamond - val);
			if (this.CurrencyChangeEvent != null)
			{
				this.CurrencyChangeEvent(this.saveDomain.currency.money, this.saveDomain.currency.diamond.ToString());
			}
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	public BigInteger GetMoneyPerS()
	{
		return 0;
	}

	/// <summary>
	/// Stores the decimal string form that GetMoney parses. It raises no event.
	/// </summary>
	public void SetMoney(BigInteger money)
	{
		this.saveDomain.currency.money = money.ToString();
	}

	public void SetDiamond(int diamond)
	{
		this.saveDomain.currency.diamond = diamond;
	}

	/// <summary>
	/// Returns an empty string when idDL has no upgrade entry. Otherwise it delegates to
	/// RuleManager with the entry's config row and lvPart.
	/// </summary>
	public string GetMachineGetMoneyByID(int idDL)
	{
		string result = "";
		ItemUpgradeUIDomain itemUpgradeUIDomain = null;
		this.saveDomain.upgradeDict.TryGetValue(idDL, out itemUpgradeUIDomain);
		if (itemUpgradeUIDomain != null)
		{
			result = RuleManager.MachineGet(EZSingleton<ConfigManager>.Instance.GetUpgradeItemData(itemUpgradeUIDomain.nameDL, itemUpgradeUIDomain.idXL), itemUpgradeUIDomain.lvPart);
		}
		return result;
	}

	/// <summary>
	/// Chooses a duration by id range: 1 to 9 are machines, 101 to 103 rest rooms, 201 and 202
	/// gyms, and 301 to 359 entrances. Anything else keeps the config value with idK 2. Negative
	/// results are clamped to 0.
	/// </summary>
	public float GetProgressTime(int num)
	{
		float progressTime = EZSingleton<ConfigManager>.Instance.config.ConfigDataByidK[2].val;
		if (0 < num && num < 10)
		{
			// -1 is the sentinel for a machine that is not built, in which case the config default
			// stays.
			if (this.MachineCirleTime(num) != -1f)
			{
				progressTime = this.MachineCirleTime(num);
			}
		}
		else if (num > 100 && num < 104)
		{
			if (num == 101)
			{
				// The config lookup result is discarded; the time comes from the saved room
				// record. The indexer throws if that room key is missing.
				EZSingleton<ConfigManager>.Instance.GetJianZhuConfig("休息室1");
				progressTime = GlobalData.Instance.saveDomain.restRoomDict[1].time;
			}
			else if (num == 102)
			{
				EZSingleton<ConfigManager>.Instance.GetJianZhuConfig("休息室2");
				progressTime = GlobalData.Instance.saveDomain.restRoomDict[2].time;
			}
			else if (num == 103)
			{
				EZSingleton<ConfigManager>.Instance.GetJianZhuConfig("休息室3");
				progressTime = GlobalData.Instance.saveDomain.restRoomDict[3].time;
			}
		}
		else if (num > 200 && num < 204)
		{
			if (num == 201)
			{
				EZSingleton<ConfigManager>.Instance.GetJianZhuConfig("健身房1");
				progressTime = GlobalData.Instance.saveDomain.gymRoomDict[1].time;
			}
			else if (num == 202)
			{
				EZSingleton<ConfigManager>.Instance.GetJianZhuConfig("健身房2");
				progressTime = GlobalData.Instance.saveDomain.gymRoomDict[2].time;
			}
		}
		else if (num > 300 && num < 360)
		{
			// Ids from 301 to 359 that are not bought, or not among 301 to 305, use level 1. For
			// example, level 3 with no buff gives 6 + 2 × 0.6 = 7.2 per minute, so 60 / 7.2 ≈ 8.33
			// seconds.
			float entranceLv = 1f;
			if (num == 301)
			{
				if (GlobalData.Instance.saveDomain.rukouList.Count >= 1 && !GlobalData.Instance.saveDomain.rukouList[0].isSHowBtnBuy)
				{
					entranceLv = GlobalData.Instance.saveDomain.rukouList[0].lv;
				}
			}
			else if (num == 302)
			{
				if (GlobalData.Instance.saveDomain.rukouList.Count >= 2 && !GlobalData.Instance.saveDomain.rukouList[1].isSHowBtnBuy)
				{
					entranceLv = GlobalData.Instance.saveDomain.rukouList[1].lv;
				}
			}
			else if (num == 303)
			{
				if (GlobalData.Instance.saveDomain.rukouList.Count >= 3 && !GlobalData.Instance.saveDomain.rukouList[2].isSHowBtnBuy)
				{
					entranceLv = GlobalData.Instance.saveDomain.rukouList[2].lv;
				}
			}
			else if (num == 304)
			{
				if (GlobalData.Instance.saveDomain.rukouList.Count >= 4 && !GlobalData.Instance.saveDomain.rukouList[3].isSHowBtnBuy)
				{
					entranceLv = GlobalData.Instance.saveDomain.rukouList[3].lv;
				}
			}
			else if (num == 305 && GlobalData.Instance.saveDomain.rukouList.Count >= 5 && !GlobalData.Instance.saveDomain.rukouList[4].isSHowBtnBuy)
			{
				entranceLv = GlobalData.Instance.saveDomain.rukouList[4].lv;
			}
			progressTime = 60f / this.RuKouPassThroughPerMin(entranceLv, num);
		}
		if (progressTime <= 0f)
		{
			progressTime = 0f;
		}
		return progressTime;
	}

	/// <summary>
	/// Cycle time is (value8 - value9 × (lvRuanJian - 1)) × (1 - shop) / (1 + recruit). For
	/// example, base 10, step 0.5, level 5, shop 0.2 and recruit 0.5 give 8 × 0.8 / 1.5 ≈ 4.27. A
	/// built entry also needs an upgradeDict entry.
	/// </summary>
	private float MachineCirleTime(int num)
	{
		float result = -1f;
		ItemBuildUIDomain itemBuildUIDomain = null;
		GlobalData.Instance.saveDomain.buildDict.TryGetValue(num, out itemBuildUIDomain);
		if (itemBuildUIDomain != null && itemBuildUIDomain.isBuildDone)
		{
			ItemUpgradeUIDomain itemUpgradeUIDomain = null;
			GlobalData.Instance.saveDomain.upgradeDict.TryGetValue(num, out itemUpgradeUIDomain);
			UpgradeCanavsConfigData upgradeItemData = EZSingleton<ConfigManager>.Instance.GetUpgradeItemData(itemUpgradeUIDomain.nameDL, 1);
			float baseTime = upgradeItemData.value8;
			float timeStep = upgradeItemData.value9;
			int lvRuanJian = itemUpgradeUIDomain.lvRuanJian;
			float shopProgress = this.GetShopPorgressItem(num);
			float recruitBonus = this.GetRecruitItem(num);
			result = (baseTime - timeStep * (lvRuanJian - 1)) * (1f - shopProgress) / (1f + recruitBonus);
		}
		return result;
	}

	/// <summary>
	/// Allows 6 passes per minute at level 1, plus 0.6 per extra level, multiplied by 1 + the Enter
	/// buff.
	/// </summary>
	public float RuKouPassThroughPerMin(float lv, int num)
	{
		float recruitItem = this.GetRecruitItem(num);
		return (6f + (lv - 1f) * 0.6f) * (1f + recruitItem);
	}

	/// <summary>
	/// Entrance ids 301 to 305 read only the Enter buff, and every other id reads the JiaGong buff.
	/// An entrance with no Enter buff returns 0 rather than falling through to JiaGong.
	/// </summary>
	private float GetRecruitItem(int num)
	{
		if (num > 300 && num < 306)
		{
			if (GlobalData.Instance.saveDomain.recruitDict.ContainsKey(RecruitItemTypeEnum.Enter))
			{
				return GlobalData.Instance.saveDomain.recruitDict[RecruitItemTypeEnum.Enter].effectVal;
			}
		}
		else if (GlobalData.Instance.saveDomain.recruitDict.ContainsKey(RecruitItemTypeEnum.JiaGong))
		{
			return GlobalData.Instance.saveDomain.recruitDict[RecruitItemTypeEnum.JiaGong].effectVal;
		}
		return 0f;
	}

	/// <summary>
	/// Returns the level of the first shop whose piPei contains the literal tag, in dictionary
	/// enumeration order. It returns 0 when there is no match or shopDict is null.
	/// </summary>
	public float GetShopHighEffectValue()
	{
		float result = 0f;
		if (GlobalData.Instance.saveDomain.shopDict != null)
		{
			ItemShopDomain itemShopDomain = null;
			foreach (ItemShopDomain shop in GlobalData.Instance.saveDomain.shopDict.Values)
			{
				if (shop.piPei.IndexOf("招聘") != -1)
				{
					itemShopDomain = shop;
					result = shop.lv;
					break;
				}
			}
			if (itemShopDomain == null)
			{
				result = 0f;
			}
		}
		return result;
	}

	/// <summary>
	/// Uses the same id split as GetRecruitItem: 301 to 305 check InstanceEnter and all others
	/// check InstanceJiaGong.
	/// </summary>
	public bool DoesProgressImmediately(int num)
	{
		bool result = false;
		if (num > 300 && num < 306)
		{
			if (GlobalData.Instance.saveDomain.recruitDict.ContainsKey(RecruitItemTypeEnum.InstanceEnter))
			{
				result = true;
			}
		}
		else if (GlobalData.Instance.saveDomain.recruitDict.ContainsKey(RecruitItemTypeEnum.InstanceJiaGong))
		{
			result = true;
		}
		return result;
	}

	public int GetWorkTimes()
	{
		return 1;
	}

	/// <summary>
	/// The float effectVal is truncated toward zero when cast to int.
	/// </summary>
	public int GetTempWorkerCount()
	{
		int result = 0;
		if (GlobalData.Instance.saveDomain.recruitDict.ContainsKey(RecruitItemTypeEnum.TmpWorker))
		{
			result = (int)GlobalData.Instance.saveDomain.recruitDict[RecruitItemTypeEnum.TmpWorker].effectVal;
		}
		return result;
	}

	/// <summary>
	/// Speed is 4 × (1 + level of shop key 3 + Move buff). For example, shop 0.5 and Move 0.25 give
	/// 7.
	/// </summary>
	public float GetNPCSpeed()
	{
		float baseSpeed = 4f;
		float shopBonus = 0f;
		float recruitBonus = 0f;
		if (GlobalData.Instance.saveDomain.shopDict.ContainsKey(3))
		{
			shopBonus = GlobalData.Instance.saveDomain.shopDict[3].lv;
		}
		if (GlobalData.Instance.saveDomain.recruitDict.ContainsKey(RecruitItemTypeEnum.Move))
		{
			recruitBonus = GlobalData.Instance.saveDomain.recruitDict[RecruitItemTypeEnum.Move].effectVal;
		}
		return baseSpeed * (1f + shopBonus + recruitBonus);
	}

	/// <summary>
	/// Returns seconds between car spawns. For example, lvEnter 0 gives 20 s and lvEnter 5 gives 60
	/// / 11 ≈ 5.45 s.
	/// </summary>
	public float GetCarSpawnTime()
	{
		return 60f / (3f + GlobalData.Instance.saveDomain.parkLot.lvEnter * 1.6f);
	}

	/// <summary>
	/// For example, lvEnterWoker 1 gives 60 / 3.7 ≈ 16.2 seconds between passengers.
	/// </summary>
	public float GetPassengerSpawnTime()
	{
		return 60f / (2f + GlobalData.Instance.saveDomain.parkLot.lvEnterWoker * 1.7f);
	}

	public int GetCarMoveSpeed()
	{
		return EZSingleton<ConfigManager>.Instance.config.ConfigDataByidK[1].val;
	}

	/// <summary>
	/// Returns the matching shop's lv scaled to a whole percentage and truncated. It returns 0 when
	/// no shop matches.
	/// </summary>
	public int GetCarShareProbability()
	{
		int result = 0;
		foreach (ItemShopDomain itemShopDomain in GlobalData.Instance.saveDomain.shopDict.Values)
		{
			if (itemShopDomain.piPei.IndexOf("多人") != -1)
			{
				result = (int)(itemShopDomain.lv * 100f);
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Only built processes are searched. The process tag from GetGongXuNameBgNum, with "no"
	/// meaning none, must appear in piPei together with the processing tag. The returned level is
	/// the reduction factor used in MachineCirleTime.
	/// </summary>
	private float GetShopPorgressItem(int num)
	{
		ItemShopDomain itemShopDomain = null;
		ItemBuildUIDomain itemBuildUIDomain = null;
		GlobalData.Instance.saveDomain.buildDict.TryGetValue(num, out itemBuildUIDomain);
		if (itemBuildUIDomain != null && itemBuildUIDomain.isBuildDone)
		{
			string gongXuNameBgNum = num.GetGongXuNameBgNum();
			if (gongXuNameBgNum != "no")
			{
				foreach (ItemShopDomain shop in GlobalData.Instance.saveDomain.shopDict.Values)
				{
					if (shop.piPei.IndexOf(gongXuNameBgNum) != -1 && shop.piPei.IndexOf("加工") != -1)
					{
						itemShopDomain = shop;
						break;
					}
				}
			}
		}
		if (itemShopDomain == null)
		{
			return 0f;
		}
		return itemShopDomain.lv;
	}

	/// <summary>
	/// Same lookup as GetShopPorgressItem but with the income tag. Its level becomes shopFactor - 1
	/// in GetGongXuSaleMoney.
	/// </summary>
	private float GetShopShouYiItem(int num)
	{
		ItemShopDomain itemShopDomain = null;
		ItemBuildUIDomain itemBuildUIDomain = null;
		GlobalData.Instance.saveDomain.buildDict.TryGetValue(num, out itemBuildUIDomain);
		if (itemBuildUIDomain != null && itemBuildUIDomain.isBuildDone)
		{
			string gongXuNameBgNum = num.GetGongXuNameBgNum();
			if (gongXuNameBgNum != "no")
			{
				foreach (ItemShopDomain shop in GlobalData.Instance.saveDomain.shopDict.Values)
				{
					if (shop.piPei.IndexOf(gongXuNameBgNum) != -1 && shop.piPei.IndexOf("收益") != -1)
					{
						itemShopDomain = shop;
						break;
					}
				}
			}
		}
		if (itemShopDomain == null)
		{
			return 0f;
		}
		return itemShopDomain.lv;
	}

	/// <summary>
	/// Returns -1 with an error log for an unknown process. Otherwise it passes the current row and
	/// the level-1 row of config to RuleManager.
	/// </summary>
	private float GetRuanjianShengJISpeed(int gongxu)
	{
		ItemUpgradeUIDomain itemUpgradeUIDomain = null;
		this.saveDomain.upgradeDict.TryGetValue(gongxu, out itemUpgradeUIDomain);
		if (itemUpgradeUIDomain == null)
		{
			Debug.LogError("获得升级界面软件升级失败：" + gongxu);
			return -1f;
		}
		return RuleManager.GetUpgradeCanavGengxiSpeed(itemUpgradeUIDomain.lvRuanJian, EZSingleton<ConfigManager>.Instance.GetUpgradeItemData(itemUpgradeUIDomain.nameDL, itemUpgradeUIDomain.idXL), EZSingleton<ConfigManager>.Instance.GetUpgradeItemData(itemUpgradeUIDomain.nameDL, 1));
	}

	public void ShowADByHelicopter()
	{
		ShouYeCanvasUI.Instance.ShowOrHideAdCoin(true);
	}

	public void ShowADByDia()
	{
		ShouYeCanvasUI.Instance.ShowOrHideAdDia(true);
	}

	/// <summary>
	/// Counts build entries marked done. A null dictionary gives 0.
	/// </summary>
	public int GetBuildDoneNum()
	{
		int doneCount = 0;
		if (this.saveDomain.buildDict == null)
		{
			doneCount = 0;
		}
		else
		{
			foreach (ItemBuildUIDomain itemBuildUIDomain in this.saveDomain.buildDict.Values)
			{
				if (itemBuildUIDomain.isBuildDone)
				{
					doneCount++;
				}
			}
		}
		return doneCount;
	}

	/// <summary>
	/// Clamps t to the range 0 to 1. A t of 1 or more returns b exactly; otherwise the code uses
	/// four-decimal fixed-point. For example, a = 100, b = 200 and t = 0.25 give (1,000,000 +
	/// 250,000) / 10000 = 125. BigInteger division truncates toward zero.
	/// </summary>
	public static BigInteger Lerp(BigInteger a, BigInteger b, float t)
	{
		BigInteger result;
		if (Mathf.Clamp01(t) >= 1f)
		{
			result = b;
		}
		else
		{
			int tTimes10000 = (int)(Mathf.Clamp01(t) * 10000f);
			result = a * new BigInteger(10000) + (b - a) * new BigInteger(tTimes10000);
			result /= new BigInteger(10000);
		}
		return result;
	}

	public bool CanPlaySound()
	{
		return this.saveDomain.music.fxOn;
	}

	public bool IsGuiding()
	{
		return !this.saveDomain.guidDomain.isOverGuid;
	}

	/// <summary>
	/// The Contains check keeps ids unique in taskIDDoneNoGet.
	/// </summary>
	public void AddTaskDoneID(int id)
	{
		if (!this.saveDomain.taskIDDoneNoGet.Contains(id))
		{
			this.saveDomain.taskIDDoneNoGet.Add(id);
		}
	}

	public void RemoveTaskDoneID(int id)
	{
		if (this.saveDomain.taskIDDoneNoGet.Contains(id))
		{
			this.saveDomain.taskIDDoneNoGet.Remove(id);
		}
	}

	public Camera GetMainCamera()
	{
		return CameraCtrlt.Instance._mainCamera;
	}

	/// <summary>
	/// A scene counts as bought exactly when its id is a key in saveMultiDomain.
	/// </summary>
	public bool IsBuyedScene(int id)
	{
		return this.saveMultiDomain.sceneDomainDict.ContainsKey(id);
	}

	public GlobalData()
	{
	}

	/// <summary>
	/// Assigned in Awake. If several instances wake, the last one wins.
	/// </summary>
	public static GlobalData Instance;

	public static bool DEBUG = false;

	public static bool DEBUGEnoughMoney = false;

	public static int Ad_ReLoad_Interval = 30;

	[HideInInspector]
	public bool canSave = true;

	private bool isDebug;

	[HideInInspector]
	public bool canGuid;

	[HideInInspector]
	public bool canLocalization;

	[HideInInspector]
	public SaveSceneDomain saveMultiDomain;

	/// <summary>
	/// Holds the current scene's record. It is null until SetCanGuid loads it.
	/// </summary>
	public GameDataDomain saveDomain;

	/// <summary>
	/// Offline seconds that TimeFormat displays. OfflineIntervalCD is the separate count that
	/// InitScene subtracts from timers.
	/// </summary>
	public long OfflineInterval;

	public long OfflineIntervalCD;

	public float disFinger = 5f;

	public float fingerMoveSpeed = 4f;

	public int startGuid = 30;

	public GameObject normalCreateCarObj;

	public GameObject guidCarSpawn;

	public GameObject ren;

	/// <summary>
	/// NonSerialized keeps these sound names at their code values instead of inspector-saved ones.
	/// </summary>
	[NonSerialized]
	public string soundBtnOpen = "打开关闭窗口";

	[NonSerialized]
	public string soundBtnInside = "升级音效";

	[NonSerialized]
	public string soundBtnUpgrade = "阶段升级音效";

	[NonSerialized]
	public string soundBtnBoom = "获得钻石钞票";

	public string musicName = "背景音乐_YouTube";

	public string dirPathSound = "Audios/SoundFX/点击音效/";

	public string dirPathMusic = "Audios/Musics/";

	private float send_timer;

	private bool isFirstSend = true;

	/// <summary>
	/// Counts PostStart attempts against the cap of 5 in Update.
	/// </summary>
	private int postStartNum;

	private string popupKey;

	private float timerAD;

	private int usedCarNum;

	private int usedMachineOccupiedNum;

	/// <summary>
	/// While true, GetGongXuSaleMoney doubles sale income.
	/// </summary>
	[HideInInspector]
	public bool canADdouble = false;

	[HideInInspector]
	public bool canShowHeliAD = true;

	private float heliADTtimer = 0f;

	[HideInInspector]
	public bool canShowDiaLeftAD = true;

	private float diaADTtimer = 0f;

	public Transform HelipPos;

	/// <summary>
	/// Rebuilt on every CoundDownRecoverByRecord call to hold buff keys that expired offline.
	/// </summary>
	private List<RecruitItemTypeEnum> needDeleteList;

	/// <summary>
	/// Both values are passed as strings: money in its stored decimal form and diamonds through
	/// int.ToString.
	/// </summary>
	public delegate void CurrencyChangeFunc(string money, string diamond);
}
