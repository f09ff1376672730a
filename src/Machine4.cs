/*
 * Robot 4 adds nothing of its own to MachineBase and IMachine.
 */
using DG.Tweening;
using UnityEngine;

public class Machine4:MachineBase,IMachine//机器人4
    {

    }
