/*
 * Shared base for the machine callback components. It holds the car part being worked on, the
 * assigned machine and the machine's IndiaMachineBase. Every frame it broadcasts the next machine
 * tag that still has a free unit. Transformation turns enum values into message keys, so sender
 * and receiver agree on an event by the enum member's name.
 */
using UnityEngine;
using MelroNia;

public class MachineCallBack : MonoBehaviour
{
    /// <summary>
    /// Set by subclasses from the DetailOfIndiaMachine event; their move and show methods assume it
    /// is not null.
    /// </summary>
    public GameObject India_car;
    public GameObject appointMachine_;
    /// <summary>
    /// Assigned in the inspector; subclasses write its MachineIsOccupiedState in End.
    /// </summary>
    public IndiaMachineBase indiaMachineBase; //引用机器的基类
    public MachineRelation machineRelation;

    private void Awake()
    {
        // A MachineRelation must sit on the same object, because Update and the subclass Init
        // methods read this field directly.
        machineRelation = GetComponent<MachineRelation>();
    }

    private void Update()
    {
        // Runs every frame, so a free machine tag is announced again on each frame while it stays
        // free.
        IndiaFindTriggerPointWhenEnd(machineRelation.machineType_);
    }

    //通过关卡类型来找到下一个需要匹配的机器
    public void IndiaFindTriggerPointWhenEnd(TypeOfIndiaMachine typeOfIndiaMachine)
    {
        // Each step checks one machine tag only while this machine's type is below the matching
        // Machine?In21 value, and returns after the first tag that is not fully occupied. For
        // example, a type below Machine1In21 with some machine2 free sends "machine2" and checks
        // nothing else. If no step sends, nothing goes out this frame.
        if (typeOfIndiaMachine < TypeOfIndiaMachine.Machine1In21) 
        {
            if(!BuildingDataManager.Instance.IsAllOccupiedState("machine2"))
            {
                EZMessageT.Instance.SendMessage_M(this.Transformation(IndiaTypeOfMessage.IndiaFindTriggerPoint), "machine2");
                return;
            }
        }
        if (typeOfIndiaMachine < TypeOfIndiaMachine.Machine2In21)
        {
            if (!BuildingDataManager.Instance.IsAllOccupiedState("machine3"))
            {
                EZMessageT.Instance.SendMessage_M(this.Transformation(IndiaTypeOfMessage.IndiaFindTriggerPoint), "machine3");
                return;
            }
        }
        if (typeOfIndiaMachine < TypeOfIndiaMachine.Machine3In21)
        {
            if (!BuildingDataManager.Instance.IsAllOccupiedState("machine4"))
            {
                EZMessageT.Instance.SendMessage_M(this.Transformation(IndiaTypeOfMessage.IndiaFindTriggerPoint), "machine4");
                return;
            }
        }
        if (typeOfIndiaMachine < TypeOfIndiaMachine.Machine4In21)
        {
            if (!BuildingDataManager.Instance.IsAllOccupiedState("machine5"))
            {
                EZMessageT.Instance.SendMessage_M(this.Transformation(IndiaTypeOfMessage.IndiaFindTriggerPoint), "machine5");
                return;
            }
        }
        if (typeOfIndiaMachine < TypeOfIndiaMachine.Machine5In21)
        {
            if (!BuildingDataManager.Instance.IsAllOccupiedState("machine6"))
            {
                EZMessageT.Instance.SendMessage_M(this.Transformation(IndiaTypeOfMessage.IndiaFindTriggerPoint), "machine6");
                return;
            }
        }
        if (typeOfIndiaMachine < TypeOfIndiaMachine.Machine6In21)
        {
            if (!BuildingDataManager.Instance.IsAllOccupiedState("machine7"))
            {
                EZMessageT.Instance.SendMessage_M(this.Transformation(IndiaTypeOfMessage.IndiaFindTriggerPoint), "machine7");
                return;
            }
        }
        if (typeOfIndiaMachine < TypeOfIndiaMachine.Machine7In21)
        {
            if (!BuildingDataManager.Instance.IsAllOccupiedState("machine8"))
            {
                EZMessageT.Instance.SendMessage_M(this.Transformation(IndiaTypeOfMessage.IndiaFindTriggerPoint), "machine8");
                return;
            }
        }
        if (typeOfIndiaMachine < TypeOfIndiaMachine.Machine8In21) 
        {
            if (!BuildingDataManager.Instance.IsAllOccupiedState("machine9")) 
            {

                EZMessageT.Instance.SendMessage_M(this.Transformation(IndiaTypeOfMessage.IndiaFindTriggerPoint), "machine9");
                return;
            }
        }
    }

    /// <summary>
    /// Returns the enum member's name for IndiaTypeOfMessage and TypeOfIndiaMachine values, so
    /// IndiaTypeOfMessage.IndiaFindTriggerPoint becomes "IndiaFindTriggerPoint"; other argument
    /// types fall through to the initial value.
    /// </summary>
    public string Transformation<T1>(T1 t1) 
    {
        string result = "";
        if (t1 is IndiaTypeOfMessage) 
        {
            result = t1.ToString();
        }
        else if (t1 is TypeOfIndiaMachine) 
        {
            result = t1.ToString();
        }

        return result;
    }
}
