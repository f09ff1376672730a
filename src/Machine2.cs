using DG.Tweening;
using UnityEngine;
//机器人2
public class Machine2:MachineBase,IMachine
    {

    }
