/*
 * Binds the base room animation controls to the OAndCDoorChangeType clip at Start.
 */
using UnityEngine;

public class WardrobeDoorAnim : RoomAnimBase
{
    void Start()
    {
        Init("OAndCDoorChangeType");
    }
}
