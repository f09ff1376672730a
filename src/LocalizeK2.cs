/*
 * Like LocalizeK, but the key is built from the panel type's name followed by the GameObject's
 * name, and a label that gets the error string is logged.
 */
using MelroNia;
using System;
using TabToySpace;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LocalizeK2 : MonoBehaviour
{
    public LocalizationPanelTypeEnum panelType;
    [HideInInspector]
    public LocalEnum localEnum;
    private TextMeshProUGUI txt;
   
    private void Start()
    {
        string enumName = "";
        if (GlobalData.Instance.canLocalization)
        {
            enumName = panelType.ToString() + this.name;
            if ("DataGettxtProperTitle5" == enumName)
            {
                Debug.Log("find");
            }
            // Enum.Parse throws when no LocalEnum member has exactly this combined name.
            localEnum = (LocalEnum)Enum.Parse(typeof(LocalEnum), enumName);
            txt = this.GetComponent<TextMeshProUGUI>();
            GetWord();
           
        }
    }
    private void OnEnable()
    {
        GetWord();
    }
    private void GetWord() {
        if (txt != null)
        {
            txt.text = EZLocalization.Instance.GetRightLanguage(localEnum);
            // Matches the fallback text returned by GetRightLanguage, so the error log depends on
            // both strings staying the same.
            if ("error没有找见正确的语言-----" == txt.text)
            {
                Debug.LogError("多语言错误----"+this.name);
            }

        }
    }
}
