/*
 * Moves a pooled car along a fixed chain of waypoints and docks it at a free machine of its
 * current stage. Awake collects the waypoints under the object tagged AllMovePoint and the car's
 * own children. It then registers two message handlers: GetTargetPointPosition chooses which
 * trigger the car tracks, and ReceiveAppointMachine_M records the machine behind it. Each Update
 * broadcasts FindTriggerPoint, refreshes the distance to the chosen trigger, tries to dock through
 * CheckTriggerArea_M, and moves and turns the car while isRun equals run. Reaching the end of the
 * route or an inactive waypoint returns the car to the pool, plays the level-end sound and effect,
 * and resets its state.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using MelroNia;

public class CarMove : MonoBehaviour, IConversionVariable
{
    /// <summary>
    /// Route waypoints in the child order of the AllMovePoint root. NonSerialized keeps Unity from
    /// saving the list, which Awake builds at runtime.
    /// </summary>
    [System.NonSerialized]
    public List<Transform> pointList = new List<Transform>();

    GameObject receiveMachine;                                         //目标点物体
    MachineProperties machineProperty;                                //目标机器属性
    [System.NonSerialized]
    public MachineType machinePropertyType;                             //目标机器ID
 
    /// <summary>
    /// Awake points this at the car's own transform, so moving player moves this object.
    /// </summary>
    public Transform player;
    GameObject triggerPoint;                                               //检测区域
    Transform _transform;                                                  //汽车本身
    MachineBase machineBase_;                                              //机器
    Transform soundRoot;

    //关卡对不上机器
    MachineType linkType_;

    /// <summary>
    /// Index into pointList of the waypoint the car is heading for; StartInit and ResetState set it
    /// back to 0.
    /// </summary>
    int nextPointIndex;     //当前路线目标点的指引
    [System.NonSerialized]
    public List<GameObject> partList = new List<GameObject>();

    Transform pointRoot;                                                    //所有点集合，用点规定汽车的路线
    string carName;                                                           //汽车的名字
    public List<GameObject> carList = new List<GameObject>();

    //每一个小关卡对应的汽车速度
    public ProgressSpeedInSall progressSpeedInSall;                            //关卡        


    /// <summary>
    /// Compared with a machine's MachineIsOccupied value. Docking needs it to equal unOccupyState,
    /// and the docking car then writes occupyState.
    /// </summary>
    [System.NonSerialized]
    public string unOccupyState = "未占用";
    [System.NonSerialized]
    public string occupyState = "已占用";

    #region 汽车动画状态
    /// <summary>
    /// isRun is compared with run every frame. CheckTriggerArea_M sets it to stop when the car
    /// docks, which halts PlayerLookAtTargetMove.
    /// </summary>
    [System.NonSerialized]
    public const string run = "运动";
    [System.NonSerialized]
    public const string stop = "停止";
    [System.NonSerialized]
    public string isRun = "运动";
    #endregion

 
    //目标
    private int prevPointIndex = -1;

    /*触发器管理*/
    #region 触发器管理
    [HideInInspector]
    public const string finish = "已完成";
    [HideInInspector]
    public const string Nonfinish = "未完成";
    #endregion
    string thisName;

   
    void Awake()
    {
        player = transform;
        _transform = transform;
        // FindGameObjectWithTag returns null when no object carries the tag, and reading
        // .transform then throws. The route order is the child order under that root.
        pointRoot = GameObject.FindGameObjectWithTag("AllMovePoint").transform;
        for (int i = 0; i < pointRoot.childCount; i++)
        {
            pointList.Add(pointRoot.GetChild(i));
        }
        // Every direct child of the car is gathered as a part; ResetState later hides them all and
        // shows only the first.
        for (int i = 0; i < player.childCount; i++)
        {
            partList.Add(player.GetChild(i).gameObject);
        }
        StartInit();
    }

    void StartInit()
    {
        nextPointIndex = 0;
        // Each trip starts at the first stage. IsLinkMatchMachineProperty and CheckTriggerArea_M
        // both branch on this value, and ResetCar prices the sale by it.
        progressSpeedInSall = ProgressSpeedInSall.Link_1;
        
        //触发器获得
        EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegateCar>(Transformation_M<TypeOfMessage>(TypeOfMessage.GetTriggerPoint),
            GetTargetPointPosition, DelegeteType.SINGULAR);

        //接受机器的信号
        EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegateCar>(Transformation_M<TypeOfMessage>(TypeOfMessage.AppointMachine),
          ReceiveAppointMachine_M, DelegeteType.SINGULAR);
        
    }

    /// <summary>
    /// Distance to triggerPoint, refreshed by UpdateDis; it keeps its last value while triggerPoint
    /// is null.
    /// </summary>
    float dis;
    /// <summary>
    /// Last active waypoint that NextPoint read; the money text at the end of a trip appears there.
    /// </summary>
    Transform moneyPoint;
    /// <summary>
    /// Result of the latest trigger check. ReceiveAppointMachine_M is also gated by whatever value
    /// that check left here.
    /// </summary>
    bool isFrontOfMe;

    public string CarName
    {
        get { return carName; }
        set { carName = value; }
    }

    /*=========EntryDoorManager向触发器们发信号触发器管理=========*/
    public void OnEnableM()
    {
        // Sent every frame from Update, with "machine1" as the message argument.
        EZSingletonMono<EZMessageT>.Instance.SendMessage_M(Transformation_M<TypeOfMessage>(TypeOfMessage.FindTriggerPoint), "machine1");
    }

    void Update()
    {
      
        //进入需要触发
        OnEnableM();
        // Order within a frame: dis is refreshed before CheckTriggerArea_M reads it, and docking
        // is tested before the car moves this frame.
        UpdateDis();
        CheckTriggerArea_M();
        PlayerLookAtTargetMove();
    }

    public void UpdateDis()
    {
        if (triggerPoint != null)
        {
            dis = Vector3.Distance(_transform.position, triggerPoint.transform.position);
        }
    }

    public void PlayerLookAtTargetMove()
    {
        // Moves and turns the car only while it has not docked. Once isRun is stop, the car stays
        // where it is.
        if (isRun.Equals(run))
        {
            // Moves at most 14 units per second toward the current waypoint. At 60 fps that is
            // about 0.233 per frame, larger than the 0.1 arrival radius, but MoveTowards never
            // overshoots, so the car lands exactly on the point.
            player.position = Vector3.MoveTowards(player.position, NextPoint(),  Time.deltaTime * 14);

            // Within 0.1 units the index advances. The bare NextPoint call is kept for its side
            // effect: it pools and resets the car when the new index is past the route or points
            // at an inactive waypoint.
            if (Vector3.Distance(player.position, NextPoint())<0.1f)
            {
                nextPointIndex += 1;
                NextPoint();
            }
            // AxisConstraint.Y turns the car only around its vertical axis, toward the next
            // waypoint over 0.01 s; a new tween starts each frame.
            player.DOLookAt(NextPoint(), 0.01f, AxisConstraint.Y, Vector3.up);
        } 
    }

    /// <summary>
    /// Returns the position of waypoint nextPointIndex. Once the route ends or the waypoint is
    /// inactive, it pools and resets the car and returns (0,0,0).
    /// </summary>
    public Vector3 NextPoint()
    {
        Vector3 pointPosition = new Vector3(0,0,0);
        // The route length is fixed at 33, so pointList must hold at least 33 entries or indexing
        // throws first. For example, advancing from index 32 to 33 ends the trip.
        if (nextPointIndex < 33)
        {
            if (pointList[nextPointIndex].gameObject.activeInHierarchy)
            {
                moneyPoint = pointList[nextPointIndex];
                pointPosition = pointList[nextPointIndex].position;
            }
            else
            {
                ResetCar();
                ResetState();
            }
        }
        else
        {
            ResetCar();
            ResetState();
        }

        
        return pointPosition;
    }

    /// <summary>
    /// Puts the car back at its first waypoint and first stage, then shows only its first child
    /// part; partList[0] throws if the car has no children.
    /// </summary>
    void ResetState()
    {
        nextPointIndex = 0;
        progressSpeedInSall = ProgressSpeedInSall.Link_1;
        foreach (var item in partList)
        {
            item.SetActive(false);
        }
        partList[0].SetActive(true);
    }


    /// <summary>
    /// Returns this car to the pool, then fires the level-end sound, the effect and a money text at
    /// moneyPoint. The amount comes from RuleManager.SaleMyCar for the stage the car reached, which
    /// is why NextPoint calls this before ResetState sets the stage back to Link_1.
    /// </summary>
    void ResetCar()
    {
        EZPool.Instance.Destory(this.gameObject);

        EZSingletonMono<LevelEndSoundController>.Instance.SoundEndLevel();
        EZSingletonMono<LevelEndEffect>.Instance.LevelEndEffectController();
        //这一关结果的时候进行金额爆炸
        EffectsManager.Instance.ShowMoneyText(moneyPoint, RuleManager.SaleMyCar(progressSpeedInSall));

    }

    /// <summary>
    /// Handler for the trigger message. A trigger passes only if it lies ahead of the car and its
    /// parent's machine type falls in the current stage's range. The first trigger received is
    /// taken even if it fails, later ones replace it only when they pass, and triggerPoint is never
    /// cleared here.
    /// </summary>
    public void GetTargetPointPosition(GameObject trigger)
    {

        #region 判读汽车是否在该点机器之前
        isFrontOfMe = IsFrontOfMe(trigger);
        #endregion
        //通过父物体来判断是否属于当前机器区域
        if (isFrontOfMe)
        {
            // The trigger's parent must carry MachineProperties; otherwise GetComponent returns
            // null and reading DetailMachineType throws.
            isFrontOfMe = IsLinkMatchMachineProperty(trigger.transform.parent);
        }
       
        //反馈两个触发器  被需要的那个牵动
        if (triggerPoint == null || isFrontOfMe == true)
        {
            triggerPoint = trigger;
        }
    }

    /// <summary>
    /// Takes the machine only when the latest trigger check passed; otherwise receiveMachine keeps
    /// its previous value.
    /// </summary>
    public void ReceiveAppointMachine_M(GameObject machine)
    {
        if (isFrontOfMe)
        {
            receiveMachine = machine;
            machineProperty = receiveMachine.GetComponent<MachineProperties>();
            machinePropertyType = machineProperty.DetailMachineType;
        }
    }


    bool IsFrontOfMe(GameObject trigger)
    {
        // The dot product of the car's forward with the vector from trigger to car is negative
        // when the trigger lies ahead. Example: car at the origin facing +Z, trigger at (0,0,5),
        // gives forward·(0,0,-5) = -5, so true. A trigger exactly level with the car (dot 0)
        // counts as not in front.
        if (Vector3.Dot(_transform.forward, _transform.position - trigger.transform.position) < 0) 
        {
            return true;
        }
        return false;
    }

    #region 过关
    /// <summary>
    /// Docking test for the current stage. The recorded machine must carry tag machineN for stage
    /// Link_N, the car must be under 1.2 units from its trigger, and that machine's MachineN
    /// component must report unOccupyState. On success the car stops, the machine's type name is
    /// sent as a message with this car attached, and the machine is marked occupied so no other car
    /// docks there; then its PlayAnim_M runs.
    /// </summary>
    public void CheckTriggerArea_M()
    {
        if (receiveMachine != null)
        {
            switch (progressSpeedInSall)
            {
                case ProgressSpeedInSall.Link_1:
                    // The tag test runs first and && short-circuits, so GetComponent<Machine1> is
                    // only read on an object tagged machine1.
                    if (GetAppointMachine_M().CompareTag("machine1") && dis < 1.2f && receiveMachine.GetComponent<Machine1>().MachineIsOccupied.Equals(unOccupyState))
                    {
                        Debug.Log("---------------------->" +        receiveMachine.GetComponent<Machine1>().MachineIsOccupied);
                        isRun = stop;
                        // Transformation_M turns the enum into its member name, so the message
                        // name equals the DetailMachineType member name.
                        EZSingletonMono<EZMessageT>.Instance.SendMessage_M(Transformation_M<MachineType>(machineProperty.DetailMachineType), gameObject);
                        receiveMachine.GetComponent<Machine1>().MachineIsOccupied = occupyState;
                        receiveMachine.GetComponent<Machine1>().PlayAnim_M();

                    }
                    break;
                case ProgressSpeedInSall.Link_2:
                    if (GetAppointMachine_M().CompareTag("machine2") && dis < 1.2f && GetAppointMachine_M().GetComponent<Machine2>().MachineIsOccupied.Equals(unOccupyState))
                    {
                        isRun = stop;
                        EZSingletonMono<EZMessageT>.Instance.SendMessage_M(Transformation_M<MachineType>(machineProperty.DetailMachineType), gameObject);
                        GetAppointMachine_M().GetComponent<Machine2>().MachineIsOccupied = occupyState;
                        GetAppointMachine_M().GetComponent<Machine2>().PlayAnim_M();
                    }
                    break;
                case ProgressSpeedInSall.Link_3:
                    if (GetAppointMachine_M().CompareTag("machine3") && dis < 1.2f && GetAppointMachine_M().GetComponent<Machine3>().MachineIsOccupied.Equals(unOccupyState))
                    {
                        isRun = stop;
                        EZSingletonMono<EZMessageT>.Instance.SendMessage_M(Transformation_M<MachineType>(machineProperty.DetailMachineType), gameObject);
                        GetAppointMachine_M().GetComponent<Machine3>().MachineIsOccupied = occupyState;
                        GetAppointMachine_M().GetComponent<Machine3>().PlayAnim_M();
                    }
                    break;
                case ProgressSpeedInSall.Link_4:
                    if (GetAppointMachine_M().CompareTag("machine4") && dis < 1.2f && GetAppointMachine_M().GetComponent<Machine4>().MachineIsOccupied.Equals(unOccupyState))
                    {
                        isRun = stop;
                        EZSingletonMono<EZMessageT>.Instance.SendMessage_M(Transformation_M<MachineType>(machineProperty.DetailMachineType), gameObject);
                        GetAppointMachine_M().GetComponent<Machine4>().MachineIsOccupied = occupyState;
                        GetAppointMachine_M().GetComponent<Machine4>().PlayAnim_M();
                    }
                    break;
                case ProgressSpeedInSall.Link_5:
                    if (GetAppointMachine_M().CompareTag("machine5") && dis < 1.2f && GetAppointMachine_M().GetComponent<Machine5>().MachineIsOccupied.Equals(unOccupyState))
                    {
                        isRun = stop;
                        EZSingletonMono<EZMessageT>.Instance.SendMessage_M(Transformation_M<MachineType>(machineProperty.DetailMachineType), gameObject);
                        GetAppointMachine_M().GetComponent<Machine5>().MachineIsOccupied = occupyState;
                        GetAppointMachine_M().GetComponent<Machine5>().PlayAnim_M();
                    }
                    break;
                case ProgressSpeedInSall.Link_6:
                    if (GetAppointMachine_M().CompareTag("machine6") && dis < 1.2f && GetAppointMachine_M().GetComponent<Machine6>().MachineIsOccupied.Equals(unOccupyState))
                    {
                        isRun = stop;
                        EZSingletonMono<EZMessageT>.Instance.SendMessage_M(Transformation_M<MachineType>(machineProperty.DetailMachineType), gameObject);
                        GetAppointMachine_M().GetComponent<Machine6>().MachineIsOccupied = occupyState;
                        GetAppointMachine_M().GetComponent<Machine6>().PlayAnim_M();
                    }
                    break;
                case ProgressSpeedInSall.Link_7:
                    if (GetAppointMachine_M().CompareTag("machine7") && dis < 1.2f && GetAppointMachine_M().GetComponent<Machine7>().MachineIsOccupied.Equals(unOccupyState))
                    {
                        isRun = stop;
                        EZSingletonMono<EZMessageT>.Instance.SendMessage_M(Transformation_M<MachineType>(machineProperty.DetailMachineType), gameObject);
                        GetAppointMachine_M().GetComponent<Machine7>().MachineIsOccupied = occupyState;
                        GetAppointMachine_M().GetComponent<Machine7>().PlayAnim_M();
                    }
                    break;
                case ProgressSpeedInSall.Link_8:
                    if (GetAppointMachine_M().CompareTag("machine8") && dis < 1.2f && GetAppointMachine_M().GetComponent<Machine8>().MachineIsOccupied.Equals(unOccupyState))
                    {
                        isRun = stop;
                        EZSingletonMono<EZMessageT>.Instance.SendMessage_M(Transformation_M<MachineType>(machineProperty.DetailMachineType), gameObject);
                        GetAppointMachine_M().GetComponent<Machine8>().MachineIsOccupied = occupyState;
                        GetAppointMachine_M().GetComponent<Machine8>().PlayAnim_M();
                    }
                    break;
                case ProgressSpeedInSall.Link_9:
                    if (GetAppointMachine_M().CompareTag("machine9") && dis < 1.2f && GetAppointMachine_M().GetComponent<Machine9>().MachineIsOccupied.Equals(unOccupyState))
                    {
                        isRun = stop;
                        EZSingletonMono<EZMessageT>.Instance.SendMessage_M(Transformation_M<MachineType>(machineProperty.DetailMachineType), gameObject);
                        GetAppointMachine_M().GetComponent<Machine9>().MachineIsOccupied = occupyState;
                        GetAppointMachine_M().GetComponent<Machine9>().PlayAnim_M();
                    }
                    break;

                default:
                    break;
            }
        }
    }
    #endregion

    /// <summary>
    /// 关卡判定
    /// </summary>
    /// <param name="machine"></param>
    /// <returns></returns>
    bool IsLinkMatchMachineProperty(Transform machine)
    {
         // Each stage accepts one block of four consecutive MachineType values: _1_Stande_1 to
         // _4_Stande_4 for Link_1, the next four for Link_2, and so on up to _33_Stande_1 to
         // _36_Stande_4 for Link_9. The range checks depend on the enum members being declared in
         // that order.
         linkType_ = machine.GetComponent<MachineProperties>().DetailMachineType;
        switch (progressSpeedInSall)
        {
            case ProgressSpeedInSall.Link_1:
                if ((linkType_ <= MachineType._4_Stande_4 && linkType_ >= MachineType._1_Stande_1))
                {
                    return true;
                }
                
                break;
            case ProgressSpeedInSall.Link_2:
                if ((linkType_ <= MachineType._8_Stande_4 && linkType_ >= MachineType._5_Stande_1))
                {
                    return true;
                }
                break;
            case ProgressSpeedInSall.Link_3:
                if ((linkType_ <= MachineType._12_Stande_4 && linkType_ >= MachineType._9_Stande_1))
                {
                    return true;
                }
                break;
            case ProgressSpeedInSall.Link_4:
                if ((linkType_ <= MachineType._16_Stande_4 && linkType_ >= MachineType._13_Stande_1))
                {
                    return true;
                }
                break;
            case ProgressSpeedInSall.Link_5:
                if ((linkType_ <= MachineType._20_Stande_4 && linkType_ >= MachineType._17_Stande_1))
                {
                    return true;
                }
                break;
            case ProgressSpeedInSall.Link_6:
                if ((linkType_ <= MachineType._24_Stande_4 && linkType_ >= MachineType._21_Stande_1))
                {
                    return true;
                }
                break;
            case ProgressSpeedInSall.Link_7:
                if ((linkType_ <= MachineType._28_Stande_4 && linkType_ >= MachineType._25_Stande_1))
                {
                    return true;
                }
                break;
            case ProgressSpeedInSall.Link_8:
                if ((linkType_ <= MachineType._32_Stande_4 && linkType_ >= MachineType._29_Stande_1))
                {
                    return true;
                }
                break;
            case ProgressSpeedInSall.Link_9:
                if ((linkType_ <= MachineType._36_Stande_4 && linkType_ >= MachineType._33_Stande_1))
                {
                    return true;
                }
                break;
        }
        // Any stage value outside Link_1 to Link_9, or a type outside the stage's block, gives
        // false.
        return false;
    }

    /// <summary>
    /// Returns the machine last accepted by ReceiveAppointMachine_M; null until one has been
    /// accepted.
    /// </summary>
    public GameObject GetAppointMachine_M()
    {
        return receiveMachine;
    }

    public string GetCarName(GameObject car)
    {
        return car.name;
    }

    
    /// <summary>
    /// Returns the enum member's name for TypeOfMessage and MachineType arguments and the empty
    /// string for any other type. The message names this class registers and sends come from here.
    /// </summary>
    public string Transformation_M<T1>(T1 t1)
    {
        string result="";
        if (t1 is TypeOfMessage)
        {
             result = t1.ToString();
        }
        else if (t1 is MachineType)
        {
             result = t1.ToString();
        }
         return result;
    }

   
}
