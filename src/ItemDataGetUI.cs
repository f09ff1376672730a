/*
 * Fills one machine's stats card from an ItemDataGetUIDomain passed to UpdateUI, which must run
 * before the first Update because Update reads the stored record. Every frame the occupancy text
 * is rebuilt as the sum of GlobalData's four counters for the card's idDL, shown out of 32. The
 * upgrade button hides the data panel, records the machine name in RecordManager and opens the
 * upgrade panel on that machine.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System.Numerics;
using TabToySpace;
using MelroNia;

public class ItemDataGetUI : MonoBehaviour
{
    public TextMeshProUGUI txtGrade;
    public TextMeshProUGUI txtJiaGongNum;
    public TextMeshProUGUI txtShouyi;
    public TextMeshProUGUI txtMakeEfficiency;
    public TextMeshProUGUI txtCrowedNum;
    public TextMeshProUGUI txtTitle;
    public TextMeshProUGUI txtDes;

    public Image imgXL;//升级线路的图片
    public Image imgBg;//卡片的背景

    public Button btnUpgrade;

    private ItemDataGetUIDomain data1;

    private float timer;

    // Start is called before the first frame update
    void Start()
    {
        btnUpgrade.onClick.AddListener(Btn_Upgrade_Click);
        timer = 0;
    }

    void Btn_Upgrade_Click()
    {
        // The flag is set before DATAGET hides, and the name is stored in RecordManager before the
        // upgrade panel is shown and told which machine to display.
        Canvas_DataGetUI.Instance.showUpgrade = true;
        UIManagerK.Instance.Hide(CanvasTypeK.DATAGET, true, 0.4f);
        RecordManager.Instance.nameDLClick = data1.nameDL;
        UIManagerK.Instance.Show(CanvasTypeK.UPGRADE);
        Canvas_UpgradeUI.Instance.ShowWhichMachine(data1.nameDL);
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        // Rebuilt every frame so occupancy follows GlobalData without needing an event.
        txtCrowedNum.text = SetMachineCrowedNum(data1.idDL) + "/32";
    }



    public void UpdateUI(ItemDataGetUIDomain data)
    {
        data1 = data;
        txtGrade.text = data1.txtLV;
        // The processing count is shown against ConfigManager's LiuShuiXianNumMax.
        txtJiaGongNum.text = data1.txtJiaGongNum + "/" + EZSingleton<ConfigManager>.Instance.LiuShuiXianNumMax;
        // Income arrives as a serialized number string and is parsed, then re-serialized into
        // display form.
        txtShouyi.text = EZNumber.serializeNumber(EZNumber.DeserializeNumber(data1.txtShouyi));
        txtMakeEfficiency.text = data1.txtMakeEfficiency;
        txtTitle.text = data1.txtNameDL;
        txtDes.text = data1.txtNameXL;

        SetRightPic();
    }

    private void SetRightPic()
    {
        // The background comes from the config row for idDL under "ui/图标/" plus nameK, while the
        // line image uses the full path held in the record.
        BuildCanavsConfigData config = MelroNia.EZSingleton<TabToySpace.MelroNia.EZTable>.Instance.GameTable.BuildCanavsConfigDataByid[data1.idDL];
        string pathBg = "ui/图标/" + config.nameK + "/" + config.imgIconBg;
        Sprite spriteBg = MelroNia.EZSingletonMono<MelroNia.EZResource>.Instance.LoadRes<Sprite>(pathBg);
        imgBg.sprite = spriteBg;

        Sprite spriteXL = MelroNia.EZSingletonMono<MelroNia.EZResource>.Instance.LoadRes<Sprite>(data1.imgIconPath);
        // A missing line sprite is logged and the old sprite is kept.
        if (spriteXL != null)
        {
            imgXL.sprite = spriteXL;
        }
        else
        {
            Debug.LogError(this.GetType() + "-没有找见对应的图片-" + "Canvas_popupUI");
        }
    }

    public  int SetMachineCrowedNum(int machineNum)
    {
        // Sums the four counters for machines 1 to 9; machine 3 gives UsedMachine3_1 through
        // UsedMachine3_4, and any other number gives 0.
        int result = 0;
        if (machineNum == 1)
        {
            result = GlobalData.Instance.UsedMachine1_1 + GlobalData.Instance.UsedMachine1_2 + GlobalData.Instance.UsedMachine1_3 + GlobalData.Instance.UsedMachine1_4;
        }
        else if (machineNum == 2)
        {
            result = GlobalData.Instance.UsedMachine2_1 + GlobalData.Instance.UsedMachine2_2 + GlobalData.Instance.UsedMachine2_3 + GlobalData.Instance.UsedMachine2_4;

        }
        else if (machineNum == 3)
        {
            result = GlobalData.Instance.UsedMachine3_1 + GlobalData.Instance.UsedMachine3_2 + GlobalData.Instance.UsedMachine3_3 + GlobalData.Instance.UsedMachine3_4;

        }
        else if (machineNum == 4)
        {
            result = GlobalData.Instance.UsedMachine4_1 + GlobalData.Instance.UsedMachine4_2 + GlobalData.Instance.UsedMachine4_3 + GlobalData.Instance.UsedMachine4_4;

        }
        else if (machineNum == 5)
        {
            result = GlobalData.Instance.UsedMachine5_1 + GlobalData.Instance.UsedMachine5_2 + GlobalData.Instance.UsedMachine5_3 + GlobalData.Instance.UsedMachine5_4;

        }
        else if (machineNum == 6)
        {
            result = GlobalData.Instance.UsedMachine6_1 + GlobalData.Instance.UsedMachine6_2 + GlobalData.Instance.UsedMachine6_3 + GlobalData.Instance.UsedMachine6_4;

        }
        else if (machineNum == 7)
        {
            result = GlobalData.Instance.UsedMachine7_1 + GlobalData.Instance.UsedMachine7_2 + GlobalData.Instance.UsedMachine7_3 + GlobalData.Instance.UsedMachine7_4;

        }
        else if (machineNum == 8)
        {
            result = GlobalData.Instance.UsedMachine8_1 + GlobalData.Instance.UsedMachine8_2 + GlobalData.Instance.UsedMachine8_3 + GlobalData.Instance.UsedMachine8_4;

        }
        else if (machineNum == 9)
        {
            result = GlobalData.Instance.UsedMachine9_1 + GlobalData.Instance.UsedMachine9_2 + GlobalData.Instance.UsedMachine9_3 + GlobalData.Instance.UsedMachine9_4;

        }
        return result;
    }



}
