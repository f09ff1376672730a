/*
 * Robot 7 adds nothing of its own to MachineBase and IMachine.
 */
using DG.Tweening;
using UnityEngine;

public class Machine7:MachineBase,IMachine//机器人7
    {

    }
