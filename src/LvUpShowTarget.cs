using System;
using System.Collections.Generic;

/*
 * The targets to show and to hide when the map reaches Level.
 */
[Serializable]
public class LvUpShowTarget
{
    public int Level;
    public List<LvUpTargets> ShowTargets = new List<LvUpTargets>();
    public List<LvUpTargets> HideTargets = new List<LvUpTargets>();
}
