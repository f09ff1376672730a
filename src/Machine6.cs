/*
 * Robot 6 adds nothing of its own to MachineBase and IMachine.
 */
using DG.Tweening;
using UnityEngine;

public class Machine6:MachineBase,IMachine//机器人6
    {
        
    }
