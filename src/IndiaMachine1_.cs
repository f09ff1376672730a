/*
 * Animation callbacks for the first assembly machine. Machine1_Init subscribes to two EZMessageT
 * events, keyed by enum member names, so the machine learns its assigned machine and the car part
 * it works on. The other methods move that part and swap its visible children. End hands the part
 * on to Flow_2, queues a new part with CarPartManager and frees the machine.
 */
using UnityEngine;
using DG.Tweening;
using MelroNia;

public class IndiaMachine1_ : MachineCallBack, IIndiaConversionVariable
{
    public void Machine1_Init()
    {
        //初始化事件，用于接受消息
        EZMessageT.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegateCar>(this.Transformation(IndiaTypeOfMessage.IndiaAppointMachine), this.GetAppointMachine, DelegeteType.SINGULAR);
        EZMessageT.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegateCar>(this.Transformation(machineRelation.DetailOfIndiaMachine), this.GetTarget, DelegeteType.SINGULAR);
    }

    public void GetTarget(GameObject go)
    {
        this.India_car = go;
    }

    public void GetAppointMachine(GameObject go)
    {
        appointMachine_ = go;
    }

    public void CarMoveX(float pos)
    {
        // Tweens in world space over 0.7 s, unlike the local-space moves on the other machines.
        this.India_car.transform.DOMoveX(pos, 0.7f);
    }
    public void ShowOtherParts()
    {
        // Hides the car's child 0 and shows child 1; ShowOrHide skips a null part, but GetChild
        // itself throws if the car has too few children.
        this.ShowOrHide(this.India_car.transform.GetChild(0), false);
        this.ShowOrHide(this.India_car.transform.GetChild(1), true);
    }

    public void ShowOrHide(Transform part, bool isTrue)
    {
        if (part != null) 
        {
            part.gameObject.SetActive(isTrue);
        }
    }

    public void End()
    {
        this.India_car.GetComponent<AssemblyMove>().isMove = "运动";
        this.India_car.GetComponent<AssemblyMove>().processFlow = ProcessFlow.Flow_2;
        CarPartManager.Instance.AddCountPart();
        this.indiaMachineBase.MachineIsOccupiedState = "未占用";
    }
}
