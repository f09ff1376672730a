/*
 * A singleton holding one value each of the message, progress speed and machine type enums.
 */
using MelroNia;
using UnityEngine;
public class TypeEnum : EZSingletonMono<TypeEnum>
{
    //消息的类型
    public TypeOfMessage typeOfMessage;

    //快进模式中,进度的速度
    public ProgressSpeedInSall progressSpeedInSall;

    //机器的类型
    public MachineType machineType;
}
