/*
 * Binds the base room animation controls to the OAndCWardrobe clip at Start.
 */
using UnityEngine;

public class WardrobeBase : RoomAnimBase
{
    private void Start()
    {
        Init("OAndCWardrobe");
    }
}
