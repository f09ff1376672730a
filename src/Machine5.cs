/*
 * Robot 5 adds nothing of its own to MachineBase and IMachine.
 */
using DG.Tweening;
using UnityEngine;

public class Machine5:MachineBase,IMachine//机器人5
    {
        
       
    }
