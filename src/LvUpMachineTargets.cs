/*
 * Shows as many child targets as machines built for MachineID, or hides all of them if its level
 * isn't built. An update applies only when the trailing number of the level string equals
 * MachineID. It runs 0.1 seconds later, at Start and on CreateNew or switchLevel.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text.RegularExpressions;
using MelroNia;

[DefaultExecutionOrder(49)]
public class LvUpMachineTargets : MonoBehaviour
{
    public int MachineID;

    List<TargetBase> LvUpShowTargets = new List<TargetBase>();

    int allMachineCount;
    int buildMachineCount;
    int curLevelIndex;
    void Awake()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            // Collects each direct child's TargetBase in order; the count is fixed here, so
            // children added later are ignored.
            LvUpShowTargets.Add(transform.GetChild(i).GetComponent<TargetBase>());
        }
        allMachineCount = LvUpShowTargets.Count;
    }

    void Start()
    {
        UpdateTargets(MachineID.ToString());
    }

    void OnEnable()
    {
        EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(TypeOfMessage.CreateNew.ToString(), UpdateTargets, DelegeteType.SINGULAR);
        EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(TypeOfMessage.switchLevel.ToString(), UpdateTargets, DelegeteType.SINGULAR);
    }

    public void UpdateTargets(string levelIndex)
    {
        // Takes the trailing digits, e.g. "level12" gives 12; a string with no trailing digits
        // makes int.Parse throw.
        curLevelIndex = int.Parse(Regex.Match(levelIndex, "\\d+$").Value);
        Invoke("UpdateTargetsDelay", 0.1f);
    }

    private void UpdateTargetsDelay()
    {
        if (MachineID != curLevelIndex)
        {
            return;
        }

        if (IsLevelBuilded())
        {
            buildMachineCount = GetMachineCount();

            for (int i = 0; i < allMachineCount; i++)
            {
                // With 5 children and 3 built machines, children 0 to 2 are shown and 3 to 4
                // hidden.
                LvUpShowTargets[i].gameObject.SetActive(i < buildMachineCount);
            }
        }
        else
        {
            for (int i = 0; i < allMachineCount; i++)
            {
                LvUpShowTargets[i].gameObject.SetActive(false);
            }
        }
        // Runs after either branch, so the group is re-awakened even when every target was hidden.
        LvUpShowTargets[0]?.Group?.AwakeManual();

    }

    private bool IsLevelBuilded()
    {
        return GlobalData.Instance.IsLevelBuild(MachineID);
    }

    private int GetMachineCount()
    {
        return GlobalData.Instance.GetBuildMachine(MachineID);
    }
}
