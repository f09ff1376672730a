/*
 * Plain value struct with one float, zoomAmount, which is 0 by default.
 */
using UnityEngine;

public struct WheelInfo
{
    public float zoomAmount;
}
