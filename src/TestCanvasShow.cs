/*
 * Holds an inspector flag and a canvas type; its Update does nothing.
 */
using UnityEngine;
using MelroNia;

public class TestCanvasShow : MonoBehaviour
{
    public bool isBack;

    public CanvasTypeK typeCanvas;

    private void Update()
    {
    }
}
