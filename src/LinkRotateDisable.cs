/*
 * Sets the point's reach callback so an arriving AI reverses its rotation direction.
 */
using MelroNia;
using UnityEngine;

public class LinkRotateDisable : MonoBehaviour
{
    void Start()
    {
        GetComponent<TargetPoint>().OnReachedAction = DisableRotate;
    }

    void DisableRotate(EZAILerp ai)
    {
        ai.ReverseRotateDirection();
    }
}
