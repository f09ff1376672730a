/*
 * Builds the list of blueprint entries. On Start it creates one ItemBuildUI per saved
 * ItemBuildUIDomain. With nothing saved, it instead creates itemNum fresh entries, adds them to
 * RecordManager's build dictionary, and clicks the first. Entries are keyed by idK from 1, and
 * unlocking moves forward one key at a time.
 */
using System.Collections.Generic;
using UnityEngine;
using MelroNia;
public class Canvas_buildUI : MelroNia.EZSingletonMono<Canvas_buildUI>
{
    public Transform content;
    public GameObject itemObj;
    //存储类
    private Dictionary<int, ItemBuildUIDomain> itemsDict;
    public int itemNum = 9;
    private Dictionary<int, ItemBuildUI> itemsDictUI = new Dictionary<int, ItemBuildUI>();


    private void Start()
    {
        itemsDict = RecordManager.Instance.Domain.buildDict;

        //如果含有值 
        if (itemsDict.Count > 0)
        {
            foreach (var item in itemsDict.Values)
            {
                ItemBuildUI itemUI;
                itemUI = Instantiate(itemObj, content).GetComponent<ItemBuildUI>();
                itemUI.UpdateUI(item);
                itemsDictUI.Add(item.idK, itemUI);
            }
        }
        else
        {
            //在没有预先实例化的情况下 实例化9个图纸 第一个可以点击 其余的需要等一条流水线
            Init();
        }


    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        for (int i = 0; i < itemNum; i++)
        {
            //新建数据
            ItemBuildUIDomain data = new ItemBuildUIDomain();
            data.idK = i + 1;
            //第一个可以点击
            if (data.idK == 1)
            {
                // Only entry 1 starts clickable; later entries wait for SetNextItemCanClick.
                data.isCanClick = true;
            }
            ItemBuildUI itemUI = Instantiate(itemObj, content).GetComponent<ItemBuildUI>();
            itemUI.UpdateUI(data);
            itemsDict.Add(data.idK, data);
            itemsDictUI.Add(data.idK, itemUI);
        }
        // Needs key 1 to exist, so itemNum must be at least 1.
        itemsDictUI[1].First_Build_Click();
    }

    /// <summary>
    /// 设置下一个Item 可以点击
    /// </summary>
    public void SetNextItemCanClick(int idk)
    {
        // Unlocks the entry after idk. For the last key nothing is found and nothing changes.
        idk++;
        ItemBuildUIDomain data = null;
        itemsDict.TryGetValue(idk, out data);
        if(data != null)
        {
            data.isCanClick = true;
            itemsDictUI[idk].UpdateUI(data);
        }
    }

    /// <summary>
    /// 指引下建造生产线2
    /// </summary>
    public void GuidBuyMachine()
    {
        // Needs entry 2 to exist.
        itemsDictUI[2].Btn_Build_Click();
    }





}
