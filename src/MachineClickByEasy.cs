/*
 * Turns a short tap on this object's collider into opening the canvas named by type3, but not when
 * the pointer is over UI. Before opening it, the tapped machine, rest room or gym is recorded in
 * RecordManager and passed to the matching canvas if that canvas instance exists.
 */
using MelroNia;
using UnityEngine;
using UnityEngine.EventSystems;

public class MachineClickByEasy : MonoBehaviour
{
	public string dataName = "底盘";
	public CanvasTypeK type3 = CanvasTypeK.UPGRADE;
	public bool isUpgradeCanvas = true;
	public bool isPress;
	public float longTap = 0.1f;

	public int restRoomNum = 1;
    public int gymRoomNum = 1;
	float timer;
	

	private void OnMouseUp()
	{
		// A tap counts only if the drag time since OnMouseDown stays under longTap, which is 0.1
		// seconds by default.
		if (timer < longTap)
		{
			if (EventSystem.current.IsPointerOverGameObject(Input.touchCount > 0 ? Input.GetTouch(0).fingerId : -1))
			{
				return;
			}
			if (isUpgradeCanvas)
			{
				RecordManager.Instance.nameDLClick = dataName;
				if (Canvas_UpgradeUI.Instance != null)
				{
					Canvas_UpgradeUI.Instance.ShowWhichMachine(dataName);
				}
			}
			// The room number is stored in RecordManager as well as pushed to the canvas, since
			// the canvas instance may still be null here.
			if (type3 == CanvasTypeK.REST)
			{
				RecordManager.Instance.restNum = restRoomNum;
				if (Canvas_restUI.InstanceK != null)
				{
					Canvas_restUI.InstanceK.SetShowWhichRest(restRoomNum);
				}
			}
			if (type3 == CanvasTypeK.Canvas_restMap2)
			{
				RecordManager.Instance.restNum = restRoomNum;
				if (Canvas_RestUIMap2.InstanceK != null)
				{
					Canvas_RestUIMap2.InstanceK.SetShowWhichRest(restRoomNum);
				}
			}

			if (type3 == CanvasTypeK.Canvas_gym)
			{
				RecordManager.Instance.gymNum = gymRoomNum;
				if (Canvas_GymUI.InstanceK != null)
				{
					Canvas_GymUI.InstanceK.SetShowWhichGym(gymRoomNum);
				}
			}
			MelroNia.EZSingletonMono<UIManagerK>.Instance.Show(type3);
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
