/*
 * Paces car-part creation: parts queued through AddCountPart are released at most one per second,
 * and each release creates a part and plays the truck animation.
 */
using UnityEngine;
using MelroNia;

public class CarPartManager : EZSingletonMono<CarPartManager>
{
    private int partCount = 0; //生成车辆零件的数量
    private float addTime_ = 0f; //累加的时间
    private float time_ = 1f; //时间的数量

    private float checkPartTime_ = 0f;
    private float extra_Time = 1f;

    public void AddCountPart()
    {
        this.partCount ++;
    }

    void Update()
    {
        //随时间递增
        addTime_ += Time.deltaTime;
        extra_Time += Time.deltaTime;
        if(addTime_ >= time_) 
        {
            // addTime_ resets only on a release, so with an empty queue it keeps growing and the
            // next queued part goes out on the very next frame.
            if (partCount >= 1) 
            {
                partCount--;
                addTime_ = 0f;
                CarPartCreate.Instance.CarPartCreateInit();
                TruckAnim.Instance.PlayTruckAnim();
            }
            // Once more than 15 s have accrued and not every machine1 is occupied, one part is
            // queued and extra_Time drops to 1, so the next automatic part needs about 14 more
            // seconds.
            if (extra_Time > 15f) 
            {
                if (!BuildingDataManager.Instance.IsAllOccupiedState("machine1"))
                {
                    partCount++;
                    extra_Time = 1;
                }
            }

        }
    }
}
