/*
 * Serializable entrance record; a new one shows the buy button and starts at level 1 with time 10.
 */
using System;
[Serializable]
public class ItemRukouDomain {

    public int idK;
    public bool isSHowBtnUpgrade;
    public bool isSHowBtnBuy = true;
    public int lv = 1;
    public int time = 10;
}
