using System.Collections.Generic;

/*
 * A middle class of animation names with its small class names.
 */
public class AnimZhongLei
{
    public string zhongLei;
    public List<string> xiaoLei;
}
