/*
 * Builds a dictionary from TargetType to route-point group by walking this object's hierarchy at
 * Start, with execution order 90; other code may add or remove groups afterwards.
 */
using MelroNia;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 路点组管理。
/// 1、将所有的路点组加入字典
/// </summary>
[DefaultExecutionOrder(90)]
public class TargetGroupManager : MonoBehaviour
{
    [HideInInspector]
    [System.NonSerialized]
    public Dictionary<TargetEnum, TargetGroupBase> TargetGroupDic = new Dictionary<TargetEnum, TargetGroupBase>();
    private Transform _transform;

    private void Start()
    {
        _transform = transform;
        InitTargetGroup(_transform);
    }

    /// <summary>
    /// 初始化路点组：遍历一遍所有路点组，将其放入字典
    /// </summary>
    public void InitTargetGroup(Transform trans)
    {
        int count = trans.childCount;
        for (int i = 0; i < count; i++)
        {
            var child = trans.GetChild(i);
            var childGroup = child.GetComponent<TargetGroupBase>();
            // A child carrying a TargetGroupBase is registered and its own children are not
            // searched; a child without one is searched recursively.
            if (childGroup)
            {
                //只有激活状态的才能加入
                if (childGroup.gameObject.activeInHierarchy)
                {
                    // On a duplicate TargetType the first group found stays registered and the
                    // later one is only logged.
                    if (TargetGroupDic.ContainsKey(childGroup.TargetType))
                    {
                        Debug.LogError($"ERROR：InitTargetGroup() 重复包含路点组名称：{childGroup.TargetType}");
                    }
                    else
                    {
                        TargetGroupDic.Add(childGroup.TargetType, childGroup);
                    }
                }
            }
            else
            {
                InitTargetGroup(child);
            }
        }
    }

    public void AddTargetGroup(TargetGroupBase targetGroup)
    {
        // Dictionary.Add throws if this TargetType is already registered.
        TargetGroupDic.Add(targetGroup.TargetType, targetGroup);
    }

    public void RemoveTargetGroup(TargetGroupBase targetGroup)
    {
        // Removes by TargetType alone, whichever group instance is stored under it.
        TargetGroupDic.Remove(targetGroup.TargetType);
    }
}
