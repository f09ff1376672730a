/*
 * Keeps the AIPoolAuto spawn count on the same object in step with GlobalData's temp worker count,
 * refreshing it whenever an UpdateTempWorkerCount message arrives.
 */
using UnityEngine;

/// <summary>
/// 临时工孵化控制
/// </summary>
public class ActionTempWorker : MonoBehaviour
{
    AIPoolAuto poolAuto;

    void Start()
    {
        poolAuto = GetComponent<AIPoolAuto>();
        // Stays zero until the first message, so no temp workers spawn before then.
        poolAuto.SpawnCount = 0;
        MelroNia.EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(TypeOfMessage.UpdateTempWorkerCount.ToString(), UpdateTempWorkerCount, DelegeteType.SINGULAR);
    }

    private void UpdateTempWorkerCount(string param)
    {
        // The message's string parameter is ignored; the count is read from GlobalData.
        poolAuto.SpawnCount = GlobalData.Instance.GetTempWorkerCount();
    }
}
