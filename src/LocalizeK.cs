/*
 * Sets a TextMeshPro label on the same object to the localized text for its chosen LocalEnum key
 * when localization is turned on.
 */
using MelroNia;
using TabToySpace;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LocalizeK : MonoBehaviour
{
    public LocalEnum localEnum;
    private TextMeshProUGUI txt;
   
    private void Start()
    {
        if (GlobalData.Instance.canLocalization)
        {
            txt = this.GetComponent<TextMeshProUGUI>();
            if (txt != null)
            {
                txt.text = EZLocalization.Instance.GetRightLanguage(localEnum);
            }

        }
    }
    private void OnEnable()
    {
        // The first OnEnable runs before Start, while txt is still null, so only later enables
        // refresh the text here.
        if (GlobalData.Instance.canLocalization&&txt!=null)
        {
            txt.text = EZLocalization.Instance.GetRightLanguage(localEnum);
        }
    }
}
