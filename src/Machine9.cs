/*
 * Robot 9 adds nothing of its own to MachineBase and IMachine.
 */
using DG.Tweening;
using UnityEngine;

public class Machine9:MachineBase,IMachine//机器人9
    {
        
    }
