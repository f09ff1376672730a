/*
 * Pointer data for a touch; drag panning accepts only touchId 0.
 */
using UnityEngine;

public class TouchInfo : PointerActionInfo
{
    public int touchId;
}
