using System;

/*
 * One camera level's area: the x centre and the x width of the camera's bounds box.
 */
[Serializable]
public struct CamSize
{
    public float center;
    public float size;
}
