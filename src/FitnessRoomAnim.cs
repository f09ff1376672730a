/*
 * Picks the name passed to Init from FitnessAnimType at Start: First gives "Fitness1", Second
 * gives "Fitness2", and any other value skips Init.
 */
using UnityEngine;
using MelroNia;
using DG.Tweening;

public class FitnessRoomAnim : RoomAnimBase
{
    public FitnessAnimEnum FitnessAnimType;

    void Start()
    {
        switch (FitnessAnimType)
        {
            case FitnessAnimEnum.First:
                    Init("Fitness1");
                break;
            case FitnessAnimEnum.Second:
                Init("Fitness2");
                break;
            default:
                break;
        }
    }
}
