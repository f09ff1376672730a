/*
 * Holds a machine's inspector-set DetailOfIndiaMachine and a runtime machineType_, which
 * MachineCallBack reads each frame.
 */
using UnityEngine;

public class MachineRelation : MonoBehaviour
{
    public TypeOfIndiaMachine DetailOfIndiaMachine;
    [System.NonSerialized]
    public TypeOfIndiaMachine machineType_; //设置机器所属的级别

    public TypeOfIndiaMachine GetIndiaMachineType()
    {
        return machineType_;
    }

    public void SetIndiaMachineType(TypeOfIndiaMachine indiaMachineType_)
    {
        machineType_ = indiaMachineType_;
    }
}
