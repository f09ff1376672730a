/*
 * Animation callbacks for the fourth assembly machine. Machine4_Init subscribes to the same two
 * EZMessageT events as the other machines, so India_car and appointMachine_ are filled in.
 * ShowOrHideTest1 hides the car's children 1 and 2 and shows Bone028/Car_Prefab1 on the machine,
 * and ShowOrHideTest2 reverses that. ShowOrHide_M reveals the car's child 4. End moves the car to
 * Flow_5 and frees the machine.
 */
using UnityEngine;
using DG.Tweening;
using MelroNia;

public class IndiaMachine4_ : MachineCallBack, IIndiaConversionVariable
{
    public void Machine4_Init()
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

    public void ShowOrHideTest1()
    {
        this.India_car.transform.GetChild(1).gameObject.SetActive(false);
        this.India_car.transform.GetChild(2).gameObject.SetActive(false);
        this.transform.Find("Bone028/Car_Prefab1").gameObject.SetActive(true);
    }

    public void ShowOrHideTest2()
    {
        this.India_car.transform.GetChild(1).gameObject.SetActive(true);
        this.India_car.transform.GetChild(2).gameObject.SetActive(true);
        this.transform.Find("Bone028/Car_Prefab1").gameObject.SetActive(false);
    }

    public void ShowOrHide_M()
    {
        // Reading .material gives this renderer its own material instance, so the colour change
        // affects only this child 4 and not other users of the shared material.
        this.India_car.transform.GetChild(4).GetComponent<MeshRenderer>().material.color = Color.white;
        // Color.white * 0.5f scales all four channels, giving an emission colour of (0.5, 0.5,
        // 0.5, 0.5).
        this.India_car.transform.GetChild(4).GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", Color.white * 0.5f);
        this.India_car.transform.GetChild(4).gameObject.SetActive(true);
    }


    public void CarMoveX(float pos)
    {
        this.India_car.transform.DOLocalMoveX(pos, 0.5f);
    }

    public void CarMoveY(float pos)
    {
        this.India_car.transform.DOLocalMoveY(pos, 0.8f);
    }

    public void End() 
    {
        this.India_car.GetComponent<AssemblyMove>().isMove = "运动";
        this.India_car.GetComponent<AssemblyMove>().processFlow = ProcessFlow.Flow_5;
        this.indiaMachineBase.MachineIsOccupiedState = "未占用";
    }
}
