/// <summary>
/// Subscribes to a wardrobe's link events: an arriving character idles, and a leaving one starts or
/// resumes the wardrobe animation, then walks again.
/// </summary>
public class ActionAnimWardrobe : ActionBase
{
    public RoomAnimBase AnimBase;
    public bool isOpen = false;

    void Start()
    {
        Init();
        link.RunAction += ReachAction;
        link.NextAction += LeaveAction;
    }

    protected override void ReachAction(MelroNia.EZAILerp ai)
    {
        ai.PlayAnimation(AnimationEnum.daiji_01);
    }

    protected override void LeaveAction(MelroNia.EZAILerp ai)
    {
        // A true isOpen resumes the running animation; false starts it afresh.
        if (isOpen)
        {
            AnimBase.Continue();
        }
        else
        {
            AnimBase.Play();
        }
        ai.PlayAnimation(AnimationEnum.zou);
    }
}
