/*
 * Binds the base room animation controls to the "zhamen" clip at Start.
 */
using UnityEngine;

public class SecondaryEntranceAnim : RoomAnimBase
{
    void Start()
    {
        Init("zhamen"); 
    }
}
