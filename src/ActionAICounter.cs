/*
 * Keeps occupancy figures in GlobalData in step with the visitors who use one spot, chosen by
 * AICounterType. Without a TargetQueue on the same object, Start hooks ReachAction onto
 * link.RunAction and LeaveAction onto link.NextAction, each only if its flag is set. So a visitor
 * arriving or leaving reaches UpdateCount through those events. On a queue object nothing is
 * hooked, and the figure changes only when other code calls UpdateCount directly. CarPark,
 * Wordrabe, GymRoom and RestRoom values are running totals moved by one, while Entrance and
 * Machine values are overwritten with the count the caller passes.
 */
using MelroNia;
using UnityEngine;

/// <summary>
/// The component keeps no count of its own; every change lands in the shared GlobalData.Instance,
/// so two components with the same AICounterType both move the same figure.
/// </summary>
public class ActionAICounter : ActionBase
{
    // 计数器类型
    public AICounterEnum AICounterType;
    // 检测到达执行点
    public bool CountReach=false;
    // 检测离开
    public bool CountLeave=false;
    // 是否是在队列中
    private bool isQueue;
    
    /// <summary>
    /// Subscriptions are made once, here, so changing CountReach, CountLeave or adding a
    /// TargetQueue after Start does not add or remove any handler.
    /// </summary>
    void Start()
    {
        // Init from the base class runs before link is touched below, so whatever it prepares is
        // in place before the handlers are added.
        Init();

        // 获取的不为空，说明是在队列中
        isQueue = gameObject.GetComponent<TargetQueue>()!=null;
        // With a TargetQueue present this returns before either event is hooked, even when
        // CountReach or CountLeave is true.
        if (isQueue) return;
        // Reach and leave are hooked independently; with both set, a visitor's arrival and
        // departure cancel out for the step-by-one types, e.g. UsedCarNum 3 becomes 4 on arrival
        // and returns to 3 on leaving, while with only CountReach set it only grows.
        if (CountReach)
        {
            // RunAction is the event that fires ReachAction for a visitor at this spot.
            link.RunAction += ReachAction;
        }
        if (CountLeave)
        {
            // NextAction is the event that fires LeaveAction, so only CountLeave makes departures
            // lower the figure.
            link.NextAction += LeaveAction;    
        }
    }

    /// <summary>
    /// The arriving visitor passed in is not used; only the fact of arrival matters.
    /// </summary>
    protected override void ReachAction(EZAILerp ai)
    {
        // No count is given, so the default of -1 reaches UpdateCount; only the Entrance and
        // Machine cases read that value.
        UpdateCount(true);
    }

    /// <summary>
    /// The leaving visitor passed in is not used either.
    /// </summary>
    protected override void LeaveAction(EZAILerp ai)
    {
        // As with arrival, the default count of -1 is what the Entrance and Machine cases would
        // store from this call.
        UpdateCount(false);
    }

