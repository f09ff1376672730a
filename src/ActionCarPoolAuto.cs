/*
 * Keeps the sibling AIPoolAuto's spawn interval in step with the global data. Each enable waits
 * one second and then reads the interval once. After Start, it re-reads the interval whenever the
 * message that matches carParkLvUpType is sent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


// 调整执行顺序
[DefaultExecutionOrder(10)]
public class ActionCarPoolAuto : MonoBehaviour
{
    /// <summary>
    /// Chooses both the message listened to and the global interval read; any other value registers
    /// nothing and sets 9.87 seconds.
    /// </summary>
    public CarParkLvUpEnum carParkLvUpType;

    AIPoolAuto poolAuto;

    WaitForSeconds delaySeconds = new WaitForSeconds(1f);

    void Awake()
    {
        poolAuto = GetComponent<AIPoolAuto>();
    }

    void Start()
    {
        if (carParkLvUpType == CarParkLvUpEnum.CarSpawnTime)
        {
            MelroNia.EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(TypeOfMessage.CarSpawnTime.ToString(), UpdateSpawnTime, DelegeteType.SINGULAR);
        }
        if (carParkLvUpType == CarParkLvUpEnum.PassengerSpawnTime)
        {
            MelroNia.EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(TypeOfMessage.PassengerSpawnTime.ToString(), UpdateSpawnTime, DelegeteType.SINGULAR);
        }


    }

    void OnEnable()
    {
        // Runs again on every re-enable, so a reactivated pool gets the current interval one
        // second later.
        StartCoroutine(iUpdateSpawnTime());
    }

    IEnumerator iUpdateSpawnTime()
    {
        yield return delaySeconds;
        UpdateSpawnTime("");
    }

    private void UpdateSpawnTime(string param)
    {
        poolAuto.SpawnTime = GetSpawnTime();
    }

    private float GetSpawnTime()
    {
        if(carParkLvUpType == CarParkLvUpEnum.CarSpawnTime)
        {
            return GlobalData.Instance.GetCarSpawnTime();
        }
        else if(carParkLvUpType == CarParkLvUpEnum.PassengerSpawnTime)
        {
            return GlobalData.Instance.GetPassengerSpawnTime();
        }
        return 9.87f;
    }
}
