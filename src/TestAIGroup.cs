/*
 * Collects the EZAILerp of each direct child active at Awake; the button handler tells every one
 * to move to its next target with false.
 */
using System.Collections.Generic;
using MelroNia;
using UnityEngine;
using UnityEngine.Events;

public class TestAIGroup : MonoBehaviour
{
    private List<EZAILerp> aiList = new List<EZAILerp>();
    private void Awake()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject AIGameObject = transform.GetChild(i).gameObject;
            // Children activated after Awake are never added.
            if (AIGameObject.activeInHierarchy)
            {
                if (AIGameObject.GetComponent<EZAILerp>())
                {
                    aiList.Add(AIGameObject.GetComponent<EZAILerp>());
                }
            }
        }
    }
    public void OnSearchPathBtnClicked()
    {
        //搜寻路径 确认终点
        foreach (var ai in aiList)
        {
            ai.MoveToNextTarget(false);
        }
    }
}
