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
                ItemBuildUI obj;
                obj = Instantiate(itemObj, content).GetComponent<ItemBuildUI>();
                obj.UpdateUI(item);
                itemsDictUI.Add(item.idK, obj);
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
            ItemBuildUIDomain tmpData = new ItemBuildUIDomain();
            tmpData.idK = i + 1;
            //第一个可以点击
            if (tmpData.idK == 1)
            {
                tmpData.isCanClick = true;
            }
            ItemBuildUI obj = Instantiate(itemObj, content).GetComponent<ItemBuildUI>();
            obj.UpdateUI(tmpData);
            itemsDict.Add(tmpData.idK, tmpData);
            itemsDictUI.Add(tmpData.idK, obj);
        }
        itemsDictUI[1].First_Build_Click();
    }

    /// <summary>
    /// 设置下一个Item 可以点击
    /// </summary>
    public void SetNextItemCanClick(int idk)
    {
        idk++;
        ItemBuildUIDomain tmpData = null;
        itemsDict.TryGetValue(idk, out tmpData);
        if(tmpData != null)
        {
            tmpData.isCanClick = true;
            itemsDictUI[idk].UpdateUI(tmpData);
        }
    }

    /// <summary>
    /// 指引下建造生产线2
    /// </summary>
    public void GuidBuyMachine()
    {
        itemsDictUI[2].Btn_Build_Click();
    }





}
