/*
 * Robot 3 adds nothing of its own to MachineBase and IMachine.
 */
using DG.Tweening;
using UnityEngine;

public class Machine3:MachineBase,IMachine//机器人3
    {
    }
