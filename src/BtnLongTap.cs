/*
 * Repeats the longTap event while a pointer is held down. Pressing starts a hold timer, and after
 * pressDurationTime the press counts as long. ButtonLongClick then fires longTap with gaps that
 * shrink toward longClickInterval, and releasing the pointer resets all of it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class BtnLongTap : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IPointerUpHandler
{
	private void Start()
	{
		this._timer = 0f;
		this._fireInterval = 0.5f;
	}

	private void Update()
	{
		if (this.isDown && !this.isPress)
		{
			if (this.responseOnceByPress && this.isPress)
			{
				return;
			}
			this.downTime += Time.deltaTime;
			if (this.downTime > this.pressDurationTime)
			{
				this.isPress = true;
			}
		}
		this.ButtonLongClick();
	}

	private void ButtonLongClick()
	{
		if (this.isPress)
		{
			this._timer += Time.deltaTime;
			if (this._timer >= this._fireInterval)
			{
				this._timer = 0f;
				this.longTap.Invoke();
				// Each fire halves the distance to longClickInterval. With the defaults the gaps
				// are 0.5, 0.3, 0.2 and 0.15 seconds, approaching 0.1, and the first fire comes
				// about 0.6 seconds after the press.
				this._fireInterval = Mathf.Lerp(this._fireInterval, this.longClickInterval, 0.5f);
			}
		}
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		this.isDown = true;
		this.downTime = 0f;
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		this.isDown = false;
		this.isPress = false;
		this._timer = 0f;
		this._fireInterval = 0.5f;
	}

	public float pressDurationTime = 0.1f;

	[Tooltip("长按的升级速度,越小越快")]
	public float longClickInterval = 0.1f;

	public bool responseOnceByPress;

	public UnityEvent longTap;

	private bool isDown;

	private bool isPress;

	private float downTime;

	private float _timer;

	private float _fireInterval;
}
