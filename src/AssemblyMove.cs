/*
 * Moves a pooled part along a fixed chain of waypoints and parks it at a machine that fits its
 * current process stage. Awake collects the waypoints under the object tagged AllMovePoint and the
 * part's own child models, then registers two message handlers. Each Update sends a find request,
 * refreshes the distance to the chosen trigger point, tests whether to stop at the appointed
 * machine and then steps movement. The handlers keep a trigger point whose parent machine type
 * fits processFlow and record the appointed machine while that trigger passes. Passing the last
 * waypoint, or reaching an inactive one, returns the object to the pool and resets the index, the
 * stage and the visible child.
 */
using DG.Tweening;
using MelroNia;
using System.Collections.Generic;
using UnityEngine;

public class AssemblyMove : MonoBehaviour, IIndiaConversionVariable
{
    [HideInInspector]
    public Transform CarPart;

    /// <summary>
    /// Distance from this part to triggerPoint, set by RefreshDistance. It keeps its default 0
    /// until a trigger point exists, and 0 already passes the 1.2 stop test in CheckTriggerArea.
    /// </summary>
    private float checkDistance;

    [System.NonSerialized]
    public const string notMove = "停止";

    /// <summary>
    /// Movement runs only while this equals the literal tested in PartMoveForwardTarget.
    /// CheckTriggerArea replaces it with notMove to park the part at a machine.
    /// </summary>
    [System.NonSerialized]
    public string isMove = "运动";

    /// <summary>
    /// Direct children of this object in sibling order. ResetState hides them all and shows only
    /// index 0, so at least one child is required.
    /// </summary>
    [System.NonSerialized]
    public List<GameObject> CarPartList = new List<GameObject>();

    /// <summary>
    /// Waypoints in sibling order under the AllMovePoint object. NextTargetPoint reads indices 0 to
    /// 21, so that object needs at least 22 children.
    /// </summary>
    [System.NonSerialized]
    public List<Transform> PointList = new List<Transform>();

    /// <summary>
    /// Written into a machine's MachineIsOccupiedState and compared with it by exact string
    /// equality.
    /// </summary>
    [System.NonSerialized]
    public string UnOccupy = "未占用";

    [System.NonSerialized]
    public string Occupy = "已占用";

    GameObject receiveMachine;

    Transform _transform ;

    /// <summary>
    /// Index into PointList of the waypoint being approached. It goes up by one on arrival and
    /// returns to 0 in ResetState.
    /// </summary>
    private int nextPointIndex_ = 0;

    private Transform pointRoot_;

    private GameObject triggerPoint;

    private MachineRelation machineRelation;

    private EZAudioEnum audioEnum;

    public ProcessFlow processFlow;

    [System.NonSerialized]
    public TypeOfIndiaMachine typeOfIndiaMachine;

    /// <summary>
    /// Holds the machine type tested most recently by IsLinkMatchMachineProperty.
    /// </summary>
    private TypeOfIndiaMachine typeOfIndiaMachine_;

    /// <summary>
    /// Result of the latest trigger evaluation. It is true only if that trigger lay ahead and its
    /// machine type fit the stage, and ReceiveAppointMachine reads it.
    /// </summary>
    private bool isFrontOfMe;

    private void Awake()
    {
        CarPart = this.transform;
        _transform = this.transform;

        // The tagged object must exist when Awake runs; otherwise the lookup yields null and
        // reading its transform throws.
        pointRoot_ = GameObject.FindGameObjectWithTag("AllMovePoint").transform;
        for (int i = 0; i < pointRoot_.childCount; i++)
        {
            PointList.Add(pointRoot_.GetChild(i));
        }
        for (int i=0; i<CarPart.childCount; i++)
        {
            CarPartList.Add(CarPart.GetChild(i).gameObject);
        }

        AssemblyInit();

    }

    private void Update()
    {
        // Order matters: the distance is refreshed before CheckTriggerArea reads it, and the stop
        // decision is taken before this frame's movement step.
        StartFind();
        RefreshDistance();
        CheckTriggerArea();
        PartMoveForwardTarget();
    }

