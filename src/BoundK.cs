using System;

/*
 * A box given by its least and greatest x, y and z (the camera's allowed area).
 */
[Serializable]
public struct BoundK
{
    public float minX;
    public float minY;
    public float minZ;
    public float maxX;
    public float maxY;
    public float maxZ;
}
