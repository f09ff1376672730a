/*
 * Serializable upgrade entry. The constructor sets every field again to match the inline defaults:
 * idXL is -11, lvPart, lvRuanJian and liuShuiNum are 1, madeNum is 0 and priceSale is the string
 * "0".
 */
using System;

[Serializable]
public class ItemUpgradeUIDomain {

    public string nameDL;
    public int idDL;
    public int idXL = -11;
    public int lvPart = 1;
    public int lvRuanJian = 1;

    public int liuShuiNum = 1;

    public int madeNum;
    public string priceSale;

    public ItemUpgradeUIDomain() {
        nameDL = "底盘";
        this.idDL = 1;
        this.idXL = -11;
        this.lvPart = 1;
        this.lvRuanJian = 1;
        this.liuShuiNum = 1;
        this.madeNum = 0;
        this.priceSale = "0";

    }
}