    /// <summary>
    /// Starts at waypoint 0 in stage Flow_1 and subscribes both handlers under the names
    /// Transformation produces for the two message enum values.
    /// </summary>
    private void AssemblyInit()
    {
        nextPointIndex_ = 0;
        processFlow = ProcessFlow.Flow_1;

        EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M(Transformation(IndiaTypeOfMessage.IndiatGetTriggerPoint), new EZMessageT.MessageDelegateCar(IndiaGetTargetPointPosition), DelegeteType.SINGULAR);
        EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M(Transformation(IndiaTypeOfMessage.IndiaAppointMachine), new EZMessageT.MessageDelegateCar(ReceiveAppointMachine), DelegeteType.SINGULAR);
    }

    private void StartFind()
    {
        // Sent every frame with the literal machine1 as payload, under the name Transformation
        // gives the find message.
        EZSingletonMono<EZMessageT>.Instance.SendMessage_M(Transformation(IndiaTypeOfMessage.IndiaFindTriggerPoint), "machine1");
    }

    //刷新距离
    public void RefreshDistance()
    {
        // Until a trigger point is chosen, the previous distance is kept.
        if (triggerPoint != null)
        {
            checkDistance = Vector3.Distance(_transform.position, triggerPoint.transform.position);
        }
    }

    //零件按设定ABC区域移动
    public void PartMoveForwardTarget()
    {
        if (isMove.Equals("运动"))
        {
            // MoveTowards caps each step at 14 units per second times the frame time and never
            // overshoots. At 60 fps that is about 0.23 units per frame.
            CarPart.position = Vector3.MoveTowards(CarPart.position, NextTargetPoint(), Time.deltaTime * 14);
            // Within 0.1 units the waypoint counts as reached. The index advances, and
            // NextTargetPoint is called here only for its side effect of resetting when the new
            // index is 22 or its waypoint is inactive.
            if (Vector3.Distance(CarPart.position, NextTargetPoint()) < .1f)
            {
                nextPointIndex_++;
                NextTargetPoint();
            }
            // Turns toward the next waypoint about the Y axis only, so the part stays level. The
            // 0.01 s tween is started again every frame.
            CarPart.DOLookAt(NextTargetPoint(), .01f, AxisConstraint.Y, Vector3.up);
        }
    }

    public Vector3 NextTargetPoint()
    {
        Vector3 pointPosition = new Vector3(0, 0, 0);
        // Example: after the part reaches waypoint 21 the index becomes 22, this branch is
        // skipped, the part is reset and (0,0,0) is returned.
        if (nextPointIndex_ < 22)
        {
            if (PointList[nextPointIndex_].gameObject.activeInHierarchy)
            {
                pointPosition = PointList[nextPointIndex_].position;
            }
            else
            {
                // An inactive waypoint ends the route early, in the same way as running past the
                // last one.
                ResetPart();
                ResetState();
            }
        }
        else
        {
            ResetPart();
            ResetState();
        }
        return pointPosition;
    }

    private void ResetPart()
    {
        // Hands the object back to EZPool and starts the level-end effect. ResetState then rewinds
        // the fields for reuse.
        EZPool.Instance.Destory(this.gameObject);
        IndiaLevelEndEffectController.Instance.LevelEndEffectController();
    }

    private void ResetState()
    {
        nextPointIndex_ = 0;
        processFlow = ProcessFlow.Flow_1;
        foreach (var i in CarPartList)
        {
            i.SetActive(false);
        }
        CarPartList[0].SetActive(true);
    }

