/*
 * Spawns AIs from every attached pool when an AI arrives, and pairs with a LinkSpawnAIGetOn that
 * passes its own AI in through Next. If an AI is held at Next, the get-on side is told true and
 * the held AI is released at once. Otherwise a coroutine checks every second until one arrives.
 * Release goes through the LinkGroupSelector when present, or else through Target.CallBack, and
 * curAI is cleared afterwards.
 */
using MelroNia;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[RequireComponent(typeof(AIPool))]
public class LinkSpawnAI : LinkBase
{
    public bool AutoGoAway = false;
    List<AIPool> poolList = new List<AIPool>();
    WaitForSeconds waitForSeconds = new WaitForSeconds(1f);
    EZAILerp curAI;
    [System.NonSerialized]
    public LinkSpawnAIGetOn LinkAIGetOn;
    LinkGroupSelector groupSelector;
    bool hasSelector;

    void Awake()
    {
        base.Awake();
        poolList = GetComponents<AIPool>().ToList();
        groupSelector = GetComponent<LinkGroupSelector>();
        hasSelector = groupSelector != null;
    }

    public override void Run(EZAILerp ai)
    {
        base.Run(ai);
        curAI = ai;
        for (int i = 0; i < poolList.Count; i++)
        {
            // Each pool is restored before Create, and DoAutoGoAway is handed to Create as its
            // callback.
            poolList[i].RestorePool();
            poolList[i].Create(DoAutoGoAway);
        }
    }
    public override void Next(EZAILerp ai)
    {
        base.Next(ai);
        if (curAI)
        {
            if (LinkAIGetOn)
            {
                LinkAIGetOn.CallBack(true);
            }
            NextReal();
        }
        else
        {
            if (LinkAIGetOn)
            {
                LinkAIGetOn.CallBack(false);
            }
            StartCoroutine(iNextReal());
        }
    }
    IEnumerator iNextReal()
    {
        while (true)
        {
            yield return waitForSeconds;
            if (curAI)
            {
                if (LinkAIGetOn)
                {
                    LinkAIGetOn.RunUntilSpawnAIReach();
                }
                NextReal();
                yield break;
            }
        }
    }
    void NextReal()
    {
        if (!hasSelector)
        {
            Target.CallBack(curAI);
        }
        else
        {
            groupSelector.Next(curAI);
        }
        curAI = null;
    }
    void DoAutoGoAway()
    {
        if (AutoGoAway && curAI)
        {
            if (!hasSelector)
            {
                // Without a selector this goes through Next, so a waiting LinkSpawnAIGetOn is also
                // notified.
                Next(curAI);
            }
            else
            {
                groupSelector.Next(curAI);
            }
            curAI = null;
        }
    }
}
