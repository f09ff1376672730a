/*
 * Serializable build slot: an id plus built and clickable flags, both false by default.
 */
using System;
[Serializable]
public class ItemBuildUIDomain {

    public int idK;
    public bool isBuildDone;
    public bool isCanClick;

    public ItemBuildUIDomain() {

    }
}
