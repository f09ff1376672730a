/*
 * Serializable room record holding a level and an id, both starting at 1.
 */
using System;

[Serializable]
public class GYSUIDomain {
    public int lv;
    public int idK;
    public GYSUIDomain() {
        this.idK = 1;
        this.lv = 1;
    }

}
