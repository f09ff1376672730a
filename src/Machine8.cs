/*
 * Robot 8 adds nothing of its own to MachineBase and IMachine.
 */
using DG.Tweening;
using UnityEngine;

public class Machine8:MachineBase,IMachine//机器人8
    {

    }
