/*
 * Screen positions, per-frame delta and UI-start flag shared by pointer inputs.
 */
using UnityEngine;
using Lean.Touch;

public abstract class PointerInfo
{
    public Vector2 currentPosition;
    public Vector2 previousPosition;
    public Vector2 delta;
    public bool startedOverUI;
}
