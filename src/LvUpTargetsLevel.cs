/*
 * Listens for the switchLevel message. For each LvUpShowTarget whose Level matches the number at
 * the end of the message, it shows that entry's ShowTargets and hides its HideTargets.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using MelroNia;


public class LvUpTargetsLevel : MonoBehaviour
{
    public List<LvUpShowTarget> LvUpTargetsManager = new List<LvUpShowTarget>();
    int curLevelIndex;

    void OnEnable()
    {
        EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(TypeOfMessage.switchLevel.ToString(), UpdateTargets, DelegeteType.SINGULAR);
    }

    public void UpdateTargets(string levelIndex)
    {
        // Takes the trailing digits of the message, so "Level12" gives 12; a message without
        // trailing digits makes int.Parse throw.
        curLevelIndex = int.Parse(Regex.Match(levelIndex, @"\d+$").Value);
        // Applies the change 0.1 seconds later through Invoke, which finds the method by its name
        // string, so renaming UpdateTargetsDelay stops the call.
        Invoke("UpdateTargetsDelay", 0.1f);
    }

    void UpdateTargetsDelay()
    {
        foreach (LvUpShowTarget lvUpTarget in LvUpTargetsManager)
        {
            if (lvUpTarget.Level == curLevelIndex)
            {
                foreach (LvUpTargets target in lvUpTarget.ShowTargets)
                {
                    target.Show();
                }

                foreach (LvUpTargets target in lvUpTarget.HideTargets)
                {
                    target.Hide();
                }
            }
        }
    }
}
