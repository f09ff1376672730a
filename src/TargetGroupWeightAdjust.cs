/*
 * Keeps the sibling TargetGroupBase's Weight at its Start value plus the ConnectWeights entry of
 * each ConnectObjects item that is active, recomputed every 100th frame.
 */
using MelroNia;
using System.Collections.Generic;
using UnityEngine;

public class TargetGroupWeightAdjust : MonoBehaviour
{
    [Tooltip("关联对象：如果对应对象为显示状态，则加上 PlusWeights 中对应位置的权重。注意，这里是累加的")]
    public List<GameObject> ConnectObjects=new List<GameObject>();
    public List<float> ConnectWeights=new List<float>();
    TargetGroupBase targetGroupBase;
    float originWeight=0f;
    float addWeight=0f;
    int connectCount=0;
    void Start()
    {
        targetGroupBase = GetComponent<TargetGroupBase>();
        originWeight = targetGroupBase.Weight;
        connectCount = ConnectObjects.Count;
    }

    void Update()
    {
        //每100帧执行一次
        if (Time.frameCount % 100 == 0)
        {
            // Each pass starts again from the original weight, so additions never pile up.
            // Example: original weight 2 and weights 1 and 3, with only the second object active,
            // gives 5.
            addWeight = originWeight;
            for (int i = 0; i < connectCount; i++)
            {
                if (ConnectObjects[i].activeInHierarchy)
                {
                    addWeight += ConnectWeights[i];
                }
            }
            targetGroupBase.Weight = addWeight;
        }
    }
}
