/*
 * Fills a list with showMaxCount randomly drawn recruit offers and lets the player pay diamonds to
 * redraw them. Each draw first picks a background tier by weighted roll, then picks a random
 * RecuitData from that tier. Init rejects any draw that matches the record already saved for that
 * item type or that is already on screen, and retries until the count is met. A refresh destroys
 * and rebuilds the items in itemsDictUI. Update toggles the refresh button by diamond balance
 * every frame, and EnableK asks existing items to redraw themselves when the panel is shown again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TabToySpace;
using MelroNia;

public class Canvas_recruitUI : MonoBehaviour,EnableDisableK
{
    public GameObject itemObj;
    public Transform content;
    public int showMaxCount = 4;
    public Button btnFresh;
    /// <summary>
    /// Keyed by RecuitData ID, which is what keeps the on-screen offers distinct.
    /// </summary>
    Dictionary<int, ItemRecruitUI> itemsDictUI = new Dictionary<int, ItemRecruitUI>();
    bool isInit;
    // Start is called before the first frame update
    void Start()
    {
        // EnableK skips refreshing items until this is set.
        isInit = true;
        Init();
        btnFresh.onClick.AddListener(Btn_Fresh_Click);
    }

    void Btn_Fresh_Click()
    {
        // Old items are destroyed only after the deduction succeeds, so a failed payment leaves
        // the list untouched.
        if (GlobalData.Instance.MinusDiamondK(ConfigManager.CostDiaRecruit) == true)
        {
            foreach (ItemRecruitUI i in itemsDictUI.Values)
            {
                Destroy(i.gameObject);
            }
            // Without clearing, the duplicate check in Init would reject the new draws by their
            // old IDs.
            itemsDictUI.Clear();
            Init();
        }

    }
    void Init()
    {
        for (int i = 1; i <= showMaxCount; i++)
        {
            RecuitData itemData = RandomRecuit();
            if (GlobalData.Instance.saveDomain.recruitDict.ContainsKey((RecruitItemTypeEnum)itemData.itemType) == true)
            {
                if (GlobalData.Instance.saveDomain.recruitDict[(RecruitItemTypeEnum)itemData.itemType].idK == itemData.ID)
                {
                    // Decrementing keeps a rejected draw from using up a slot, so the loop runs
                    // until showMaxCount offers are accepted.
                    i--;
                    continue;
                }
            }
            if (itemsDictUI.ContainsKey(itemData.ID) == true)
            {
                i--;
                continue;
            }
            if (itemData != null)
            {
                GameObject obj = GameObject.Instantiate(itemObj, content);
                ItemRecruitUI item = obj.GetComponent<ItemRecruitUI>();
                item.UpdateUI(itemData);
                itemsDictUI.Add(itemData.ID, item);
            }
        }


    }


    RecuitData RandomRecuit()
    {
        int idPiC = -1;
        int weightTotal = 1000;
        // The int overload excludes the upper bound, so roll is 1 to 1000. That gives tier 1 for
        // 1-260 (26%), tier 2 for 261-530 (27%), tier 3 for 531-800 (27%), tier 4 for 801-950
        // (15%) and tier 5 for 951-1000 (5%); for example, a roll of 812 gives tier 4.
        int roll=Random.Range(1, weightTotal + 1);
        if(roll <= 260)
        {
            idPiC = 1;
        }
        else if(roll <= 530)
        {
            idPiC = 2;
        }
        else if(roll <= 800)
        {
            idPiC = 3;
        }
        else if(roll <=950)
        {
            idPiC = 4;
        }
        else if(roll <= 1000)
        {
            idPiC = 5;
        }

        List<RecuitData> listData =new List<RecuitData>();
        listData.Clear();
        foreach (RecuitData data in MelroNia.EZSingleton<TabToySpace.MelroNia.EZTable>.Instance.GameTable.RecuitDataByID.Values)
        {
            // picBg is stored as text, so the tier number is turned into a string such as "3" for
            // the comparison.
            if (data.picBg == idPiC + "")
            {
                listData.Add(data);

            }
        }
        // Reuses roll as an index; the exclusive upper bound keeps it within the filtered list.
        roll = Random.Range(0, listData.Count);
        return listData[roll];
    }
    // Update is called once per frame
    void Update()
    {
        CheckMoneyEnough();
    }
    void CheckMoneyEnough()
    {
        // Uses the same ConfigManager.CostDiaRecruit threshold that Btn_Fresh_Click deducts.
        if (GlobalData.Instance.saveDomain.currency.diamond >= ConfigManager.CostDiaRecruit)
        {
            btnFresh.enabled = true;
            btnFresh.GetComponent<Image>().color = MelroNia.EZSingletonMono<UIManagerK>.Instance.red;
        }
        else
        {
            btnFresh.enabled = false;
            btnFresh.GetComponent<Image>().color = MelroNia.EZSingletonMono<UIManagerK>.Instance.gray;
        }
    }
    public void EnableK()
    {
        if (isInit== true)
        {
            foreach (ItemRecruitUI i in itemsDictUI.Values)
            {
                // The parameterless overload redraws each item from the data it already holds,
                // without new draws.
                i.UpdateUI();
            }
        }
    }
    public void DisableK()
    {

    }


}
