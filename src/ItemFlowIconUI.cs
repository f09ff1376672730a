/*
 * Shows a per-second countdown badge for one recruit item type. UpdateUI sets the seconds, the
 * sprite and the type, and starts the count. Update lowers the count once per whole second, shows
 * it as "Ns" and writes it into that type's saved recruitDict entry. At zero, RemoveCDObj deletes
 * the entry, sends the progress messages tied to the instant types and hides the badge.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ItemFlowIconUI : MonoBehaviour
{
   
    
    public TextMeshProUGUI txtCD;
    public Image imgIcon;
    public int idK =1;


    float timer = 0;
    int cDTime;
    bool canCD = false;
    [HideInInspector]
    public RecruitItemTypeEnum showType;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // canCD is set by UpdateUI and cleared at zero, so a finished or unused badge does no
        // counting.
        if (!canCD)
            return;
        timer += Time.deltaTime;
        if (timer>=1)
        {
            timer = 0;
            cDTime--;
            txtCD.text = cDTime + "s";
            // This expects recruitDict to still hold an entry for showType while the badge counts,
            // so the saved remaining time follows the badge.
            GlobalData.Instance.saveDomain.recruitDict[showType].timeCD = cDTime;
            // Example: UpdateUI(3, …) shows "3s", and after three whole seconds the badge shows
            // "0s" and is removed.
            if (cDTime<=0)
            {
                canCD = false;
                RemoveCDObj();
            }
        }
        
    }

    private void RemoveCDObj()
    {
        string typeMsg = TypeOfMessage.UpdateNPCSpeed.ToString();
        if (GlobalData.Instance.saveDomain.recruitDict.ContainsKey(showType))
        {
            GlobalData.Instance.saveDomain.recruitDict.Remove(showType);
            // InstanceEnter sends DoseProgressImmediately with suffixes 301 to 305, and
            // InstanceJiaGong sends it with suffix 11, as at purchase. Other types send nothing,
            // and the badge is hidden in every case.
            if (showType == RecruitItemTypeEnum.InstanceEnter)
            {
                typeMsg = TypeOfMessage.DoseProgressImmediately + "301";
                EZMessageT.Instance.SendMessage(typeMsg, "");
                typeMsg = TypeOfMessage.DoseProgressImmediately + "302";
                EZMessageT.Instance.SendMessage(typeMsg, "");
                typeMsg = TypeOfMessage.DoseProgressImmediately + "303";
                EZMessageT.Instance.SendMessage(typeMsg, "");
                typeMsg = TypeOfMessage.DoseProgressImmediately + "304";
                EZMessageT.Instance.SendMessage(typeMsg, "");
                typeMsg = TypeOfMessage.DoseProgressImmediately + "305";
                EZMessageT.Instance.SendMessage(typeMsg, "");
            }
            else if (showType == RecruitItemTypeEnum.InstanceJiaGong)
            {
                typeMsg = TypeOfMessage.DoseProgressImmediately + "11";

                EZMessageT.Instance.SendMessage(typeMsg, "");
            }

        }
       
        this.gameObject.SetActive(false);
    }

    public void UpdateUI(int timeCD, Sprite pic,RecruitItemTypeEnum itemType)
    {
        cDTime = timeCD;
        txtCD.text = cDTime + "s";


        imgIcon.sprite = pic;
        canCD = true;
        showType = itemType;

    }
}
