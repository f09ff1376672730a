/*
 * Initializes the base room animation with an empty clip name at Start.
 */
using UnityEngine;

public class SecondFitnessRoom : RoomAnimBase
{
    void Start()
    {
        Init("");
    } 
}
