/*
 * Serializable shop entry with an id, a float level and piPei, which is empty by default.
 */
using System;
[Serializable]
public class ItemShopDomain {

    public int idK;
    public float lv;
    public string piPei = "";



}
