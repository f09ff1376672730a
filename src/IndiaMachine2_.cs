/*
 * Animation callbacks for the second assembly machine. Machine2_Init subscribes like the other
 * machines, so India_car and appointMachine_ come from EZMessageT events. The ShowOrHideTime
 * methods move visibility from the car's child 1 to models under this machine's Bone008 path and
 * back, while the Move methods tween the car's local position. End sends the car to Flow_3 and
 * frees the machine.
 */
using UnityEngine;
using DG.Tweening;
using MelroNia;

public class IndiaMachine2_ : MachineCallBack, IIndiaConversionVariable
{
    public void Machine2_Init()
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
        this.India_car.transform.DOLocalMoveX(pos, 0.3f);
    }


    public void ShowOtherPartsTmp()
    {
        this.ShowOrHide(this.India_car.transform.GetChild(2), true);
    }

    public void ShowOrHide(Transform part, bool isTrue) 
    {
        if (part != null) 
        {
            part.gameObject.SetActive(isTrue);
        }
    }


    public void CarMoveY(float pos) 
    {
        this.India_car.transform.DOLocalMoveY(pos, 0.8f);
    }

    public void ShowOrHideTime1() 
    {
        // Hides the car's child 1 and shows the copy under Bone008/India_Prefab in its place.
        this.India_car.transform.GetChild(1).gameObject.SetActive(false);
        this.transform.Find("Bone008/India_Prefab").gameObject.SetActive(true);
    }

    public void ShowOrHideTime2()
    {
        // Turns India_Prefab off and India_Prefab(1) on; the "G" child stays hidden until
        // ShowOrHideTime4 turns it on again.
        this.transform.Find("G").gameObject.SetActive(false);
        this.transform.Find("Bone008/India_Prefab").gameObject.SetActive(false);
        this.transform.Find("Bone008/India_Prefab(1)").gameObject.SetActive(true);
    }

    public void ShowOrHideTime4()
    {
        this.transform.Find("G").gameObject.SetActive(true);
    }

    public void ShowOrHideTime3()
    {
        // Turns off the India_Prefab(1) copy that ShowOrHideTime2 turned on, and restores the
        // car's children 1 and 2. Transform.Find returns null for a missing path, so renaming
        // these bones makes the calls throw.
        this.transform.Find("Bone008/India_Prefab(1)").gameObject.SetActive(false);
        this.India_car.transform.GetChild(1).gameObject.SetActive(true);
        this.India_car.transform.GetChild(2).gameObject.SetActive(true);
    }

    public void End() 
    {
        this.India_car.GetComponent<AssemblyMove>().isMove = "运动";
        // Does not call CarPartManager.AddCountPart; only machine1's End queues a new part.
        this.India_car.GetComponent<AssemblyMove>().processFlow = ProcessFlow.Flow_3;
        this.indiaMachineBase.MachineIsOccupiedState = "未占用";
    }
}
