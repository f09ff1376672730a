/*
 * Numbers each place where a visitor is served, from CarPark at 0 to the last machine slot at 47.
 */
using UnityEngine;

public enum AICounterEnum
{
    CarPark,

    Wordrabe,

    GymRoom1,

    GymRoom2,

    RestRoom1,

    RestRoom2,

    RestRoom3,

    Entrance1,

    Entrance2,

    Entrance3,

    Entrance4,

    Entrance5,

    /// <summary>
    /// Entrance5 is 11, so each machine's first slot runs on from 12 to 20.
    /// </summary>
    Machine1_1 = 12,

    Machine2_1 = 13,

    Machine3_1 = 14,

    Machine4_1 = 15,

    Machine5_1 = 16,

    Machine6_1 = 17,

    Machine7_1 = 18,

    Machine8_1 = 19,

    Machine9_1 = 20,

    /// <summary>
    /// Slots 2 to 4 come in runs of three per machine, e.g. Machine1 at 21–23, Machine9 at 45–47.
    /// </summary>
    Machine1_2 = 21,
    Machine1_3 = 22,
    Machine1_4 = 23,

    Machine2_2 = 24,
    Machine2_3 = 25,
    Machine2_4 = 26,

    Machine3_2 = 27,
    Machine3_3 = 28,
    Machine3_4 = 29,

    Machine4_2 = 30,
    Machine4_3 = 31,
    Machine4_4 = 32,

    Machine5_2 = 33,
    Machine5_3 = 34,
    Machine5_4 = 35,

    Machine6_2 = 36,
    Machine6_3 = 37,
    Machine6_4 = 38,

    Machine7_2 = 39,
    Machine7_3 = 40,
    Machine7_4 = 41,

    Machine8_2 = 42,
    Machine8_3 = 43,
    Machine8_4 = 44,

    Machine9_2 = 45,
    Machine9_3 = 46,
    Machine9_4 = 47,
}
