/*
 * Shows one buildable item card whose content comes from the BuildCanavsConfigData row for the
 * record's idK. UpdateUI must run before Start, which reads dataC to decide whether the finger
 * hint stays, and before Update, which polls money each frame. The button stays grey unless money
 * covers the cost and the record allows clicking. A paid build marks the record done, unlocks the
 * next card through Canvas_buildUI, registers the item for upgrades once per name and refreshes
 * the shop panel.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System.Numerics;
using TabToySpace;
using MelroNia;


public class ItemBuildUI : MonoBehaviour
{
    public TextMeshProUGUI txtCost;
    public TextMeshProUGUI txtName;
    public TextMeshProUGUI txtDes;
    public Image imgIcon;
    public Image imgBuildDone;
    public Button btnBuild;

    private ItemBuildUIDomain data1;
    private BuildCanavsConfigData dataC;

    void Start()
    {
        AddUIButtonEvent();
        // The finger hint child is kept only on the card whose config id is 2.
        if (dataC.id != 2)
        {
            Destroy(GetComponentInChildren<FingerPointObj>());
        }
    }

    private void Update()
    {
        CheckMoneyEnough();
    }

    void CheckMoneyEnough()
    {
        // Cost and money are both held as serialized number strings and compared as BigInteger.
        BigInteger cost = EZNumber.DeserializeNumber(dataC.cost);
        if (EZNumber.DeserializeNumber(GlobalData.Instance.saveDomain.currency.money) >= cost&&data1.isCanClick)
        {
            btnBuild.enabled = true;
            btnBuild.GetComponent<Image>().color = UIManagerK.Instance.red;
        }
        else
        {
            btnBuild.enabled = false;
            btnBuild.GetComponent<Image>().color = UIManagerK.Instance.gray;
        }
    }

	void OnDestroy()
	{       
		if(btnBuild != null)
		    btnBuild.onClick.RemoveListener(Btn_Build_Click);
	}

    public void Btn_Build_Click()
    {
        // ConfigManager's gate is checked first, so nothing is charged for a blocked item.
        if (EZSingleton<ConfigManager>.Instance.CanClickBuildItem(data1.idK) == false)
            return;

        BigInteger cost = EZNumber.DeserializeNumber(dataC.cost);

        if (GlobalData.Instance.MinusMoneyK(cost))
        {
            // switchLevel carries the config id as a string.
            EZMessageT.Instance.SendMessage(TypeOfMessage.switchLevel, dataC.id + "");
            data1.isBuildDone = true;
            if (data1.idK == 9)//由于第9个花费是0
            {
                GlobalData.Instance.MinusMoneyK(0);//先显示他花掉了钱
            }
            UpdateUI(data1);
            EZSingletonMono<Canvas_buildUI>.Instance.SetNextItemCanClick(data1.idK);
            TellTJANDSJ();
            if(Canvas_shopUI.InstanceK != null)
            {
                Canvas_shopUI.InstanceK.Init();
            }
            EffectsManager.Instance.ShowUIStarEffect(btnBuild.GetComponent<RectTransform>());
			EZNetworkUtil.Instance.PostGame();
			    EZMessageT.Instance.SendMessage(TypeOfMessage.CameraMoveBounds, "");

        }
    }

    public void First_Build_Click()
    {
        // Marks the item built and unlocks the next card without charging or sending messages.
        data1.isBuildDone = true;
        UpdateUI(data1);

        EZSingletonMono<Canvas_buildUI>.Instance.SetNextItemCanClick(data1.idK);
    }

    public void AddUIButtonEvent()
    {
        if (btnBuild != null)
            btnBuild.onClick.AddListener(Btn_Build_Click);
    }


    public void UpdateUI(ItemBuildUIDomain data)
    {
        data1 = data;
        // A built card swaps its button for the done image.
        btnBuild.gameObject.SetActive(!data1.isBuildDone);
        imgBuildDone.gameObject.SetActive(data1.isBuildDone);

        dataC = EZSingleton<TabToySpace.MelroNia.EZTable>.Instance.GameTable.BuildCanavsConfigDataByid[data1.idK];
        if (dataC == null) return;
        txtCost.text = EZNumber.serializeNumber(dataC.cost);
        txtName.text = EZSingletonMono<EZLocalization>.Instance.GetRightLanguage(dataC.localKey);
        txtDes.text = EZSingletonMono<EZLocalization>.Instance.GetRightLanguage(dataC.des);
        // The icon path is "ui/图标/", then the config's nameK folder, then imgIcon.
        string path = "ui/图标/" + dataC.nameK + "/" + dataC.imgIcon;
        Sprite sprite = MelroNia.EZSingletonMono<MelroNia.EZResource>.Instance.LoadRes<Sprite>(path);
        imgIcon.sprite = sprite;
    }

    private void TellTJANDSJ()
    {
        Dictionary<int, ItemUpgradeUIDomain> itemData1Dict = RecordManager.Instance.Domain.upgradeDict;
        // The new entry starts at idXL 1 and is stored under Count+1, so with three entries it
        // gets key 4.
        ItemUpgradeUIDomain newItemData1 = new ItemUpgradeUIDomain();//创建一个新的数据，整理消息
        newItemData1.nameDL = dataC.nameK;
        newItemData1.idXL = 1;
        newItemData1.idDL = dataC.id;

        //如果升级字典里面不存在，那么执行

        if (CanAddDict(itemData1Dict, newItemData1))
        {
            itemData1Dict.Add(itemData1Dict.Count + 1, newItemData1);
        }

    }

    /// <summary>
    /// 可以添加还是不能添加？
    /// </summary>
    /// <param name="itemData1Dict"></param>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanAddDict(Dictionary<int, ItemUpgradeUIDomain> itemData1Dict, ItemUpgradeUIDomain obj)
    {
        // A linear scan: an entry with the same nameDL blocks adding, and an empty dictionary
        // allows it.
        foreach (var item in itemData1Dict)
        {
            if (item.Value.nameDL == obj.nameDL)
            {
                return false;
            }
        }
        return true;
    }

    private string GetRightPicName(string str)
    {
        // Checks run in this order and the first match wins, so a name containing both 底盘 and 轮胎
        // returns "1-底盘/"; no match returns null.
        if (str.IndexOf("底盘") != -1)//可以包含所有
        {
            return "1-底盘/";
        }
        else if (str.IndexOf("轮胎") != -1)
        {
            return "2-轮胎/";
        }
        else if (str.IndexOf("车架") != -1)
        {
            return "3-车架/";
        }
        else if (str.IndexOf("引擎") != -1)
        {
            return "4-引擎/";
        }
        else if (str.IndexOf("内部") != -1)
        {
            return "5-内部/";
        }
        else if (str.IndexOf("门窗") != -1)
        {
            return "6-门窗/";
        }
        else if (str.IndexOf("涂装") != -1)
        {
            return "7-涂装/";
        }
        else if (str.IndexOf("质量检查") != -1)
        {
            return "8-质量检查/";
        }
        else if (str.IndexOf("性能改造") != -1)
        {
            return "9-性能改造/";
        }
        return null;
    }

}

/// <summary>
/// Serializable data passed to ItemDataGetUI.UpdateUI. txtShouyi holds a serialized number string,
/// and idDL is internal, so Unity's serializer skips it and code must set it.
/// </summary>
[System.Serializable]
public class ItemDataGetUIDomain
{
    public int idXL;
    public string nameDL;
    public string txtLV;
    public string txtJiaGongNum;
    public string txtShouyi;
    public string txtMakeEfficiency;
    public string txtCrowedNum;
    public string txtNameDL;
    public string txtNameXL;
    public string imgIconPath;
    internal int idDL;
}
