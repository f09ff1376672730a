/*
 * Empty subclass combining MachineBase with the IMachine interface.
 */
using UnityEngine;

public class Machine1 : MachineBase, IMachine {
   
}
