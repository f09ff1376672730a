/*
 * Serializable tutorial progress: the current step id starts at 1 and all three flags start false.
 */
using System;

[Serializable]
public class GuidDomain {

    public int guidID;
    public bool isBuild;
    public bool isNewScene;
    public bool isOverGuid;

    public GuidDomain() {

        isBuild = false;
        isNewScene = false;
        guidID = 1;
        isOverGuid = false;

    }


}
