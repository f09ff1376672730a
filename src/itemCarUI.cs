/*
 * Shows one scene entry in one of three states: a buy button, a go-to button or a marker for the
 * current scene. Start picks the state by comparing sceneNum with the saved scene number and
 * checking whether the scene was bought. Buying spends money, hands the scene to
 * Canvas_ChangeSceneUI and switches to go-to. Update enables the buy button only while money
 * covers the cost.
 */
using MelroNia;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class itemCarUI : MonoBehaviour
{
	[HideInInspector]
	public int sceneNum = -11;
	public Button btnBuy;
	public GameObject objHere;
	public Button btnGoto;
	public Image bgCar;
	public TextMeshProUGUI txtTitle;
	public TextMeshProUGUI txtDes;
	public TextMeshProUGUI txtDes2;
	public TextMeshProUGUI txtBuyCost;
	TabToySpace.SceneData dataC;
	// Use this for initialization
	void Start()
	{
		// Only the entry with table ID 2 keeps its FingerPointObj component.
		if (dataC.ID != 2)
		{
			Destroy(GetComponentInChildren<FingerPointObj>());
		}
		AddUIButtonEvent();
		// For example, with a saved scene of 3: entry 2 shows go-to, entry 3 shows the marker, and
		// entry 4 shows buy unless IsBuyedScene says it was already bought.
		if (GlobalData.Instance.saveDomain.sceneNum > sceneNum)
		{
			ShowBuyBtn(2);
		}
		if (GlobalData.Instance.saveDomain.sceneNum == sceneNum)
		{
			ShowBuyBtn(3);
		}
		if (sceneNum > GlobalData.Instance.saveDomain.sceneNum)
		{
            if (!GlobalData.Instance.IsBuyedScene(dataC.ID))
            {
				ShowBuyBtn(1);
			}
            else
            {
				ShowBuyBtn(2);
			}
		}
		
	}
    private void Btn_Goto_Click()
    {
		Canvas_ChangeSceneUI.Instance.Btn_Buy_Click(dataC);
		EffectsManager.Instance.ShowUIStarEffect(btnBuy.GetComponent<RectTransform>(), true);
	}

    public void UpdateUI(TabToySpace.SceneData dataC)
    {
        this.dataC = dataC;
		UpdateUI();
    }

    private void UpdateUI()
	{
		txtTitle.text = EZLocalization.Instance.GetRightLanguage(dataC.sceneName); ;
		txtDes.text = EZLocalization.Instance.GetRightLanguage(dataC.des);
		txtDes2.text = EZLocalization.Instance.GetRightLanguage(dataC.DesTop);
		txtBuyCost.text = EZNumber.serializeNumber(dataC.BuyCost);
	}
    /// <summary>
    /// 左右箭头
    /// </summary>
    /// <param name="isLeftShow"></param>
    /// <param name="isRightShow"></param>
    public void UpdateArrow(bool isLeftShow, bool isRightShow)
    {

	}

	/// <summary>
	/// 界面上的按钮事件
	/// </summary>
	private void AddUIButtonEvent()
	{
		btnBuy.onClick.AddListener(Btn_Buy_Click);
		btnGoto.onClick.AddListener(Btn_Goto_Click);
	}

	public void Btn_Buy_Click()
	{

		// BuyCost is parsed to BigInteger; the scene hand-off, state change and save post happen
		// only when MinusMoneyK reports success.
		bool isOk = GlobalData.Instance.MinusMoneyK(EZNumber.DeserializeNumber(dataC.BuyCost));
		if (isOk)
		{
			Canvas_ChangeSceneUI.Instance.Btn_Buy_Click(dataC);
			ShowBuyBtn(2);
			EffectsManager.Instance.ShowUIStarEffect(btnBuy.GetComponent<RectTransform>(), true);
			EZNetworkUtil.Instance.PostGame(false, false, false);
		}
	}

	/// <summary>
	/// 1 shows buy, 2 shows go-to and 3 shows the marker; any other value changes nothing.
	/// </summary>
	private void ShowBuyBtn(int btnNum)
	{
		switch (btnNum)
		{
			case 1:
				btnBuy.gameObject.SetActive(true);
				btnGoto.gameObject.SetActive(false);
				objHere.SetActive(false);
				break;
			case 2:
				btnBuy.gameObject.SetActive(false);
				btnGoto.gameObject.SetActive(true);
				objHere.SetActive(false);
				break;
			case 3:
				btnBuy.gameObject.SetActive(false);
				btnGoto.gameObject.SetActive(false);
				objHere.SetActive(true);
				break;
			default:
				break;
		}
	}

	private void OnDestroy()
	{
		btnBuy.onClick.RemoveListener(Btn_Buy_Click);
	}

	public void SetCarPic(Sprite bgSprite, Sprite carTypeSprite)
	{
		bgCar.sprite = bgSprite;
	}

	// Update is called once per frame
	void Update()
	{
		CheckMoneyEnough();
	}

	private void CheckMoneyEnough()
	{
		// Rechecked every frame so the button follows money changes; a disabled Button ignores
		// clicks.
		var cost = EZNumber.DeserializeNumber(dataC.BuyCost);
		if (EZNumber.DeserializeNumber(GlobalData.Instance.saveDomain.currency.money) >= cost)
		{
			btnBuy.enabled = true;
			btnBuy.GetComponent<Image>().color = EZSingletonMono<UIManagerK>.Instance.red;
		}
		else
		{
			btnBuy.enabled = false;
			btnBuy.GetComponent<Image>().color = EZSingletonMono<UIManagerK>.Instance.gray;
		}
	}
}