    //判断零件关联机器类型
    private bool IsLinkMatchMachineProperty(Transform machine)
    {
        // Accepts the machine only if its type lies in the enum range for the current stage. The
        // ranges compare underlying enum values, so they depend on declaration order. Example:
        // Couture_7 passes in Flow_2, which spans Cleaning_ExtraDegreasingAgent_4 to Couture_7
        // inclusive, but fails in Flow_3, whose lower bound excludes Couture_7.
        typeOfIndiaMachine_ = machine.GetComponent<MachineRelation>().DetailOfIndiaMachine;
        switch (processFlow)
        {
            case ProcessFlow.Flow_1:
                if (typeOfIndiaMachine_ <= TypeOfIndiaMachine.Degumming_3 && typeOfIndiaMachine_ >= TypeOfIndiaMachine.Cleaning_MachiningSurface_0)
                    return true;
                break;
            case ProcessFlow.Flow_2:
                if (typeOfIndiaMachine_ <= TypeOfIndiaMachine.Couture_7 && typeOfIndiaMachine_ >= TypeOfIndiaMachine.Cleaning_ExtraDegreasingAgent_4)
                    return true;
                break;
            case ProcessFlow.Flow_3:
                if (typeOfIndiaMachine_ <= TypeOfIndiaMachine.Cleaning_upperSurfaceOfClothes_11 && typeOfIndiaMachine_ > TypeOfIndiaMachine.Couture_7)
                    return true;
                break;
            case ProcessFlow.Flow_4:
                if (typeOfIndiaMachine_ <= TypeOfIndiaMachine.Cleaning_Uparts1_15 && typeOfIndiaMachine_ >= TypeOfIndiaMachine.Couture_12)
                    return true;
                break;
            case ProcessFlow.Flow_5:
                if (typeOfIndiaMachine_ <= TypeOfIndiaMachine.Cleaning_SleeveWelting_19 && typeOfIndiaMachine_ >= TypeOfIndiaMachine.Printing_16)
                    return true;
                break;
            case ProcessFlow.Flow_6:
                if (typeOfIndiaMachine_ <= TypeOfIndiaMachine.Couture_23 && typeOfIndiaMachine_ >= TypeOfIndiaMachine.Cleaning_sleeveSurface_20)
                    return true;
                break;
            case ProcessFlow.Flow_7:
                if (typeOfIndiaMachine_ <= TypeOfIndiaMachine.Cleaning_Collar_27 && typeOfIndiaMachine_ > TypeOfIndiaMachine.Couture_23)
                    return true;
                break;
            case ProcessFlow.Flow_8:
                if (typeOfIndiaMachine_ <= TypeOfIndiaMachine.Cleaning_cuffs_31 && typeOfIndiaMachine_ >= TypeOfIndiaMachine.Printing_28)
                    return true;
                break;
            case ProcessFlow.Flow_9:
                if (typeOfIndiaMachine_ <= TypeOfIndiaMachine.Completed_35 && typeOfIndiaMachine_ >= TypeOfIndiaMachine.Cleaning_cuffs_32)
                    return true;
                break;

        }
        // A type outside the stage's range, or a stage with no case, is rejected.
        return false;
    }

    public GameObject GetAppointMachine()
    {
        // Null until ReceiveAppointMachine accepts a machine.
        return receiveMachine;
    }

    //获取目标机器关联点位置
    public void IndiaGetTargetPointPosition(GameObject trigger)
    {
        // A candidate counts only if it lies ahead of the part and the machine type of its parent
        // fits processFlow.
        isFrontOfMe = IsFrontOfMe(trigger);
        if (isFrontOfMe)
        {
            isFrontOfMe = IsLinkMatchMachineProperty(trigger.transform.parent);
        }
        // The first trigger received is taken even if it fails both tests, so triggerPoint is set
        // as soon as any trigger arrives. After that, a trigger replaces it only if it passes.
        if (triggerPoint == null || isFrontOfMe)
        {
            triggerPoint = trigger;
        }
    }

    //获取目标机器
    public void ReceiveAppointMachine(GameObject machine)
    {
        // Relies on isFrontOfMe from the latest trigger evaluation. The cached MachineRelation
        // supplies the message name that CheckTriggerArea sends.
        if (isFrontOfMe)
        {
            receiveMachine = machine;
            machineRelation = receiveMachine.GetComponent<MachineRelation>();
            typeOfIndiaMachine = machineRelation.DetailOfIndiaMachine;
        }
    }

