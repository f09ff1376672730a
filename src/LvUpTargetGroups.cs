/*
 * Activates this object's child target groups in step with a level read from GlobalData, chosen by
 * TargetGroupType. Awake collects the TargetGroupBase of each direct child in order. Start applies
 * the current level, and OnEnable registers a message handler that re-reads the level when a
 * wardrobe or car-park message arrives. The first curLevelIndex children are shown and the rest
 * hidden, then the first group's area is set up again.
 */
using System.Collections.Generic;
using UnityEngine;
using MelroNia;


/// <summary>
/// A positive execution order places this script's Awake and Start after default-order scripts in
/// the same frame.
/// </summary>
[DefaultExecutionOrder(24)]
public class LvUpTargetGroups : MonoBehaviour
{
    public LvUpTargetGroupEnum TargetGroupType;
    int targetGroupCount;
    int curLevelIndex;
    List<TargetGroupBase> TargetGroupList = new List<TargetGroupBase>();

    void Awake()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            TargetGroupList.Add(transform.GetChild(i).GetComponent<TargetGroupBase>());
        }

        targetGroupCount = TargetGroupList.Count;
    }

    void Start()
    {
        Init();
    }

    /// <summary>
    /// A level of zero or below, including -1 for an unmapped type, leaves the children in their
    /// scene state at start.
    /// </summary>
    void Init()
    {
        int levelIndex = GetLevel();
        if (GetLevel() > 0)
        {
            UpdateTargets(levelIndex);
        }
    }

    int GetLevel()
    {
        switch (TargetGroupType)
        {
            case LvUpTargetGroupEnum.Wardrobe:
                return GlobalData.Instance.GetGYSLV();
            case LvUpTargetGroupEnum.CarPark:
                return GlobalData.Instance.GetParklotLV();
            default:
                return -1;
        }
    }

    void OnEnable()
    {
        switch (TargetGroupType)
        {
            case LvUpTargetGroupEnum.Wardrobe:
                EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(TypeOfMessage.CreateNewWardrobe.ToString(), UpdateTargets, DelegeteType.SINGULAR);
                break;
            case LvUpTargetGroupEnum.CarPark:
                EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(TypeOfMessage.UpdateCarParkTargets.ToString(), UpdateTargets, DelegeteType.SINGULAR);
                break;
        }

    }

    /// <summary>
    /// The string argument is ignored and the level is read again from GlobalData, so the message
    /// only signals that a refresh is due.
    /// </summary>
    public void UpdateTargets(string levelIndex)
    {
        curLevelIndex = GetLevel();
        for (int i = 0; i < targetGroupCount; i++)
        {
            if (i < curLevelIndex)
            {
                TargetGroupList[i].gameObject.SetActive(true);
            }
            else
            {
                TargetGroupList[i].gameObject.SetActive(false);
            }
        }
        TargetGroupList[0]?.Area?.AwakeManual();
    }

    void UpdateTargets(int levelIndex)
    {
        curLevelIndex = levelIndex;
        for (int i = 0; i < targetGroupCount; i++)
        {
            if (i < curLevelIndex)
            {
                TargetGroupList[i].gameObject.SetActive(true);
            }
            else
            {
                TargetGroupList[i].gameObject.SetActive(false);
            }
        }
        TargetGroupList[0]?.Area?.AwakeManual();
    }
}