    // 更新人数, true增加 false减少
    public void UpdateCount(bool isAdd, int count=-1)
    {
        // Exactly one GlobalData field is written per call; an AICounterEnum value with no case
        // below leaves every figure unchanged.
        switch (AICounterType)
        {
            // Step-by-one case: count is ignored and nothing keeps the total at or above zero, so
            // more leaves than arrivals take UsedCarNum negative.
            case AICounterEnum.CarPark:
                // 车位
                if (isAdd)
                {
                    // One arriving visitor adds one, e.g. 2 becomes 3.
                    GlobalData.Instance.UsedCarNum += 1;
                }
                else
                {
                    // One leaving visitor takes one away, e.g. 3 becomes 2.
                    GlobalData.Instance.UsedCarNum -= 1;
                }
                break;
            // Wordrabe moves UsedGYSBox, a field whose name does not match the enum value, by one
            // in the same way as CarPark.
            case AICounterEnum.Wordrabe:
                // 衣柜
                if (isAdd)
                {
                    GlobalData.Instance.UsedGYSBox += 1;
                }
                else
                {
                    GlobalData.Instance.UsedGYSBox -= 1;
                }
                break;
            // GymRoom1 and GymRoom2 each keep a separate total, moved by one per arrival or
            // departure.
            case AICounterEnum.GymRoom1:
                if (isAdd) 
                {
                    GlobalData.Instance.UsedGymRoom1 += 1;
                } else 
                {
                    GlobalData.Instance.UsedGymRoom1 -= 1;
                }
                break;
            // Same step-by-one rule as GymRoom1, on UsedGymRoom2.
            case AICounterEnum.GymRoom2:
                if (isAdd) 
                {
                    GlobalData.Instance.UsedGymRoom2 += 1;
                } else 
                {
                    GlobalData.Instance.UsedGymRoom2 -= 1;
                }
                break;
            // RestRoom1 to RestRoom3 follow the same step-by-one rule, each on its own
            // UsedRestRoom field.
            case AICounterEnum.RestRoom1:
                if (isAdd) 
                {
                    GlobalData.Instance.UsedRestRoom1 += 1;
                } else 
                {
                    GlobalData.Instance.UsedRestRoom1 -= 1;
                }
                break;
            // Same rule as RestRoom1, on UsedRestRoom2.
            case AICounterEnum.RestRoom2:
                if (isAdd) 
                {
                    GlobalData.Instance.UsedRestRoom2 += 1;
                } else 
                {
                    GlobalData.Instance.UsedRestRoom2 -= 1;
                }
                break;
            // Same rule as RestRoom1, on UsedRestRoom3.
            case AICounterEnum.RestRoom3:
                if (isAdd) 
                {
                    GlobalData.Instance.UsedRestRoom3 += 1;
                } else 
                {
                    GlobalData.Instance.UsedRestRoom3 -= 1;
                }
                break;
            // 健身房单车位
            case AICounterEnum.Entrance1:
                // From here on both branches store the same thing: count replaces the stored
                // figure whatever isAdd says. E.g. UpdateCount(true, 2) leaves UsedEntrance1 at 2,
                // and a later UpdateCount(false, 1) sets it to 1 rather than subtracting, so the
                // caller must already know the current total.
                if (isAdd)
                {
                    GlobalData.Instance.UsedEntrance1 = count;
                }
                else
                {
                    GlobalData.Instance.UsedEntrance1 = count;
                }
                break;
            // 健身房基础区
            case AICounterEnum.Entrance2:
                // Entrance2 to Entrance5 repeat the overwrite rule, each on the UsedEntrance field
                // with the same number.
                if (isAdd)
                {
                    GlobalData.Instance.UsedEntrance2 = count;
                }
                else
                {
                    GlobalData.Instance.UsedEntrance2 = count;
                }
                break;
            case AICounterEnum.Entrance3:
                // Overwrite rule again, on UsedEntrance3.
                if (isAdd)
                {
                    GlobalData.Instance.UsedEntrance3 = count;
                }
                else
                {
                    GlobalData.Instance.UsedEntrance3 = count;
                }
                break;
            case AICounterEnum.Entrance4:
                // Overwrite rule again, on UsedEntrance4.
                if (isAdd)
                {
                    GlobalData.Instance.UsedEntrance4 = count;
                }
                else
                {
                    GlobalData.Instance.UsedEntrance4 = count;
                }
                break;
            case AICounterEnum.Entrance5:
                // Overwrite rule again, on UsedEntrance5.
                if (isAdd)
                {
                    GlobalData.Instance.UsedEntrance5 = count;
                }
                else
                {
                    GlobalData.Instance.UsedEntrance5 = count;
                }
                break;
            // 单车
            case AICounterEnum.Machine1_1:
                // Machine cases use the same overwrite rule. Each MachineN_M value, with N from 1
                // to 9 and M from 1 to 4, writes the UsedMachine field with the same suffix.
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine1_1 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine1_1 = count;
                }
                break;
            case AICounterEnum.Machine2_1:
                // Overwrite rule on UsedMachine2_1.
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine2_1 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine2_1 = count;
                }
                break;
            case AICounterEnum.Machine3_1:
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine3_1 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine3_1 = count;
                }
                break;
            case AICounterEnum.Machine4_1:
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine4_1 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine4_1 = count;
                }
                break;
            case AICounterEnum.Machine5_1:
                // Overwrite rule on UsedMachine5_1.
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine5_1 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine5_1 = count;
                }
                break;
            case AICounterEnum.Machine6_1:
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine6_1 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine6_1 = count;
                }
                break;
            case AICounterEnum.Machine7_1:
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine7_1 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine7_1 = count;
                }
                break;
            case AICounterEnum.Machine8_1:
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine8_1 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine8_1 = count;
                }
                break;
            case AICounterEnum.Machine9_1:
                // Last of the _1 group, overwritten like the rest.
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine9_1 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine9_1 = count;
                }
                break;
            // 椭圆机
            case AICounterEnum.Machine1_2:
                // The _2 group starts here, Machine1_2 to Machine9_2, with the same overwrite
                // rule.
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine1_2 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine1_2 = count;
                }
                break;
            case AICounterEnum.Machine2_2:
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine2_2 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine2_2 = count;
                }
                break;
            case AICounterEnum.Machine3_2:
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine3_2 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine3_2 = count;
                }
                break;
            case AICounterEnum.Machine4_2:
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine4_2 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine4_2 = count;
                }
                break;
            case AICounterEnum.Machine5_2:
                // Overwrite rule on UsedMachine5_2.
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine5_2 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine5_2 = count;
                }
                break;
            case AICounterEnum.Machine6_2:
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine6_2 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine6_2 = count;
                }
                break;
            case AICounterEnum.Machine7_2:
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine7_2 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine7_2 = count;
                }
                break;
            case AICounterEnum.Machine8_2:
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine8_2 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine8_2 = count;
                }
                break;
            case AICounterEnum.Machine9_2:
                // Last of the _2 group.
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine9_2 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine9_2 = count;
                }
                break;
            // 划船器半区
            case AICounterEnum.Machine1_3:
                // The _3 group, Machine1_3 to Machine9_3, stores count unchanged like the groups
                // above.
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine1_3 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine1_3 = count;
                }
                break;
            case AICounterEnum.Machine2_3:
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine2_3 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine2_3 = count;
                }
                break;
            case AICounterEnum.Machine3_3:
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine3_3 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine3_3 = count;
                }
                break;
            case AICounterEnum.Machine4_3:
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine4_3 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine4_3 = count;
                }
                break;
            case AICounterEnum.Machine5_3:
                // Overwrite rule on UsedMachine5_3.
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine5_3 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine5_3 = count;
                }
                break;
            case AICounterEnum.Machine6_3:
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine6_3 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine6_3 = count;
                }
                break;
            case AICounterEnum.Machine7_3:
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine7_3 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine7_3 = count;
                }
                break;
            case AICounterEnum.Machine8_3:
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine8_3 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine8_3 = count;
                }
                break;
            case AICounterEnum.Machine9_3:
                // Last of the _3 group.
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine9_3 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine9_3 = count;
                }
                break;
            // 划船器全区
            case AICounterEnum.Machine1_4:
                // The _4 group, Machine1_4 to Machine9_4, follows the same overwrite rule.
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine1_4 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine1_4 = count;
                }
                break;
            case AICounterEnum.Machine2_4:
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine2_4 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine2_4 = count;
                }
                break;
            case AICounterEnum.Machine3_4:
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine3_4 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine3_4 = count;
                }
                break;
            case AICounterEnum.Machine4_4:
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine4_4 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine4_4 = count;
                }
                break;
            case AICounterEnum.Machine5_4:
                // Overwrite rule on UsedMachine5_4.
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine5_4 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine5_4 = count;
                }
                break;
            case AICounterEnum.Machine6_4:
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine6_4 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine6_4 = count;
                }
                break;
            case AICounterEnum.Machine7_4:
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine7_4 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine7_4 = count;
                }
                break;
            case AICounterEnum.Machine8_4:
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine8_4 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine8_4 = count;
                }
                break;
            // Last case; a new AICounterEnum value needs its own case here, or calls with it
            // change nothing.
            case AICounterEnum.Machine9_4:
                if (isAdd)
                {
                    GlobalData.Instance.UsedMachine9_4 = count;
                }
                else
                {
                    GlobalData.Instance.UsedMachine9_4 = count;
                }
                break;
        }
    }
}
