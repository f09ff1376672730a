/*
 * Drives one shop item row. UpdateUI binds the table data and finds or creates its saved level.
 * Each frame the row recolours the ad and diamond buttons to match availability and shows a MAX
 * marker once the level reaches effectMax. A diamond purchase, a finished reward ad or the debug
 * money flag each raise the level by effect, refresh the row and send an UpdateProgressTime
 * message. Ad results are also posted to the network.
 */
using Core.Utilities;
using MelroNia;
using TabToySpace;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// As the reward-ad callback, this row receives WatchSuccess or WatchFailed after
/// AdManager.ShowRewardAd(this).
/// </summary>
public class ItemShopUI : MonoBehaviour, Core.Utilities.IRewardAdCallBack
{

	public TextMeshProUGUI txtTitle;
	public TextMeshProUGUI txtDes;
	public TextMeshProUGUI txtDes2;
	public Image imgIcon;

	public Button btnBuyDiamond;
	public Button btnBuyWatch;
	public GameObject btnMAX;
	public GameObject maxHideObj;

	public TextMeshProUGUI txtBtnDia;
	public TextMeshProUGUI txtCost;

	/// <summary>
	/// dataC is the table row and dataSave the persistent level record in saveDomain.shopDict;
	/// UpdateUI sets both.
	/// </summary>
	ShopData dataC;
	ItemShopDomain dataSave;

	/// <summary>
	/// These keep the inspector text colours so CheckMoneyEnough can restore them after switching
	/// the texts to white.
	/// </summary>
	private Color originColor;
	private Color costTxtColor;
	bool isMoneyEnough;
	// Use this for initialization
	void Start()
	{
		costTxtColor = txtCost.color;
		originColor =  txtBtnDia.color;
		btnBuyDiamond.onClick.AddListener(Btn_DiamondBuy_Click);
		btnBuyWatch.onClick.AddListener(Btn_WatchBuy_Click);
		// Reads dataC, so UpdateUI must have run before Start.
		txtCost.text = RuleManager.GetShopCostByDia(dataC).ToString();
	}

	private void Btn_WatchBuy_Click()
	{
		// With the debug money flag set, the ad is skipped and the upgrade is applied at once.
		if (GlobalData.DEBUGEnoughMoney)
		{
			dataSave.lv += dataC.effect;
			UpdateUI(dataC);
			string typeKing = EZSingletonMono<EZLocalization>.Instance.GetRightLanguage(dataC.Deskey);
			typeKing = TypeOfMessage.UpdateProgressTime.ToString() + typeKing.GetGongXuNumBgString();
			EZMessageT.Instance.SendMessage(typeKing, "");

			return;
		}
		AdManager.instance.ShowRewardAd(this);
	}

	private void Btn_DiamondBuy_Click()
	{
		// The level only rises when MinusDiamondK reports that the diamonds were deducted.
		bool isOk = GlobalData.Instance.MinusDiamondK(RuleManager.GetShopCostByDia(dataC));
		if (isOk)
		{
			EffectsManager.Instance.ShowUIStarEffect(btnBuyDiamond.GetComponent<RectTransform>(), true);
			dataSave.lv += dataC.effect;
			UpdateUI(dataC);
			string typeKing = EZSingletonMono<EZLocalization>.Instance.GetRightLanguage(dataC.Deskey);
			typeKing = TypeOfMessage.UpdateProgressTime.ToString() + typeKing.GetGongXuNumBgString();
			EZMessageT.Instance.SendMessage(typeKing, "");
		}
	}

