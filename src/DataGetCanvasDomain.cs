/*
 * Serializable list of canvas item names, seeded with one entry. copyData makes this object share
 * the source's list instead of copying its items.
 */
using System;
using System.Collections.Generic;
[Serializable]
public class DataGetCanvasDomain {
    public List<string> buildCanvasItemNameDL = new List<string>();
    public void copyData(DataGetCanvasDomain domain) {
        buildCanvasItemNameDL = domain.buildCanvasItemNameDL;
    }


    public DataGetCanvasDomain() {
        buildCanvasItemNameDL.Add("底盘");
    }
}
