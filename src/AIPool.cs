/*
 * Spawns pooled AI of one AIEnum type at this object's position and sends each along the
 * configured target groups. Awake registers one pool entry per skin, loaded from Prefabs/AI/ plus
 * the type name and skin number. Create starts a coroutine that waits DelayTime, then spawns every
 * SpawnTime while counting SpawnCount down, and calls the optional finish callback at 0.
 * SpawnCount is read live, so SetSpawnCount, RestorePool and the LSG roll all affect a running
 * spawn.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MelroNia;
using UnityEngine;

/// <summary>
/// Order 110 runs this script's Awake and Start after components with a lower order, such as the
/// default 0.
/// </summary>
[DefaultExecutionOrder(110)] //脚本执行顺序调整
public class AIPool : MonoBehaviour
{
    [Tooltip("生成的AI种类（需在EZPathConfig.cs文件中定义）")]
    public AIEnum SpawnType;
    [Tooltip("总共生成的AI数量")]
    public int SpawnCount;
    [Tooltip("生成两个AI的时间间隔")]
    public float SpawnTime = 1.0f;
    [Tooltip("生成第一个AI前等待的时间")]
    public float DelayTime;
    [Tooltip("AI去往的目的地")]
    public List<TargetGroupBase> TargetGroupList;


    float delayTimeCache;
    int spawnCountCache;

    string aiName;
    GameObject pooledAI;
    int skinCount;

    WaitForSeconds waitForSeconds;
    WaitForSeconds delayWaitForSeconds;

    Coroutine spawnCoroutine;



    int legendaryValeBase_AISpeed;
    int legendaryValeBase_AICount;
    bool isCarPark;
    EZAILerp curAI;

    void Awake()
    {
        aiName = SpawnType.ToString();
        aiName = "Prefabs/AI/" + aiName;
        // Must come first, since skinCount is 0 until set and the loop would register nothing; for
        // Car the keys run from Prefabs/AI/Car1 to Car9.
        InitAISkin();
        for (int i = 1; i < skinCount + 1; i++)
        {
            EZSingletonMono<EZPool>.Instance.Regist(
                aiName + i, EZSingletonMono<EZResource>.Instance.LoadRes<GameObject>(aiName + i), poolCountBase: 2, regisAutoScale: true);
        }

        delayTimeCache = DelayTime;
        spawnCountCache = SpawnCount;
        // Waits are built once from the Awake values; later changes to DelayTime or SpawnTime,
        // including RestorePool's, do not alter them.
        delayWaitForSeconds = new WaitForSeconds(DelayTime);
        waitForSeconds = new WaitForSeconds(SpawnTime);
        legendaryValeBase_AISpeed = 5;
        legendaryValeBase_AICount = 5;
    }
    void Start()
    {
        isCarPark = transform.parent.name.StartsWith("停车");
    }
    void InitAISkin()
    {
        switch (SpawnType)
        {
            case AIEnum.Passenger:
                skinCount = 6;
                break;
            case AIEnum.Car:
                skinCount = 9;
                break;
            case AIEnum.LSG:
                skinCount = 6;
                break;
            case AIEnum.indiarw:
                skinCount = 3;
                break;
            default:
                skinCount = 1;
                break;
        }
    }
    public void RestorePool()
    {
        SpawnCount = spawnCountCache;
        DelayTime = delayTimeCache;
    }
    public void SetSpawnCount(int count)
    {
        // Also updates the cache, so RestorePool returns to this count.
        SpawnCount = spawnCountCache = count;
    }
    public void Create()
    {
        // Each call starts another coroutine; the field keeps only the latest one.
        spawnCoroutine = StartCoroutine(_CreateCoroutine());
    }

    public void Create(Action finish)
    {
        RefreshCarParkSpawnCount();
        spawnCoroutine = StartCoroutine(_CreateCoroutine(finish));
    }


    protected IEnumerator _CreateCoroutine(Action finish = null)
    {
        yield return delayWaitForSeconds;
        while (true)
        {
            // -1 spawns forever and never calls finish, and counts below -1 take the last branch
            // and keep falling. With 3 and a SpawnTime of 1, AIs appear 0, 1 and 2 seconds after
            // the delay and finish runs at 3.
            if (SpawnCount == -1)
            {
                CreateOne();
                yield return waitForSeconds;
                continue;
            }
            else if (SpawnCount == 0)
            {
                //停止协程之前先执行Action
                if (finish != null)
                {
                    finish();
                }
                break;
            }
            else
            {
                CreateOne();
                SpawnCount--;
                yield return waitForSeconds;
            }
        }
    }

    /// <summary>
    /// 根据所属的类型，随机创建ai
    /// </summary>
    protected void CreateOne()
    {
        if (EZSingletonMono<GuidCtrl>.Instance.isGuiding)
        {
            // Range(1, 1) returns 1, so only skin 1 spawns during guiding; otherwise the exclusive
            // upper bound gives 1 to skinCount.
            pooledAI = EZSingletonMono<EZPool>.Instance.Create(aiName + UnityEngine.Random.Range(1, 1));
        }
        else
        {
            pooledAI = EZSingletonMono<EZPool>.Instance.Create(aiName + UnityEngine.Random.Range(1, skinCount + 1));
        }
        pooledAI.transform.position = transform.position;
        //隐藏 会闪 所以直接激活
        curAI = pooledAI.GetComponent<EZAILerp>();
        curAI.TargetGroupList.Clear();
        pooledAI.SetActive(true);
        foreach (var targetGroup in TargetGroupList)
        {
            // Targets are copied by TargetType in list order.
            curAI.TargetGroupList.Add(targetGroup.TargetType);
        }
        curAI.MoveToNextTarget(true);
    }
    /// <summary>
    /// 根据所属的类型，随机创建ai
    /// </summary>
    public EZAILerp CreateOneWithTargetGroup(TargetEnum targetEnum, int skinIndex = -1)
    {
        // -1 picks a random skin; any other index is used as given, and only 1 to skinCount were
        // registered in Awake.
        if (skinIndex == -1)
        {
            pooledAI = EZSingletonMono<EZPool>.Instance.Create(aiName + UnityEngine.Random.Range(1, skinCount + 1));
        }
        else
        {
            pooledAI = EZSingletonMono<EZPool>.Instance.Create(aiName + skinIndex);
        }
        pooledAI.transform.position = transform.position;
        pooledAI.SetActive(true);
        curAI = pooledAI.GetComponent<EZAILerp>();
        curAI.TargetGroupList.Clear();
        curAI.TargetGroupList.Add(targetEnum);
        curAI.MoveToNextTarget(true);
        return curAI;
    }


    /// <summary>
    ///  重置SpawnCount
    /// </summary>
    void RefreshCarParkSpawnCount()
    {
        // Only LSG pools roll. With a probability of 30, draws 0 to 29 out of 0 to 99 spawn one
        // AI; any other draw spawns none, and finish runs right after the delay. The cache is left
        // as it was.
        if (SpawnType == AIEnum.LSG)
        {
            //传入机制确定生成个数，暂时使用配置决定
            int randomNum = UnityEngine.Random.Range(0, 100);
            int shareProbability = GlobalData.Instance.GetCarShareProbability();
            if (randomNum < shareProbability)
            {
                SpawnCount = 1;
            }
            else
            {
                SpawnCount = 0;
            }
        }
    }
}
