/*
 * Base wrapper for the legacy Animation component on the same object. Init picks the clip, Play
 * restarts it, and the speed methods pause (0), reverse (-1) or resume (1) it in place. Init must
 * run first, since every method looks the clip up by animName.
 */
using UnityEngine;

public class IndiaBuildingAnimBase : MonoBehaviour
{
    protected Animation animation_;
    protected string animName;
    /// <summary>
    /// Lets PauseFirst freeze the clip only on its first call; later calls do nothing.
    /// </summary>
    protected bool isFirst = true;
    public void Awake()
    {
         this.animation_ = this.GetComponent<Animation>();
    }

    public virtual void Init(string animName_)
    {
        this.animName = animName_;
    }

    public virtual void Play()
    {
        this.animation_.Stop(this.animName);
        if (this.animation_ != null)
        {
            this.animation_.Play(this.animName);
        }
    }

    public virtual void Pause()
    {
        this.animation_[this.animName].speed = 0;
    }

    public virtual void PauseFirst()
    {
        if(this.isFirst == true)
        {
            this.animation_[this.animName].speed = 0;
            this.isFirst = false;
        }
    }

    public virtual void BackPlay()
    {
         this.animation_[this.animName].speed = -1;
    }

    public virtual void Continue()
    {
         this.animation_[this.animName].speed = 1;
    }
}
