/*
 * Maps animation enum values to Animator state names and cross-fades an Animator to a named state.
 * PlayerCtrl gets its Animator in Awake, then in Start wraps it in a PlayerState and fills a new
 * AnimDisplayManager with nine enum-to-name pairs, each name spelled the same as its enum member.
 * A name looked up with GetAppointAnimFileM can then be passed to PlayAnimationM.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnimDisplayBase
{
    public Animator animator;

    public virtual void PlayAnimationM(string animFileName)
    {
        if (animator != null)
        {
            // A fade length of 0 makes the switch to the named state immediate instead of
            // blending.
            animator.CrossFade(animFileName, 0);
        }
        else
        {
            Debug.Log("animator为null");
        }
    }
}

public class AnimDisplayManager
{
    //动画管理字典
    private Dictionary<AnimationEnum, string> animatorMangerDic = new Dictionary<AnimationEnum, string>();

    /// <summary>
    /// 注册动画状态机
    /// </summary>
    /// <param name="animationEnum">动画枚举属性</param>
    /// <param name="animName">动画名</param>
    public void RegisterAnimatorM(AnimationEnum animationEnum, string animName)
    {
        // Null or empty names and repeated keys only log an error and are not added, so the first
        // registration for a key is the one that stays.
        if (!string.IsNullOrEmpty(animName))
        {
            if (!animatorMangerDic.ContainsKey(animationEnum))
            {
                animatorMangerDic.Add(animationEnum, animName);
            }
            else
            {
                Debug.LogError("字典animatorMangerDic包含key->" + animationEnum);
            }
        }
        else
        {
            Debug.LogError("animName为null");
        }
    }

    public string GetAppointAnimFileM(AnimationEnum animationEnum)
    {
        string aimString = "";

        // Walks every key to find a match; an enum that was never registered leaves the result as
        // the empty string instead of throwing.
        foreach (AnimationEnum enumKey in animatorMangerDic.Keys)
        {
            if (animationEnum.Equals(enumKey))
            {
                aimString = animatorMangerDic[enumKey];
            }
        }

        return aimString;
    }
}

public class PlayerState : AnimDisplayBase
{

    public PlayerState(Animator animator_)
    {
        animator = animator_;
    }
}

public class PlayerCtrl : MonoBehaviour
{
    private Animator animator;
    public float ZouSpeed;

    private PlayerState playerState;

    //动画管理
    AnimDisplayManager animDisplayManager;


    private void Awake()
    {
        // Fetched in Awake so it exists before Start builds the PlayerState around it; if the
        // object has no Animator it is null, and PlayAnimationM then only logs.
        animator = GetComponent<Animator>();
    }

    public void SetWalkSpeed(float walkspeed)
    {
        ZouSpeed = walkspeed;
    }

    private void Start()
    {
        playerState = new PlayerState(animator);
        animDisplayManager = new AnimDisplayManager();
        animDisplayManager.RegisterAnimatorM(AnimationEnum.caozuo, "caozuo");
        animDisplayManager.RegisterAnimatorM(AnimationEnum.daiji_01, "daiji_01");
        animDisplayManager.RegisterAnimatorM(AnimationEnum.daiji_02, "daiji_02");
        animDisplayManager.RegisterAnimatorM(AnimationEnum.zou, "zou");
        animDisplayManager.RegisterAnimatorM(AnimationEnum.zuodaiji, "zuodaiji");
        animDisplayManager.RegisterAnimatorM(AnimationEnum.PAO_01, "PAO_01");
        animDisplayManager.RegisterAnimatorM(AnimationEnum.daiji_03, "daiji_03");
        animDisplayManager.RegisterAnimatorM(AnimationEnum.daiji_04, "daiji_04");
        animDisplayManager.RegisterAnimatorM(AnimationEnum.daiji_05, "daiji_05");
    }


}
