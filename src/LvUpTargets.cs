/*
 * Shows the first N child targets of this object, where N comes from GlobalData according to
 * TargetType and, for gym and rest rooms, the room given by Index. Awake collects each direct
 * child's TargetBase in order. Start and Show recompute the count, Hide deactivates all children,
 * and OnEnable registers a per-type message handler so upgrades refresh the visible targets. Every
 * refresh path ends in RefreshTargets. Entrance refreshes wait half a second in a coroutine; gym
 * and rest refreshes apply at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MelroNia;


[DefaultExecutionOrder(24)]
public class LvUpTargets : MonoBehaviour
{
    public LvUpTargetEnum TargetType;
    public int Index;


    int targetCount;
    int curLevelIndex;
    List<TargetBase> TargetList = new List<TargetBase>();
    /// <summary>
    /// One cached wait object, reused by each delayed refresh instead of allocating a new one per
    /// call.
    /// </summary>
    WaitForSeconds _waitForSeconds = new WaitForSeconds(0.5f);

    void Awake()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            TargetList.Add(transform.GetChild(i).GetComponent<TargetBase>());
        }

        targetCount = TargetList.Count;
    }

    void Start()
    {
        Init();
    }

    /// <summary>
    /// An Index outside 1 to 2 for gyms, or 1 to 3 for rest rooms, runs no update and leaves the
    /// children as they are.
    /// </summary>
    public void Init()
    {
        switch (TargetType)
        {
            case LvUpTargetEnum.Entrance:
                UpdateTargets("");
                break;
            case LvUpTargetEnum.GymRoom:
                UpdateTargets_Gym();
                break;
            case LvUpTargetEnum.RestRoom:
                UpdateTargets_Rest();
                break;
        }
    }


    public void Show()
    {
        Init();
    }

    /// <summary>
    /// Hides every child regardless of level; Show brings them back by recomputing the level
    /// through Init.
    /// </summary>
    public void Hide()
    {
        foreach (TargetBase target in TargetList)
        {
            target.gameObject.SetActive(false);
        }
        TargetList[0]?.Group?.AwakeManual();
    }

    /// <summary>
    /// index reaches only the gym and rest room lookups; Entrance ignores it, and an unknown type
    /// yields -1, which makes RefreshTargets hide every child.
    /// </summary>
    int GetLevel(int index = -1)
    {
        switch (TargetType)
        {
            case LvUpTargetEnum.Entrance:
                return GlobalData.Instance.GetRuKouNum();
            case LvUpTargetEnum.GymRoom:
                return GlobalData.Instance.GetGymShjNum(index);
            case LvUpTargetEnum.RestRoom:
                return GlobalData.Instance.GetRestShjNum(index);
            default:
                return -1;
        }
    }


    /// <summary>
    /// Each room index listens for its own message, so a message for the second gym refreshes only
    /// the object whose Index is 2.
    /// </summary>
    void OnEnable()
    {
        switch (TargetType)
        {
            case LvUpTargetEnum.Entrance:
                EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(TypeOfMessage.CreateNewEntrance.ToString(), UpdateTargets, DelegeteType.SINGULAR);
                break;
            case LvUpTargetEnum.GymRoom:
                if (Index == 1)
                {
                    EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(TypeOfMessage.CreateNewFFApparatus.ToString(), UpdateTargets_Gym1, DelegeteType.SINGULAR);
                }
                else if (Index == 2)
                {
                    EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(TypeOfMessage.CreateNewSFApparatus.ToString(), UpdateTargets_Gym2, DelegeteType.SINGULAR);
                }
                break;
            case LvUpTargetEnum.RestRoom:
                if (Index == 1)
                {
                    EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(TypeOfMessage.CreateNewLoungeFirst.ToString(), UpdateTargets_Rest1, DelegeteType.SINGULAR);
                }
                else if (Index == 2)
                {
                    EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(TypeOfMessage.CreateNewLoungeSecond.ToString(), UpdateTargets_Rest2, DelegeteType.SINGULAR);
                }
                else if (Index == 3)
                {
                    EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(TypeOfMessage.CreateNewLoungeThird.ToString(), UpdateTargets_Rest3, DelegeteType.SINGULAR);
                }
                break;
        }
    }


    /// <summary>
    /// With curLevelIndex 3 and five children, children 0 to 2 are activated and 3 and 4 hidden;
    /// zero or a negative level hides all of them.
    /// </summary>
    void RefreshTargets()
    {
        for (int i = 0; i < targetCount; i++)
        {
            if (i < curLevelIndex)
            {
                TargetList[i].gameObject.SetActive(true);
            }
            else
            {
                TargetList[i].gameObject.SetActive(false);
            }
        }
        TargetList[0]?.Group?.AwakeManual();
    }

    public void UpdateTargets(string param)
    {
        StartCoroutine(iUpdateTargetsDelay());
    }

    /// <summary>
    /// The entrance count is read only after the 0.5 second wait, not at the moment the message
    /// arrived.
    /// </summary>
    IEnumerator iUpdateTargetsDelay()
    {
        yield return _waitForSeconds;
        curLevelIndex = GetLevel();
        RefreshTargets();
    }

    void UpdateTargets_Gym()
    {
        if (Index == 1)
        {
            UpdateTargets_Gym1("");
        }
        else if (Index == 2)
        {
            UpdateTargets_Gym2("");
        }
    }

    /// <summary>
    /// The room number is passed explicitly rather than taken from Index, so this method always
    /// reads room 1.
    /// </summary>
    public void UpdateTargets_Gym1(string param)
    {
        curLevelIndex = GetLevel(1);
        RefreshTargets();
    }

    public void UpdateTargets_Gym2(string param)
    {
        curLevelIndex = GetLevel(2);
        RefreshTargets();
    }

    void UpdateTargets_Rest()
    {
        if (Index == 1)
        {
            UpdateTargets_Rest1("");
        }
        else if (Index == 2)
        {
            UpdateTargets_Rest2("");
        }
        else if (Index == 3)
        {
            UpdateTargets_Rest3("");
        }
    }

    public void UpdateTargets_Rest1(string param)
    {
        curLevelIndex = GetLevel(1);
        RefreshTargets();
    }

    public void UpdateTargets_Rest2(string param)
    {
        curLevelIndex = GetLevel(2);
        RefreshTargets();
    }

    public void UpdateTargets_Rest3(string param)
    {
        curLevelIndex = GetLevel(3);
        RefreshTargets();
    }
}
