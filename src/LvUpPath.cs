/*
 * Shows or hides lists of waypoint targets and target groups according to a level, and rewrites
 * the money and time values on effect components attached to targets. UpdateTarget activates the
 * first levelIndex entries of each list, then re-runs setup on the first entry's group or area
 * through AwakeManual. UpdateData walks the direct targets plus every target inside both group
 * lists. Start caches the list counts, so UpdateTarget relies on Start having run and on the lists
 * keeping their size afterwards.
 */
using System.Collections.Generic;
using UnityEngine;
using MelroNia;




public class LvUpPath : MonoBehaviour
{
    [Tooltip("显示小于等级的路点，隐藏大于等级的路点")]
    public List<TargetBase> LvUpTargetList = new List<TargetBase>();
    [Tooltip("显示小于等级的路点组，隐藏大于等级的路点组")]
    public List<TargetGroupBase> LvUpTargetGroupList = new List<TargetGroupBase>();
    [Tooltip("升级后，需要刷新金钱、时间等顺序的路点组")]
    public List<TargetGroupBase> ActionTargetGroupList = new List<TargetGroupBase>();

    int targetCount;
    int targetGroupCount;
    int level;
    ActionEffectMoneyText actionMoney;
    ActionEffectProgress actionProgress;

    void Start()
    {
        targetCount = LvUpTargetList.Count;
        targetGroupCount = LvUpTargetGroupList.Count;
    }

    /// <summary>
    /// With level 2 and five targets, indices 0 and 1 are activated and 2 to 4 are deactivated;
    /// level 0 hides them all.
    /// </summary>
    public void UpdateTarget(int levelIndex)
    {
        level = levelIndex;
        for (int i = 0; i < targetCount; i++)
        {
            if (i < level)
            {
                LvUpTargetList[i].gameObject.SetActive(true);
            }
            else
            {
                LvUpTargetList[i].gameObject.SetActive(false);
            }
        }
        LvUpTargetList[0]?.Group?.AwakeManual();
        
        for (int i = 0; i < targetGroupCount; i++)
        {
            if (i < level)
            {
                LvUpTargetGroupList[i].gameObject.SetActive(true);
            }
            else
            {
                LvUpTargetGroupList[i].gameObject.SetActive(false);
            }
        }
        LvUpTargetGroupList[0]?.Area?.AwakeManual();
    }

    public void UpdateData()
    {
        foreach (TargetBase target in LvUpTargetList)
        {
            UpdateTargetData(target);
        }

        foreach (TargetGroupBase group in LvUpTargetGroupList)
        {
            foreach (TargetBase target in group.TargetList)
            {
                UpdateTargetData(target);
            }
        }

        foreach (TargetGroupBase group in ActionTargetGroupList)
        {
            foreach (TargetBase target in group.TargetList)
            {
                UpdateTargetData(target);
            }
        }
    }

    /// <summary>
    /// Reuses the actionMoney and actionProgress fields as scratch; either component may be absent,
    /// and then that value is skipped.
    /// </summary>
    void UpdateTargetData(TargetBase target)
    {
        actionMoney = target.GetComponent<ActionEffectMoneyText>();
        if (actionMoney)
        {
            actionMoney.MoneyString = GetMoney();
        }
        actionProgress = target.GetComponent<ActionEffectProgress>();
        if (actionProgress)
        {
            actionProgress.ProgressTime = GetTime();
        }
    }

    /// <summary>
    /// Returns a fixed amount, so every money effect gets the same string.
    /// </summary>
    string GetMoney()
    {
        return "100";
    }

    float GetTime()
    {
        return 3;
    }
}
