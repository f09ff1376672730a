/*
 * Animation callbacks for the third assembly machine, subscribed like the others so India_car and
 * appointMachine_ come from EZMessageT events. ShowOrHideTmp hides this machine's "G" child and
 * shows its Bone026/Bone020 model. ShowOrHide_M reverses that and reveals the car's child 3. The
 * Move methods tween the car's local position, and End passes the car to Flow_4 and frees the
 * machine.
 */
using UnityEngine;
using DG.Tweening;
using MelroNia;

public class IndiaMachine3_ : MachineCallBack, IIndiaConversionVariable
{
    public void Machine3_Init()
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

    public void ShowOrHideTmp()
    {
        this.transform.Find("G").gameObject.SetActive(false);
        this.transform.Find("Bone026/Bone020").gameObject.SetActive(true);
    }

    public void ShowOrHide_M()
    {
        // The car must have at least four children, or GetChild throws.
        this.India_car.transform.GetChild(3).gameObject.SetActive(true);
        this.transform.Find("Bone026/Bone020").gameObject.SetActive(false);
        this.transform.Find("G").gameObject.SetActive(true);
    }


    public void CarMoveX(float pos)
    {
        this.India_car.transform.DOLocalMoveX(pos, 0.5f);
    }

    public void CarMoveY(float pos)
    {
        this.India_car.transform.DOLocalMoveY(pos, 0.8f);
    }

    public void carMoveZ(float pos)
    {
        this.India_car.transform.DOLocalMoveZ(pos, 0.5f);
    }

    public void End() 
    {
        this.India_car.GetComponent<AssemblyMove>().isMove = "运动";
        // Moves the car one stage on from machine2's Flow_3.
        this.India_car.GetComponent<AssemblyMove>().processFlow = ProcessFlow.Flow_4;
        this.indiaMachineBase.MachineIsOccupiedState = "未占用";
    }
}