	public void UpdateUI(ShopData data)
	{
		dataC = data;

		// When the ID is missing, dataSave stays null, so a level-0 record is created and stored
		// for later lookups.
		GlobalData.Instance.saveDomain.shopDict.TryGetValue(dataC.ID, out dataSave);
		if (dataSave == null)
		{
			dataSave = new ItemShopDomain();
			dataSave.idK = dataC.ID;
			dataSave.piPei = dataC.PiPei;
			dataSave.lv = 0;
			GlobalData.Instance.saveDomain.shopDict.Add(dataC.ID, dataSave);
		}
		txtTitle.text = EZSingletonMono<EZLocalization>.Instance.GetRightLanguage(dataC.NameKey);
		txtDes.text = EZSingletonMono<EZLocalization>.Instance.GetRightLanguage(dataC.Deskey);
		// The level is shown as a percentage, for example 0.25 becomes 25%.
		txtDes2.text = dataSave.lv.ToString("P0");

		// The icon is found by shop ID; if loading returns null, the current sprite is kept.
		string path = "ui/商店icon/" + data.ID;
		var spr = EZSingletonMono<EZResource>.Instance.LoadRes<Sprite>(path, false);
		if (spr != null)
		{
			imgIcon.sprite = spr;
		}
	}

	// Update is called once per frame
	void Update()
	{
		CheckADCanWatch();
		CheckMoneyEnough();
		CheckIsUpgradeOver();
	}

	private void CheckADCanWatch()
	{
		if (AdManager.instance.isRewardLoaded)
		{
			btnBuyWatch.enabled = true;
			btnBuyWatch.GetComponent<Image>().color = EZSingletonMono<UIManagerK>.Instance.red;
		}
		else
		{
			btnBuyWatch.enabled = false;
			btnBuyWatch.GetComponent<Image>().color = EZSingletonMono<UIManagerK>.Instance.gray;
		}

		// The debug flag overrides the loaded check so the ad button stays red and enabled.
		if (GlobalData.DEBUGEnoughMoney)
		{
			btnBuyWatch.GetComponent<Image>().color = EZSingletonMono<UIManagerK>.Instance.red;
			btnBuyWatch.enabled = true;
		}
	}

	private void CheckMoneyEnough()
	{
		var cost = RuleManager.GetShopCostByDia(dataC);
		// Checked every frame; disabling the Button component blocks clicks while the image turns
		// gray.
		if (GlobalData.Instance.saveDomain.currency.diamond >= cost)
		{
			btnBuyDiamond.enabled = true;
			btnBuyDiamond.GetComponent<Image>().color = EZSingletonMono<UIManagerK>.Instance.purple;
			txtBtnDia.color = originColor;
			txtCost.color = costTxtColor;
			isMoneyEnough = true;
		}
		else
		{
			isMoneyEnough = false;
			txtCost.color = Color.white;
			txtBtnDia.color = Color.white;
			btnBuyDiamond.enabled = false;
			btnBuyDiamond.GetComponent<Image>().color = EZSingletonMono<UIManagerK>.Instance.gray;
		}
	}

	private void CheckIsUpgradeOver()
	{
		// The MAX marker replaces maxHideObj once lv reaches effectMax; below it the normal
		// controls stay visible.
		if (dataC.effectMax > dataSave.lv)
		{
			maxHideObj.gameObject.SetActive(true);
			btnMAX.gameObject.SetActive(false);

		}
		else
		{
			maxHideObj.gameObject.SetActive(false);
			btnMAX.gameObject.SetActive(true);

		}
	}

	public void WatchSuccess(int plf)
	{
		dataSave.lv += dataC.effect;
		UpdateUI(dataC);
		string typeKing = EZSingletonMono<EZLocalization>.Instance.GetRightLanguage(dataC.Deskey);
		typeKing = TypeOfMessage.UpdateProgressTime.ToString() + typeKing.GetGongXuNumBgString();
		EZMessageT.Instance.SendMessage(typeKing, "");
		// The reported ad id is the Shop enum value plus this item's ID.
		EZNetworkUtil.Instance.PostAD((int)ADTypeEnum.Shop + dataC.ID, plf, 1, 0, "", 1);
	}

	public void WatchFailed(int opt, int errorCode, int plf)
	{
		EZNetworkUtil.Instance.PostAD((int)ADTypeEnum.Shop + dataC.ID, plf, opt, errorCode, "", 1);
	}
}
