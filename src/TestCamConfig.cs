/*
 * Orthographic size limits, 10 to 60, that pinch zoom clamps to.
 */
using UnityEngine;

public static class TestCamConfig
{

    public static float Max_Camera_Size = 60f;
    public static float Min_Camera_Size = 10f;
}
