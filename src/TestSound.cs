/*
 * Holds per-sound levels in the 0 to 1 range, editable in the Inspector. The machine and level-end
 * sound calls pass these values as EZAudio.Play's last argument.
 */
using MelroNia;
using UnityEngine;

public class TestSound : EZSingletonMono<TestSound>
{
    [Range(0f, 1f)]
    public float Lv1_1 = 0.8f;
    [Range(0f, 1f)]
    public float Lv1_2 = 0.8f;
    [Range(0f, 1f)]
    public float Lv7 = 0.85f;
    [Range(0f, 1f)]
    public float Money = 1f;
    [Range(0f, 1f)]
    public float Else = 0.75f;
}
