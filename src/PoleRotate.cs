/*
 * Swings a gate pole open with DOTween when Open is called and swings it back three seconds later.
 * Left poles open to local Y -70 and right poles to +70, both as absolute targets. Closing then
 * adds the opposite 70 degrees relative to the current angle, so a left pole opened from 0 returns
 * to 0.
 */
using DG.Tweening;
using UnityEngine;

public class PoleRotate : MonoBehaviour
{
    private Transform Pole;
    public PoleType PoleRotateType_;

    private void Awake()
    {
        Pole = transform;
    }

    public void Open()
    {
        switch (PoleRotateType_)
        {
            case PoleType.Left:
                EntranceLeftPoleRotate();
                break;
            case PoleType.Right:
                EntranceRightPoleRotate();
                break;
            // Poles of any other type don't move, but a close is still scheduled for them.
            default:
                break;
        }
        // Cancelling first means repeated Open calls restart the three-second countdown instead of
        // queueing several closes.
        CancelInvoke(nameof(Close));
        Invoke(nameof(Close), 3f);
    }

    private void Close()
    {
        switch (PoleRotateType_)
        {
            case PoleType.Left:
                LeftPoleRecover();
                break;
            case PoleType.Right:
                RightPoleRecover();
                break;
            default:
                break;
        }
    }

    private void EntranceLeftPoleRotate()                                    //场景1.14闸机1.15闸机开门  
    {
        Pole.DOLocalRotate(new Vector3(0, -70, 0), 0.5f, RotateMode.Fast);
    }

    private void LeftPoleRecover()                                        //场景1.14闸机1.15闸机关门  
    {
        Pole.DOLocalRotate(new Vector3(0, 70, 0), 0.5f, RotateMode.LocalAxisAdd);
    }

    private void RightPoleRecover()                                       //场景1.14闸机1.15闸机关门  
    {
        Pole.DOLocalRotate(new Vector3(0, -70, 0), 0.5f, RotateMode.LocalAxisAdd);
    } 
 
    private void EntranceRightPoleRotate()                                   //场景1.14闸机1.15闸机开门 
    {
        Pole.DOLocalRotate(new Vector3(0, 70, 0), 0.5f, RotateMode.Fast);
    }
}
