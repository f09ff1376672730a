/*
 * Plays the particle system on each level end that is active in the hierarchy and whose position
 * passes the main camera check with a 0.2 argument. Inactive level ends are skipped.
 */
using MelroNia;
using UnityEngine;

public class LevelEndEffect : EZSingletonMono<LevelEndEffect>
{
    private Transform transform_LevelEnd;
    private ParticleSystem particleSystem_LevelEnd;
    private Vector3 worldPosLevelEnd;
    public void LevelEndEffectController()
    {
        foreach (var levelEnd in EntranceManager._instance.allLevelEnd)
        {
            if (levelEnd.gameObject.activeInHierarchy)
            {
                // These fields are overwritten on every pass, so after the loop they hold the last
                // active level end that was examined.
                transform_LevelEnd = levelEnd.transform;
                worldPosLevelEnd = transform_LevelEnd.position;

                if (EZCamera.Instance.IsInMainCamera(worldPosLevelEnd, 0.2f))
                {
                    particleSystem_LevelEnd = transform_LevelEnd.GetComponent<ParticleSystem>();
                    particleSystem_LevelEnd.Play();
                }
            }
        }
    }
}
