using UnityEngine;

/*
 * Pages of a paged scroll view: how many there are and which one shows first.
 */
public class ScrollPageTool : MonoBehaviour
{
    public int totalPage;
    public int startPage;
}
