/*
 * Seats are built one by one up to JianZhuData.yinShuiJi.
 */
public enum SFRoomApparatusType
{
    SFRoomApparatus1,
    SFRoomApparatus2,
    SFRoomApparatus3,
    SFRoomApparatus4,
    SFRoomApparatus5,
    SFRoomApparatus6,
    SFRoomApparatus7,
    SFRoomApparatus8,
    SFRoomApparatus9,
    SFRoomApparatus10,
}
