/*
 * A world effect that keeps the base class's timed show-and-return behaviour unchanged.
 */
using UnityEngine;

public class WorldEffectAngry : WorldEffectBase
{
}
