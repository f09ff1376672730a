/*
 * In Start, links this target to GetOnTarget's LinkSpawnAI, then on arrival hands the AI to that
 * LinkSpawnAI's Next. Once the spawn side holds an AI, this target is emptied, its connect-full
 * flag is cleared and its own AI is destroyed.
 */
using MelroNia;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class LinkSpawnAIGetOn : LinkBase
{
    public TargetBase GetOnTarget = null;
    LinkSpawnAI linkSpawnAI;
    EZAILerp curAI;

    void Start()
    {
        Target.LinkTarget = GetOnTarget;
        linkSpawnAI = GetOnTarget.GetComponent<LinkSpawnAI>();
        linkSpawnAI.LinkAIGetOn = this;
    }

    public override void Run(EZAILerp ai)
    {
        base.Run(ai);
        curAI = ai;
        linkSpawnAI.Next(ai);
    }

    /// <summary>
    /// A false argument leaves the AI in place; LinkSpawnAI later calls RunUntilSpawnAIReach
    /// instead.
    /// </summary>
    public void CallBack(bool spawnAIReach)
    {
        if (spawnAIReach)
        {
            Target.IsEmpty = true;
            Target.IsConnectFull = false;
            curAI.DestroySelf();
        }
    }

    public void RunUntilSpawnAIReach()
    {
        Target.IsEmpty = true;
        Target.IsConnectFull = false;
        curAI.DestroySelf();
    }

    void DestroyDelayStartCoroutine()
    {
        StartCoroutine(DestroyDelay(curAI));
    }
    IEnumerator DestroyDelay(EZAILerp ai)
    {
        yield return null;
        EZPool.Instance.Destory(ai.gameObject);
    }
}
