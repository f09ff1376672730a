/*
 * Gives an agent a random material from MaterialList on reaching and/or leaving this point, as set
 * by ReachChange and LeaveChange, on the renderer of its child named "rrr".
 */
using System.Collections.Generic;
using UnityEngine;

public class ActionChangeMaterial : ActionBase
{
    public bool ReachChange;
    public List<Material> MaterialList = new List<Material>();
    public bool LeaveChange;

    int materialCount;
    SkinnedMeshRenderer meshRenderer;

    void Awake()
    {
        // The count is cached once here, so list changes after Awake go unseen; an empty list
        // makes both actions do nothing.
        materialCount = MaterialList.Count;
    }

    void Start()
    {
        Init();
        if (ReachChange)
        {
            link.RunAction += ReachAction;
        }

        if (LeaveChange)
        {
            link.NextAction += LeaveAction;
        }
    }

    protected override void ReachAction(MelroNia.EZAILerp ai)
    {
        if (materialCount > 0)
        {
            meshRenderer = ai.transform.Find("rrr").GetComponent<SkinnedMeshRenderer>();
            // Integer Random.Range excludes the upper bound, so with 3 materials the index is 0, 1
            // or 2.
            meshRenderer.material = MaterialList[Random.Range(0, materialCount)];
        }
    }

    protected override void LeaveAction(MelroNia.EZAILerp ai)
    {
        if (materialCount > 0)
        {
            meshRenderer = ai.transform.Find("rrr").GetComponent<SkinnedMeshRenderer>();
            meshRenderer.material = MaterialList[Random.Range(0, materialCount)];
        }
    }
}
