/*
 * Seats are built one by one up to JianZhuData.yinShuiJi.
 */
public enum FFRoomApparatusType
{
    FFRoomApparatus1,
    FFRoomApparatus2,
    FFRoomApparatus3,
    FFRoomApparatus4,
    FFRoomApparatus5,
    FFRoomApparatus6,
    FFRoomApparatus7,
    FFRoomApparatus8,
    FFRoomApparatus9,
    FFRoomApparatus10,
}
