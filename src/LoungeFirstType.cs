/*
 * Seats are built one by one up to JianZhuData.yinShuiJi.
 */
public enum LoungeFirstType
{
    LFBox1,
    LFBox2,
    LFBox3,
    LFBox4,
    LFBox5,
    LFBox6,
    LFBox7,
    LFBox8,
    LFBox9,
    LFBox10,
}
