/*
 * Runs the station that brushes the second cabin. Machine6_Init registers handlers for the car and
 * arm messages, and these must fire before any car method runs. The display methods swap this
 * machine's G_01, G_02 and Bone058 children and reveal car children 7 to 9. The two move methods
 * tween the car's local X and Y. End sets the car's next step to Flow_7 and frees the station.
 */
using DG.Tweening;
using MelroNia;
using UnityEngine;
/// <summary>
/// 刷第二个车舱
/// </summary>
public class IndiaMachine6_ : MachineCallBack, IIndiaConversionVariable
{
    /// <summary>
    /// 初始化工序
    /// </summary>
    public void Machine6_Init()
    {
        EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegateCar>(this.Transformation<IndiaTypeOfMessage>(IndiaTypeOfMessage.IndiaAppointMachine), GetAppointMachine, DelegeteType.SINGULAR);
        EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegateCar>(this.Transformation<TypeOfIndiaMachine>(machineRelation.DetailOfIndiaMachine), GetTarget, DelegeteType.SINGULAR);
    }

    /// <summary>
    /// 获取小汽车零件
    /// </summary>
    /// <param name="go"></param>
    public void GetTarget(GameObject go)
    {
        India_car = go;
    }

    /// <summary>
    /// 获取机械臂零件
    /// </summary>
    /// <param name="go"></param>
    public void GetAppointMachine(GameObject go)
    {
        appointMachine_ = go;
    }


    /// <summary>
    /// 刷新显示
    /// </summary>
    public void ShowOrHide_M()
    {
        transform.Find("Bone058").gameObject.SetActive(false);
        // Indexes 7, 8 and 9 follow on from the 5 and 6 revealed by IndiaMachine5_, so they depend
        // on the car prefab keeping its child order.
        India_car.transform.GetChild(7).gameObject.SetActive(true);
        India_car.transform.GetChild(8).gameObject.SetActive(true);
        India_car.transform.GetChild(9).gameObject.SetActive(true);
    }

    /// <summary>
    /// 刷新显示
    /// </summary>
    public void ShowTmpSixth()
    {
        // Reveals only child 7, a subset of what ShowOrHide_M shows.
        India_car.transform.GetChild(7).gameObject.SetActive(true);
    }

    /// <summary>
    /// 显示或者隐藏零件
    /// </summary>
    public void ShowOrHidetmp()
    {
        transform.Find("G_01").gameObject.SetActive(true);
    }
    /// <summary>
    /// 显示或者隐藏零件
    /// </summary>
    public void ShowOrHidetmp2()
    {
        // This is the reverse of ShowOrHidetmp7 together with ShowOrHide_M: the G pieces are
        // hidden and Bone058 is shown again.
        transform.Find("G_01").gameObject.SetActive(false);
        transform.Find("G_02").gameObject.SetActive(false);
        transform.Find("Bone058").gameObject.SetActive(true);
    }
    /// <summary>
    /// 显示或者隐藏零件
    /// </summary>
    public void ShowOrHidetmp7()
    {
        transform.Find("G_01").gameObject.SetActive(true);
        transform.Find("G_02").gameObject.SetActive(true);
    }
    /// <summary>
    /// 小车X轴移动
    /// </summary>
    public void CarMoveX(float pos)
    {
        // Tweens the local X over 0.5 s; the call returns before the move finishes.
        India_car.transform.DOLocalMoveX(pos, 0.5f);
    }

    /// <summary>
    /// 小车Y轴移动 
    /// </summary>
    public void CarMoveY(float pos)
    {
        India_car.transform.DOLocalMoveY(pos, 0.8f);
    }
    public void End()
    {
        India_car.GetComponent<AssemblyMove>().isMove = "运动";
        // The car moves on with isMove set to 运动 and processFlow set to Flow_7, and 未占用 releases
        // this station for the next car.
        India_car.GetComponent<AssemblyMove>().processFlow = ProcessFlow.Flow_7;
        indiaMachineBase.MachineIsOccupiedState = "未占用";
    }
}
