/*
 * Hands out floating icons from the fixed pool iconList. Each icon handed out is recorded in
 * usedList, so it is not given to a different item type.
 */
using System.Collections.Generic;
using TabToySpace;
using UnityEngine;

public class Canvas_FlowIcon : MonoBehaviour
{
    public static Canvas_FlowIcon InstanceK;

    public List<ItemFlowIconUI> iconList;

    [HideInInspector]
    public List<ItemFlowIconUI> usedList;

    #region 生命周期

    private void Awake()
    {
        InstanceK = this;
        usedList = new List<ItemFlowIconUI>();
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    #endregion 生命周期

    /// <summary>
    /// Walks iconList in order and returns the first icon that is either already used for the same
    /// itemType or not used at all; icons used for another type are skipped. Example: with A used
    /// for type X and B free, asking for X returns A, and asking for Y returns B, which is then
    /// marked used.
    /// </summary>
    public ItemFlowIconUI GetAvailableIcon(RecruitItemTypeEnum itemType)
    {
        ItemFlowIconUI itemResult = null;

        bool canAdd;

        foreach (ItemFlowIconUI itemPot in iconList)
        {
            canAdd = true;
            foreach (ItemFlowIconUI usedPot in usedList)
            {
                if (itemPot.idK == usedPot.idK)
                {
                    if (usedPot.showType == itemType)
                    {
                        itemResult = usedPot;
                        canAdd = false;
                        break;
                    }
                    else
                    {
                        canAdd = false;
                        break;
                    }
                }
            }
            if (itemResult != null)
            {
                break;
            }
            if (canAdd == true)
            {
                itemResult = itemPot;
                break;
            }
        }
        if (!usedList.Contains(itemResult))
        {
            usedList.Add(itemResult);
        }
        return itemResult;
    }
}
