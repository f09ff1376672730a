/*
 * Scene singleton that resolves target groups from a TargetEnum, or from its name, through the
 * TargetGroupManager's TargetGroupDic.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MelroNia;
public class EZPath : EZSingletonMono<EZPath>
{
    public TargetGroupManager targetGroupMgr;
    public TargetGroupManager TargetGroupMgr
    {
        get
        {
            // Falls back to a scene search when unassigned and caches the result for later calls.
            if (!targetGroupMgr)
            {
                targetGroupMgr = FindObjectOfType<TargetGroupManager>();
            }
            return targetGroupMgr;
        }
    }

    public Dictionary<int, EZAILerp> AIDic;

    public TargetGroupBase GetTargetGroup(TargetEnum targetEnum)
    {
        return TargetGroupMgr.TargetGroupDic[targetEnum];
    }
    public TargetGroupBase GetTargetGroup(string enumStr)
    {
        return TargetGroupMgr.TargetGroupDic[StringToTargetEnum(enumStr)];
    }

    public TargetEnum StringToTargetEnum(string enumStr)
    {
        // A name that fails to parse is logged and treated as TargetEnum.None; parsing is
        // case-sensitive.
        var targetEnum = TargetEnum.None;
        try
        {
            targetEnum = (TargetEnum)Enum.Parse(typeof(TargetEnum), enumStr);
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
        }
        return targetEnum;
    }
}
