/*
 * Holds two machine types. DetailMachineType is serialized and set in the Inspector, while
 * machineType is runtime-only and goes through the get and set methods.
 */
using UnityEngine;

public class MachineProperties : MonoBehaviour
{
    //机器的详细类型
    public MachineType DetailMachineType;

    //机器的类型
    [System.NonSerialized]
    public MachineType machineType;

    //获得机器的类型
    public MachineType GetMachineType()
    {
        return machineType;
    }

    //设置机器的类型
    public void SetMachineType(MachineType machineType_)
    {
        machineType = machineType_;
    }
}
