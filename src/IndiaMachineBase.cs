/*
 * Per-machine state and effects. InitIndiaMachine stores the clip name and Animation component,
 * clears the AI flag and sets the occupied state to "未占用", the same value the machine callbacks
 * write back in End. Other methods play the machine clip, particle effects and sounds. Child 0 of
 * this transform is the NPC effect root and child 1 is the machine effect root, so the hierarchy
 * order matters.
 */
using UnityEngine;
using MelroNia;

public class IndiaMachineBase : MonoBehaviour
{
    // 是这台机器的状态

    private string machineIsOccupiedState;
    //机器对象上的动画
    [HideInInspector]
    public Animation animation_;
    protected string animName_; //机器出料的动画名字

    //AI寻路开启
    public bool EnableAIProcess = false;

    private Vector3 worldPos_; //设置当前机器的特效世界坐标看得到是在屏幕内
    private Transform effectRoot_; //获取特效能播的根隔

    private Transform NPCEffect_root_; //获取NPC特效能播放的根隔


    public string MachineIsOccupiedState
    {
        get
        {
            return this.machineIsOccupiedState;
        }
        set
        {
            this.machineIsOccupiedState = value;
        }
    }

    public void InitIndiaMachine(string anim)
    {
        this.animName_ = anim;
        this.animation_ = this.GetComponent<Animation>();
        this.EnableAIProcess = false;
        this.MachineIsOccupiedState = "未占用";

        // Child 1 needs a ParticleSystem for EffectController and a MachineRelation on itself or
        // an ancestor, which GetComponentInParent searches.
        effectRoot_ = this.transform.GetChild(1);

        worldPos_ = effectRoot_.position;
    }

    private void Start()
    {
       // worldPos_ is shared with InitIndiaMachine; whichever of the two runs last decides the
       // point that NPCEffectController tests.
       NPCEffect_root_ = this.transform.GetChild(0);

       worldPos_ = NPCEffect_root_.position; 
    }

    public void PlayMachineAnim()
    {
        this.animation_.Stop(this.animName_);
        // Stopping first lets the clip restart from the beginning; if another clip is still
        // playing on the component, isPlaying stays true and Play is skipped.
        if (!this.animation_.isPlaying)
        {
            this.animation_.Play(this.animName_);
        }
    }

    public void PauseMachineAnim()
    {
          
    }

    public void ContinueMachineAnim()
    {
            
    }


    public void IndiaSoundController()
    {
        if (GlobalData.Instance.CanPlaySound())
        {
            // Walks every machine in BuildingDataManager's state map, not just this one. For each
            // in the AreaMaching state it plays a sound with last argument 0.1 for machine1, 0.5
            // for machine7, none for machine8 or machine9, and 0.5 for any other tag.
            var machineStateDic = BuildingDataManager.Instance.MachineStateDic;
            foreach (Transform machine in machineStateDic.Keys)
            {
                if (machineStateDic[machine] == AreaMachineBuildState.AreaMaching) 
                {
                    if (machine.CompareTag("machine1"))
                    {
                        EZAudio.Play("", 1, EZAudioEnum.SOUND, 0.1f);
                    }
                    else if (machine.CompareTag("machine7"))
                    {
                        EZAudio.Play("", 1, EZAudioEnum.SOUND, 0.5f);
                    }
                    else if (!machine.CompareTag("machine8") && !machine.CompareTag("machine9"))
                    {
                        EZAudio.Play("", 1, EZAudioEnum.SOUND, 0.5f);
                    }
                }
            }
        }
    }


    public void EffectController()
    {
        // Plays only for machine types at or below Machine9In36 in enum order.
        if (this.effectRoot_.GetComponentInParent<MachineRelation>().DetailOfIndiaMachine <= TypeOfIndiaMachine.Machine9In36)
        {
            this.effectRoot_.GetComponent<ParticleSystem>().Play();
        }
    }


    public void NPCEffectController()
    {
        // Plays only when worldPos_ passes EZCamera's IsInMainCamera check with 0.2 as its second
        // argument.
        if (EZCamera.Instance.IsInMainCamera(worldPos_, 0.2f))
        {
            this.NPCEffect_root_.GetComponent<ParticleSystem>().Play();
        }
    }
}
