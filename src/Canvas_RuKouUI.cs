/*
 * Lists entrance items: Start builds one ItemRukouUI per saved ItemRukouDomain in RecordManager's
 * rukouList, and CanCreateNewEnter appends a new unbought entry with the next id. UpdateUI sums up
 * bought entries as a count against the configured maximum and a total time per minute.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Canvas_RuKouUI : MonoBehaviour
{
	public static Canvas_RuKouUI Instance;

	public GameObject rukouItemObj;
	public Transform parent;
	public TextMeshProUGUI txtNum;
	public TextMeshProUGUI txtTime;
	public RectTransform imgRectPropertyEF;

	private ItemRukouUI firstItem;

	private List<ItemRukouDomain> dataList;
	private List<ItemRukouUI> rukouItemUIList;
	private int nowCreateNum = 3;

	private void Awake()
	{
		Instance = this;
	}
	private void Start()
	{
		rukouItemUIList = new List<ItemRukouUI>();
		dataList = RecordManager.Instance.Domain.rukouList;
		// Ids continue from the saved count, so with three saved entries the next new entrance
		// gets id 4.
		nowCreateNum = 1;
		if (dataList.Count > 0)
		{
			ItemRukouUI item;
			foreach (ItemRukouDomain data in dataList)
			{
				item = Instantiate(rukouItemObj, parent).GetComponent<ItemRukouUI>();
				rukouItemUIList.Add(item);
				item.UpdateUI(data);
				nowCreateNum++;
			}
		}
		// During the guide the first item is kept for UpgradeForGuid, which needs at least one
		// saved entry.
		if (GuidCtrl.Instance.isGuiding)
		{
			firstItem = rukouItemUIList[0];
		}
		UpdateUI();
	}

	/// <summary>
	/// 能够建新的入口
	/// </summary>
	public void CanCreateNewEnter()
	{
		ItemRukouDomain data = new ItemRukouDomain();
		data.isSHowBtnBuy = true;
		data.isSHowBtnUpgrade = true;
		data.idK = nowCreateNum;
		ItemRukouUI itemUI = Instantiate(rukouItemObj, parent).GetComponent<ItemRukouUI>();
		itemUI.UpdateUI(data);
		dataList.Add(data);
		nowCreateNum++;
		UpdateUI();
	}

	public void UpgradeForGuid()
	{
		firstItem.Btn_Upgrade_Click();
	}

	public void UpdateUI()
	{
		// Bought entries are those whose buy button is hidden; two bought entries with times 4 and
		// 6 show 2/max and 10/min.
		int hadNum = 0;
		for (int i = 0; i < dataList.Count; i++)
		{
			if (!dataList[i].isSHowBtnBuy)
			{
				hadNum++;
			}
		}
		txtNum.text = "" + hadNum + "/" + ConfigManager.Instance.rukouNumMax;
		txtTime.text = GetAllTime() + "/min";
	}

	private int GetAllTime()
	{
		int allTime = 0;
		foreach (ItemRukouDomain item in dataList)
		{
			if (!item.isSHowBtnBuy)
			{
				allTime += item.time;
			}
		}
		return allTime;
	}
}
