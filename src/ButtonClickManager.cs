/*
 * Disables the sibling Button on each click and re-enables it timeResume seconds later (3 by
 * default), so the button takes one click per interval.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ButtonClickManager : MonoBehaviour
{
    public float timeResume = 3;
    private Button btn;
    private bool canClick;

    private void Start()
    {
        btn = GetComponent<Button>();
        btn.onClick.AddListener(CanClickOneTime);
    }

    private void CanClickOneTime()
    {
        btn.enabled = false;
        // Invoke looks EnableButtonClick up by its name, so the string must match that method
        // exactly.
        Invoke("EnableButtonClick", timeResume);
    }

    private void EnableButtonClick()
    {
        btn.enabled = true;
    }
}
