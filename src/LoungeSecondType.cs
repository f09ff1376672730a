/*
 * Seats are built one by one up to JianZhuData.yinShuiJi.
 */
public enum LoungeSecondType
{
    LSBox1,
    LSBox2,
    LSBox3,
    LSBox4,
    LSBox5,
    LSBox6,
    LSBox7,
    LSBox8,
    LSBox9,
    LSBox10,
}
