/*
 * Seats are built one by one up to JianZhuData.yinShuiJi.
 */
public enum LoungeThirdType
{
    LTBox1,
    LTBox2,
    LTBox3,
    LTBox4,
    LTBox5,
    LTBox6,
    LTBox7,
    LTBox8,
    LTBox9,
    LTBox10,
}