    //检查下一目标点是否在自身机器前
    private bool IsFrontOfMe(GameObject trigger)
    {

        // A negative dot means the trigger lies along the forward axis. Example: forward (0,0,1),
        // part at z=0 and trigger at z=5 give a dot of -5, so the result is true. A trigger
        // exactly to the side gives 0 and is rejected.
        if (Vector3.Dot(_transform.forward, _transform.position - trigger.transform.position) < 0)
            return true;
        return false;
    }

    //检查进入目标点范围是否是目标机器
    public void CheckTriggerArea()
    {
        // Nothing happens until an appointed machine has been received.
        if (receiveMachine != null)
        {
            switch (processFlow)
            {
                case ProcessFlow.Flow_1:
                    // Stage N stops only at a machine tagged machineN; for example, Flow_4
                    // requires machine4.
                    if (GetAppointMachine().CompareTag("machine1"))
                    {//当进入目标点范围并且距离小于设定值
                        // Within 1.2 units of the trigger point (not of the machine) and only if
                        // the machine is free, it halts movement and sends this object under the
                        // machine type's name. It then marks the machine occupied, so the free
                        // check fails for later parts, and plays the machine's animation.
                        if (checkDistance < 1.2f && receiveMachine.GetComponent<IndiaMachineBase>().MachineIsOccupiedState.Equals(UnOccupy))
                        {
                            isMove = notMove;
                            EZSingletonMono<EZMessageT>.Instance.SendMessage_M(Transformation(machineRelation.DetailOfIndiaMachine), this.gameObject);
                            receiveMachine.GetComponent<IndiaMachineBase>().MachineIsOccupiedState = Occupy;
                            receiveMachine.GetComponent<IndiaMachineBase>().PlayMachineAnim();
                        }
                    }
                    break;
                case ProcessFlow.Flow_2:
                    // Stages 2 to 9 repeat the Flow_1 steps, each with its own tag.
                    if (GetAppointMachine().CompareTag("machine2"))
                    {
                        if (checkDistance < 1.2f && receiveMachine.GetComponent<IndiaMachineBase>().MachineIsOccupiedState.Equals(UnOccupy))
                        {
                            isMove = notMove;
                            EZSingletonMono<EZMessageT>.Instance.SendMessage_M(Transformation(machineRelation.DetailOfIndiaMachine), this.gameObject);
                            receiveMachine.GetComponent<IndiaMachineBase>().MachineIsOccupiedState = Occupy;
                            receiveMachine.GetComponent<IndiaMachineBase>().PlayMachineAnim();
                        }
                    }
                    break;
                case ProcessFlow.Flow_3:
                    if (GetAppointMachine().CompareTag("machine3"))
                    {
                        if (checkDistance < 1.2f && receiveMachine.GetComponent<IndiaMachineBase>().MachineIsOccupiedState.Equals(UnOccupy))
                        {
                            isMove = notMove;
                            EZSingletonMono<EZMessageT>.Instance.SendMessage_M(Transformation(machineRelation.DetailOfIndiaMachine), this.gameObject);
                            receiveMachine.GetComponent<IndiaMachineBase>().MachineIsOccupiedState = Occupy;
                            receiveMachine.GetComponent<IndiaMachineBase>().PlayMachineAnim();
                        }
                    }
                    break;
                case ProcessFlow.Flow_4:
                    if (GetAppointMachine().CompareTag("machine4"))
                    {
                        if (checkDistance < 1.2f && receiveMachine.GetComponent<IndiaMachineBase>().MachineIsOccupiedState.Equals(UnOccupy))
                        {
                            isMove = notMove;
                            EZSingletonMono<EZMessageT>.Instance.SendMessage_M(Transformation(machineRelation.DetailOfIndiaMachine), this.gameObject);
                            receiveMachine.GetComponent<IndiaMachineBase>().MachineIsOccupiedState = Occupy;
                            receiveMachine.GetComponent<IndiaMachineBase>().PlayMachineAnim();
                        }
                    }
                    break;
                case ProcessFlow.Flow_5:
                    if (GetAppointMachine().CompareTag("machine5"))
                    {
                        if (checkDistance < 1.2f && receiveMachine.GetComponent<IndiaMachineBase>().MachineIsOccupiedState.Equals(UnOccupy))
                        {
                            isMove = notMove;
                            EZSingletonMono<EZMessageT>.Instance.SendMessage_M(Transformation(machineRelation.DetailOfIndiaMachine), this.gameObject);
                            receiveMachine.GetComponent<IndiaMachineBase>().MachineIsOccupiedState = Occupy;
                            receiveMachine.GetComponent<IndiaMachineBase>().PlayMachineAnim();
                        }
                    }
                    break;
                case ProcessFlow.Flow_6:
                    if (GetAppointMachine().CompareTag("machine6"))
                    {
                        if (checkDistance < 1.2f && receiveMachine.GetComponent<IndiaMachineBase>().MachineIsOccupiedState.Equals(UnOccupy))
                        {
                            isMove = notMove;
                            EZSingletonMono<EZMessageT>.Instance.SendMessage_M(Transformation(machineRelation.DetailOfIndiaMachine), this.gameObject);
                            receiveMachine.GetComponent<IndiaMachineBase>().MachineIsOccupiedState = Occupy;
                            receiveMachine.GetComponent<IndiaMachineBase>().PlayMachineAnim();
                        }
                    }
                    break;
                case ProcessFlow.Flow_7:
                    if (GetAppointMachine().CompareTag("machine7"))
                    {
                        if (checkDistance < 1.2f && receiveMachine.GetComponent<IndiaMachineBase>().MachineIsOccupiedState.Equals(UnOccupy))
                        {
                            isMove = notMove;
                            EZSingletonMono<EZMessageT>.Instance.SendMessage_M(Transformation(machineRelation.DetailOfIndiaMachine), this.gameObject);
                            receiveMachine.GetComponent<IndiaMachineBase>().MachineIsOccupiedState = Occupy;
                            receiveMachine.GetComponent<IndiaMachineBase>().PlayMachineAnim();
                        }
                    }
                    break;
                case ProcessFlow.Flow_8:
                    if (GetAppointMachine().CompareTag("machine8"))
                    {
                        if (checkDistance < 1.2f && receiveMachine.GetComponent<IndiaMachineBase>().MachineIsOccupiedState.Equals(UnOccupy))
                        {
                            isMove = notMove;
                            EZSingletonMono<EZMessageT>.Instance.SendMessage_M(Transformation(machineRelation.DetailOfIndiaMachine), this.gameObject);
                            receiveMachine.GetComponent<IndiaMachineBase>().MachineIsOccupiedState = Occupy;
                            receiveMachine.GetComponent<IndiaMachineBase>().PlayMachineAnim();
                        }
                    }
                    break;
                case ProcessFlow.Flow_9:
                    if (GetAppointMachine().CompareTag("machine9"))
                    {
                        if (checkDistance < 1.2f && receiveMachine.GetComponent<IndiaMachineBase>().MachineIsOccupiedState.Equals(UnOccupy))
                        {
                            isMove = notMove;
                            EZSingletonMono<EZMessageT>.Instance.SendMessage_M(Transformation(machineRelation.DetailOfIndiaMachine), this.gameObject);
                            receiveMachine.GetComponent<IndiaMachineBase>().MachineIsOccupiedState = Occupy;
                            receiveMachine.GetComponent<IndiaMachineBase>().PlayMachineAnim();
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Turns a message or machine enum value into its member name, for example Couture_7 becomes
    /// "Couture_7", and that name is used as the message name. A value of any other type matches no
    /// case and yields an empty string.
    /// </summary>
    public string Transformation<T1>(T1 t1)
    {
        var result = "";
        switch (t1)
        {
            case IndiaTypeOfMessage _:
                result = t1.ToString();
                break;
            case TypeOfIndiaMachine _:
                result = t1.ToString();
                break;
        }
        return result;
    }
}
