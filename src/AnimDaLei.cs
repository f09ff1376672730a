using System.Collections.Generic;

/*
 * A main class of animation names with its middle classes by name.
 */
public class AnimDaLei
{
    public string DaLei;
    public Dictionary<string, AnimZhongLei> ZhongLeiDict;
}
