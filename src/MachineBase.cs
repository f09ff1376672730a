/*
 * Drives one machine's Animation clip and plays its sounds and particle effects when its position
 * passes the main camera check. It also tracks global machine occupancy. Init must run before the
 * animation, effect and pause methods, because it fetches the Animation component and child 1;
 * Start fetches child 0. Pausing sets the clip speed to 0, raises EnableAIProcess and increments
 * GlobalData's occupied count, and continuing undoes all three.
 */
using UnityEngine;
using MelroNia;

public class MachineBase : MonoBehaviour
{
    protected string animName;
    [HideInInspector]
    public Animation animation;
    public bool EnableAIProcess; //启用AI过程
    private string poolName;
    public string PoolName
    {
        get { return poolName; }
        set { poolName = value; }
    }

    /// <summary>
    /// This is a string state rather than a bool, and Init sets it to its starting value.
    /// </summary>
    private string machineIsOccupied; //机器是否被占用
    public string MachineIsOccupied
    {
        get { return machineIsOccupied; }
        set { machineIsOccupied = value; }
    }

    private Vector3 partsPos; //部件生成的位置
    public Vector3 PartsPos
    {
        get { return partsPos; }
        set { partsPos = value; }
    }

    private Quaternion partsRot; //部件旋转
    public Quaternion PartsRot
    {
        get { return partsRot; }
        set { partsRot = value; }
    }

    /// <summary>
    /// Every camera check uses this position. Init sets it from child 1 and Start sets it from
    /// child 0, so whichever of the two runs last decides it.
    /// </summary>
    private Vector3 worldPos_;

    private Transform NPCEffect_root;
    private Transform effectRoot;

    /// <summary>
    /// Needs at least two child transforms, and child 1 must carry the ParticleSystem that
    /// EffectController plays.
    /// </summary>
    public void Init(string anim)
    {
        animName = anim;
        EnableAIProcess = false;
        animation = GetComponent<Animation>();
        MachineIsOccupied = "未占用";
        effectRoot = transform.GetChild(1);
        worldPos_ = effectRoot.position;
    }

    private void Start()
    {
        NPCEffect_root = transform.GetChild(0);
        worldPos_ = NPCEffect_root.position;
    }

    public void PlayAnim_M()
    {
        // Stopping first rewinds the clip, so each call restarts it. It then plays only if no
        // other clip on this Animation is still playing.
        animation.Stop(animName);

        if (!animation.isPlaying)
        {
            animation.Play(animName);
        }
    }

    // 机器1-2,第一次按下键
    public void SoundFirstPush()
    {
        if (EZCamera.Instance.IsInMainCamera(worldPos_, 0f) && GlobalData.Instance.CanPlaySound())
        {
            MelroNia.EZAudio.Play("Audios/SoundFX/机器音效/LV1_2", 1, EZAudioEnum.SOUND, TestSound.Instance.Lv1_2);
        }
    }

    // 机器1-1,第一次按下键
    public void SoundFirstPress()
    {
        if (EZCamera.Instance.IsInMainCamera(worldPos_, 0f) && GlobalData.Instance.CanPlaySound())
        {
            MelroNia.EZAudio.Play("Audios/SoundFX/机器音效/LV1_1", 1, EZAudioEnum.SOUND, TestSound.Instance.Lv1_1);
        }
    }

    // 机器7
    public void SoundSeventhPaint()
    {
        if (EZCamera.Instance.IsInMainCamera(worldPos_, 0f) && GlobalData.Instance.CanPlaySound())
        {
            MelroNia.EZAudio.Play("Audios/SoundFX/机器音效/L7", 1, EZAudioEnum.SOUND, TestSound.Instance.Lv7);
        }
    }

    // 机器的其他音效
    public void SoundElse()
    {
        if (EZCamera.Instance.IsInMainCamera(worldPos_, 0f) && GlobalData.Instance.CanPlaySound())
        {
            MelroNia.EZAudio.Play("Audios/SoundFX/机器音效/其他", 1, EZAudioEnum.SOUND, TestSound.Instance.Else);
        }
    }

    // 粒子特效
    public void EffectController()
    {
        // Plays only for machines whose DetailMachineType, read from MachineProperties on child 1
        // or one of its ancestors, has an integer value of 36 or less.
        if (EZCamera.Instance.IsInMainCamera(worldPos_, 0.2f) && 
            (int)effectRoot.GetComponentInParent<MachineProperties>().DetailMachineType <= 36)
        {
            effectRoot.GetComponent<ParticleSystem>().Play();
        }
    }

    // NPC的粒子特效
    public void NPCEffectController()
    {
        if (EZCamera.Instance.IsInMainCamera(worldPos_, 0.2f))
        {
            NPCEffect_root.GetComponent<ParticleSystem>().Play();
        }
    }

    //机器工作时,button不能触发动画
    public void PauseAnim_M()
    {
        // Must be paired with ContinuePlay_M, since each unmatched call leaves
        // UsedMachineOccupiedNum one higher.
        animation[animName].speed = 0f;
        EnableAIProcess = true;
        GlobalData.Instance.UsedMachineOccupiedNum++;
    }

    //当动画播放完继续按钮可触发
    public void ContinuePlay_M()
    {
        animation[animName].speed = 1f;
        EnableAIProcess = false;
        GlobalData.Instance.UsedMachineOccupiedNum--;
    }
}
