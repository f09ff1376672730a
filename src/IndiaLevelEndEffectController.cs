/*
 * Plays the ParticleSystem of every active entry in IndiaEntranceManager's allIndiaLevelEndEffect
 * list and skips inactive ones; IndiaEntranceManager must have woken first.
 */
using UnityEngine;
using MelroNia;
public class IndiaLevelEndEffectController : EZSingletonMono<IndiaLevelEndEffectController>
{
    Transform transform_LevelEnd_; //LevelEnd预制体
    ParticleSystem particleSystem_LevelEnd_; //LevelEnd特效
    Vector3 worldPosLevelEnd_; //LevelEnd的世界坐标


    public void LevelEndEffectController()
    {
        foreach (var item in IndiaEntranceManager.Instance_.allIndiaLevelEndEffect)
        {
            if (item.gameObject.activeInHierarchy) 
            {

                // After the loop, the fields hold the last active entry.
                transform_LevelEnd_ = item.transform;
                particleSystem_LevelEnd_ = transform_LevelEnd_.GetComponent<ParticleSystem>();
                particleSystem_LevelEnd_.Play();
            }
        }
    }
}
