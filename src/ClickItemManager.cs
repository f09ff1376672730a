/*
 * Treats a press and release on this object's collider as a tap when the drag time stays under
 * longTap. For the item named "直升机", a tap plays a sound, sets the popup key and opens the popup
 * canvas.
 */
using TabToySpace;
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickItemManager : MonoBehaviour
{
    public string clickName;
    public float longTap = 0.1f;
    /// <summary>
    /// Drag time since the last press: OnMouseDown resets it and OnMouseDrag adds each frame's
    /// delta to it.
    /// </summary>
    float timer;

    private void OnMouseUp()
    {
        if (timer < longTap)
        {
            // Taps over UI are ignored; the first touch's fingerId is checked when touching,
            // otherwise -1 for the mouse pointer.
            if (EventSystem.current.IsPointerOverGameObject(Input.touchCount > 0 ? Input.GetTouch(0).fingerId : -1))
            {
                return;
            }

            if (clickName == "直升机")
            {
                MelroNia.EZAudio.PlayOnShortSound(GlobalData.Instance.dirPathSound + GlobalData.Instance.soundBtnOpen, 1f);

                GlobalData.Instance.SetPopupKey(PopupEnum.touzizhe.ToString());
                if (Canvas_popupUI.InstanceK != null)
                {
                    Canvas_popupUI.InstanceK.InitInfo(PopupEnum.touzizhe.ToString());
                }
                MelroNia.EZSingletonMono<UIManagerK>.Instance.Show(CanvasTypeK.POPUP);
            }
        }
    }

    void OnMouseDrag()
    {
        timer += Time.deltaTime;
    }

    void OnMouseDown()
    {
        timer = 0;
    }
}
