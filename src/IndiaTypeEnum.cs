/*
 * Singleton holding one inspector field of each machine-related enum, with no logic.
 */
using UnityEngine;
using MelroNia;

public class IndiaTypeEnum : EZSingletonMono<IndiaTypeEnum>
{
    public IndiaTypeOfMessage indiaTypeOfMessage;
    public ProcessFlow processFlow;
    public TypeOfIndiaMachine typeOfIndiaMachine;
}
