using MelroNia;
using UnityEngine;

public class LevelEndSoundController : EZSingletonMono<LevelEndSoundController>
{
    private Transform soundTest;
    private Vector3 vector3Test;
    private EZAudioEnum audioEnum;
    public void SoundEndLevel()
    {
        soundTest = null;
        foreach (var levelEndSound in EntranceManager._instance.allLevelEndSound)
        {
            if (levelEndSound.gameObject.activeInHierarchy)
            {
                soundTest = levelEndSound.transform;
                vector3Test = soundTest.position;
            }          
        }

        if (soundTest != null && EZCamera.Instance.IsInMainCamera(vector3Test, 0f) && GlobalData.Instance.CanPlaySound())
        {
            MelroNia.EZAudio.Play("Audios/SoundFX/回收部件/MoneyChange", 1, audioEnum, TestSound.Instance.Money);
        }
    }
}
