/*
 * Paces car creation with a counter of pending requests. AddPartCount and CheckCount raise the
 * counter, and Update spends one request per second on MachineCreateInit and the truck animation.
 * After more than 15 seconds, while not every machine1 is occupied, Update also adds a request
 * itself.
 */
using UnityEngine;
using MelroNia;
using DG.Tweening;

public class CarPartController : EZSingletonMono<CarPartController>
{
    float extra_Time = 1f;
    int count;     //判断count为0是否需要小车人为创建计数
    float time = 1f;
    float addTime;
    public void InitPartCount()
    {

    }

    public void AddPartCount()
    {
        count += 1;
    }

    public void CheckCount()
    {
        if (!EZSingletonMono<LevelDataManager>.Instance.IsAllOccupied("machine1"))
        {
            count += 1;
        }
    }
    float checkPartTime;
    void Update()
    {
        addTime += Time.deltaTime;
        extra_Time += Time.deltaTime;
        if (addTime >= time)
        {
            // addTime resets only when a request is spent, so with nothing pending the next
            // request is served on the very next frame.
            if (count >= 1)
            {
                count -= 1;
                addTime = 0;
                EZSingletonMono<MachineCreateManager>.Instance.MachineCreateInit();
                EZSingletonMono<TruckAnim>.Instance.PlayTruckAnim();
            }
            if(extra_Time > 15 && !EZSingletonMono<LevelDataManager>.Instance.IsAllOccupied("machine1"))
            {
                count++;
                extra_Time = 1;
            }
        }
    }
}
