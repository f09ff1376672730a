/*
 * Counts down a startup delay each frame, then calls CreateOne every SpawnTime seconds, either
 * forever or until SpawnCount runs out. While every monitored waypoint group reports IsFull,
 * Update returns early, so the delay, the spawn timer and the countdown all freeze. When
 * ShowTimeDown is set, a TextMeshPro label shows the rounded seconds left, and that countdown can
 * be reset from outside.
 */
using System.Collections.Generic;
using UnityEngine;
using Pixeye.Unity;
using TMPro;
using MelroNia;

public class AIPoolAuto : AIPool
{
    /// <summary>
    /// Initial countdown length, so a unit's arrival time is included, not just its spawn.
    /// </summary>
    private float timeDownTotal { get { return DelayTime + SpawnTime + MoveTime; } }
    [TooltipAttribute("监测路点组。如果路点组都满了，则不再生成AI，直到有空位置为止")]
    public List<TargetGroupBase> MonitorTargetGroupList = new List<TargetGroupBase>();
    [TooltipAttribute("AI从起点到终点所需时间")]
    public float MoveTime = 5;

    [Foldout("倒计时相关", true)]
    [TooltipAttribute("是否需要倒计时")]
    public bool ShowTimeDown;
    [TooltipAttribute("显示倒计时的 text 组件")]
    public TextMeshPro TimeDownText;
    private float addTime;
    [System.NonSerialized]
    public float CurTimeDown;
    private float spawnTimePrev;

    private float randomDelayTime;
    private bool hasMonitorTarget;
    void Start()
    {
        // The random extra delay of 0 to 60 seconds is added only when the countdown is shown.
        randomDelayTime = Random.Range(0f, 60f);
        if (ShowTimeDown) DelayTime += randomDelayTime;
        CurTimeDown = timeDownTotal;
        spawnTimePrev = SpawnTime;
        hasMonitorTarget = MonitorTargetGroupList.Count > 0;

    }

    public void RefreshSpawnTime()
    {
        // The countdown drops by the size of the change, so 10 to 7 or 7 to 10 both subtract 3.
        CurTimeDown -= Mathf.Abs(spawnTimePrev - SpawnTime);
        spawnTimePrev = SpawnTime;
    }

    // AI 到达目标点
    public void AIAchieveTarget()
    {
        CurTimeDown = SpawnTime;
    }

    void Update()
    {
        // This early return freezes the countdown label as well as spawning.
        if (DoesMonitorTargetsFull()) return;

        if (DelayTime > 0)
        {
            DelayTime -= Time.deltaTime;
        }
        else
        {
            // A SpawnCount of 0 or below, other than -1, spawns nothing while the countdown keeps
            // running.
            if (SpawnCount == -1) // 无限生产模式
            {
                addTime += Time.deltaTime;
                if (addTime >= SpawnTime)
                {
                    // Resetting to zero rather than subtracting SpawnTime drops the frame's
                    // overshoot.
                    addTime = 0;
                    CreateOne();
                }
            }
            else if (SpawnCount > 0) // 生产指定数量时
            {
                SpawnOnce();
            }
        }
        UpdateTimeDown();
    }

    /// <summary>
    /// 出怪一只
    /// </summary>
    void SpawnOnce()
    {
        addTime += Time.deltaTime;
        if (addTime >= SpawnTime)
        {
            addTime = 0;
            CreateOne();
            SpawnCount -= 1;
        }
    }

    /// <summary>
    /// 计算倒计时
    /// </summary>
    void UpdateTimeDown()
    {
        if (ShowTimeDown)
        {
            CurTimeDown -= Time.deltaTime;
            // Clamped so the label never shows a negative time; TimeDownText must be assigned
            // whenever ShowTimeDown is true.
            if (CurTimeDown <= 0) CurTimeDown = 0;
            TimeDownText.text = EZSingleton<EZStringFormat>.Instance.TimeFormat(Mathf.RoundToInt(CurTimeDown));
        }
    }

    // 判断全部路点组是否都满了
    bool DoesMonitorTargetsFull()
    {
        // With no monitored groups, spawning is never paused.
        if (hasMonitorTarget)
        {
            foreach (var item in MonitorTargetGroupList)
            {
                if (!item.IsFull)
                {
                    return false;
                }
            }
            return true;
        }
        else
        {
            return false;
        }
    }

}
