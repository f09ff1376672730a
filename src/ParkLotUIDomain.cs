/*
 * Serializable parking lot levels; all three start at 1.
 */
using System;
[Serializable]
public class ParkLotUIDomain {

    public int lvPark = 1;
    public int lvEnter =1;
    public int lvEnterWoker = 1;
    public ParkLotUIDomain() {
        lvPark = 1;
        lvEnter = 1;
        lvEnterWoker = 1;
    }
}
