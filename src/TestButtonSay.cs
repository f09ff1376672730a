/*
 * Logs which of the click, double-click or long-click handlers was called.
 */
using UnityEngine;
using MelroNia;
public class TestButtonSay : MonoBehaviour {

    public void Click()
    {
        Debug.Log("click");
    }
    public void DoubleClick()
    {
        Debug.Log("DoubleClick");
    }
    public void LongClick()
    {
        Debug.Log("LongClick");

    }
}
