/*
 * Sends a worker along one of three waypoint routes when GuidManagerK2 raises the matching flag.
 * Update polls the flags every frame. A per-route bool ensures each route starts at most once for
 * the life of this component.
 */
using DG.Tweening;
using MelroNia;
using System.Linq;
using UnityEngine;

public class MoveWorker : MonoBehaviour
{
	private void Update()
	{
		this.FollowGuideRoutes();
	}

	private void FollowGuideRoutes()
	{
		if (EZSingletonMono<GuidManagerK2>.Instance == null)
		{
			return;
		}
		if (EZSingletonMono<GuidManagerK2>.Instance.worker2ANJJ && this.canGotoZK)
		{
			// The bool is cleared before the tween starts, so a later frame that still sees the
			// flag set does not launch the route again.
			this.canGotoZK = false;
			Vector3[] waypointsAJJ = (from x in this.pathAJJ
			select x.position).ToArray<Vector3>();
			// The waypoints are read at the moment the route starts. The tween follows an open,
			// linear Catmull-Rom path lasting 30 seconds, shown in green in the editor, and a
			// timeScale of 10 makes it finish in about 3 seconds.
			base.transform.DOPath(waypointsAJJ, 30f, PathType.CatmullRom, PathMode.Full3D, 100, new Color?(Color.green)).OnComplete(delegate
			{
			}).SetEase(Ease.Linear).SetOptions(false, AxisConstraint.None, AxisConstraint.None).timeScale = this.timeScale;
		}
		if (EZSingletonMono<GuidManagerK2>.Instance.worker2GYS && this.canGotoGYS)
		{
			this.canGotoGYS = false;
			Vector3[] waypointsGYS = (from x in this.pathGYS
			select x.position).ToArray<Vector3>();
			base.transform.DOPath(waypointsGYS, 30f, PathType.CatmullRom, PathMode.Full3D, 100, new Color?(Color.green)).OnComplete(delegate
			{
			}).SetEase(Ease.Linear).SetOptions(false, AxisConstraint.None, AxisConstraint.None).timeScale = this.timeScale;
		}
		if (EZSingletonMono<GuidManagerK2>.Instance.worker2GZT && this.canGotoGZT)
		{
			this.canGotoGZT = false;
			Vector3[] waypointsGZT = (from x in this.pathGZT
			select x.position).ToArray<Vector3>();
			base.transform.DOPath(waypointsGZT, 30f, PathType.CatmullRom, PathMode.Full3D, 100, new Color?(Color.green)).OnComplete(delegate
			{
			}).SetEase(Ease.Linear).SetOptions(false, AxisConstraint.None, AxisConstraint.None).timeScale = this.timeScale;
		}
	}

	public float timeScale = 10f;

	private bool canGotoGYS = true;

	private bool canGotoZK = true;

	private bool canGotoGZT = true;

	public Transform[] pathAJJ;

	public Transform[] pathGYS;

	public Transform[] pathGZT;
}
