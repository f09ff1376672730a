/*
 * Builds the shop list. It removes rows left from an earlier build, then walks the config ids from
 * 1 to the ShopData count and spawns a row for each qualifying item. Ids 1–3 always qualify, and
 * later ids qualify only when CanBorn finds saved upgrade data for the item. Init is public, so it
 * can be called again to rebuild the list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using MelroNia;
using System.Numerics;
using DG.Tweening;
using TabToySpace;
using TabToySpace.MelroNia;

public class Canvas_shopUI : MonoBehaviour
{
    public static Canvas_shopUI InstanceK;


    // 控件 
    public GameObject itemObj;
    // content
    public Transform content;
    //读取数据
    [HideInInspector]
    public Dictionary<int, ItemShopDomain> shopDictSave;

    private List<GameObject> objList;

    void Awake()
    {
        InstanceK = this;
        objList = new List<GameObject>();
    }
    void Start()
    {
        Init();
    }

    public void Init()
    {
        // Destroying the old rows before clearing the list stops a rebuild from leaving duplicate
        // rows under content.
        foreach (GameObject item in objList)
        {
            Destroy(item);
        }
        objList.Clear();
        //通过生成1-3级物品，添加展示内容
        for (int i = 1; i <= EZTable.Instance.GameTable.ShopData.Count; i++)
        {

            //稍后判断出生条件
            ShopData dataC = null;

            // Assumes the ids are numbered 1 to Count. An id missing from the table gives a null
            // dataC.
            EZTable.Instance.GameTable.ShopDataByID.TryGetValue(i, out dataC);
            
            // The short-circuit means CanBorn is never called for the first three ids.
            if ((i <= 3) || (CanBorn(dataC)))
            {
                if (dataC != null)
                {

                    GameObject obj = Instantiate(itemObj, content);

                    //更新UI
                    obj.GetComponent<ItemShopUI>().UpdateUI(dataC);

                    objList.Add(obj);
                }
            }

        }

    }

    //判断该事件是否出生
    private bool CanBorn(ShopData data)
    {
        // 找工序工段名，然后查对应存储数据
        int gongxuNum = KingExtension.GetGongXuNumBgString(EZLocalization.Instance.GetRightLanguage(data.NameKey));
        if (gongxuNum == -1)
        {
            return false;
        }
        ItemUpgradeUIDomain dataD = null;

        // The item appears only once the save has an upgrade entry for that number.
        GlobalData.Instance.saveDomain.upgradeDict.TryGetValue(gongxuNum, out dataD);
        if (dataD == null)
        {
            return false;
        }

        return true;
    }
}
