/*
 * Adds start position, flick velocity, movement total, timing and drag or hold flags to pointer
 * data.
 */
using UnityEngine;

public class PointerActionInfo : PointerInfo
{
    public Vector2 startPosition;
    public Vector2 flickVelocity;
    public float totalMovement;
    public float startTime;
    public bool isDrag;
    public bool isHold;
    public bool wasHold;
}
