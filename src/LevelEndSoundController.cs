/*
 * Plays at most one money-change sound per call. It uses the last active level-end sound object,
 * and only if the main camera check and the global sound setting both pass.
 */
using MelroNia;
using UnityEngine;

public class LevelEndSoundController : EZSingletonMono<LevelEndSoundController>
{
    private Transform lastLevelEnd;
    private Vector3 lastLevelEndPos;
    private EZAudioEnum audioEnum;
    public void SoundEndLevel()
    {
        // The reset ensures a call with no active entries plays nothing, instead of reusing the
        // previous call's object.
        lastLevelEnd = null;
        foreach (var levelEndSound in EntranceManager._instance.allLevelEndSound)
        {
            if (levelEndSound.gameObject.activeInHierarchy)
            {
                // Later active entries overwrite earlier ones, so only the last active one in list
                // order decides whether the sound plays.
                lastLevelEnd = levelEndSound.transform;
                lastLevelEndPos = lastLevelEnd.position;
            }          
        }

        if (lastLevelEnd != null && EZCamera.Instance.IsInMainCamera(lastLevelEndPos, 0f) && GlobalData.Instance.CanPlaySound())
        {
            MelroNia.EZAudio.Play("Audios/SoundFX/回收部件/MoneyChange", 1, audioEnum, TestSound.Instance.Money);
        }
    }
}
