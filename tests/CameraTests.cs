// The main camera (job 8.1): pinch zoom and one finger's pan through Lean Touch, and the limits that
// keep the view on the factory and widen as buildings are finished.
using System.Collections.Generic;
using System.Linq;
using MelroNia;
using UnityEngine;
using Xunit;

public class CameraTests
{
    // The camera's depth (z) each frame, once the limits have been applied.
    [DefaultExecutionOrder(1000)]
    class Track : MonoBehaviour
    {
        public List<float> z = new List<float>();
        void LateUpdate() => z.Add(transform.position.z);
    }

    [Fact]
    public void PinchZoomsTheMainCameraAndZoomingOutKeepsTheViewOnTheFactory()
    {
        SaveTests.BootOn(SaveTests.Played());
        var cam = Camera.main;
        float size = cam.orthographicSize, z = cam.transform.position.z;

        Play.Do("pinch 300");
        Assert.True(cam.orthographicSize < size);

        // Fingers together zoom out to the pinch's clamp; the wider view would pass the near edge of
        // the first level's limits, so the camera is pushed forward.
        Play.Do("pinch -900");
        Play.Do("run 1");
        Assert.Equal(60, cam.orthographicSize);
        Assert.True(cam.transform.position.z > z + 1);
    }

    [Fact]
    public void AFocusEasesTheZoomToItsGoalAndThenLetsGo()
    {
        SaveTests.BootOn(SaveTests.Played());
        Play.Do("pinch 300");
        CameraCtrlt.Instance.OnCameraFocus(GameObject.Find("Line1").transform.position);
        Play.Do("run 2");
        Assert.Equal(CameraCtrlt.Instance.maxZoomSize, Camera.main.orthographicSize, 1);
        Assert.False(CameraCtrlt.Instance.IsFocus);
    }

    [Fact]
    public void ADragPansTheCameraAgainstTheFingerUpToTheLimitsAndATapDoesNot()
    {
        // A save past the tutorial loaded again.
        SaveTests.BootOn(SaveTests.Played());
        var cam = Camera.main.transform;
        float Seen() => Camera.main.WorldToViewportPoint(GameObject.Find("Line1").transform.position).x;
        float x = cam.position.x;

        // The finger to the right: the ground follows it, so the camera goes left, to the limits' edge.
        Play.Do("drag 3000 0");
        float edge = cam.position.x;
        Play.Do("drag 3000 0");
        Assert.True(edge < x - 20);
        Assert.Equal(edge, cam.position.x);
        Assert.InRange(Seen(), 0, 1);

        // At the start zoom a drag towards the player moves the view forward frame by frame, to the
        // far limit, and never back.
        var track = cam.gameObject.AddComponent<Track>();
        Play.Do("drag 0 -600");
        Assert.True(track.z.Last() > track.z.First() + 10);
        Assert.Equal(track.z.OrderBy(z => z), track.z);
        UnityEngine.Object.Destroy(track);
        edge = cam.position.x;

        Play.Do("click Line1");
        Assert.Equal(edge, cam.position.x);
        Assert.Contains("Canvas_Upgrade", Play.Show());
    }

    [Fact]
    public void TheTutorialsCameraJumpsBringTheirMarksOnScreen()
    {
        Play.BootPastTutorial();
        foreach (var (dir, mark) in new[] { (CamPosJumpDirEnum.Machine, "camMachine"), (CamPosJumpDirEnum.PARKLOT, "camPark"),
            (CamPosJumpDirEnum.ANJIANJI, "camGate"), (CamPosJumpDirEnum.GENGYISHI, "camWardrobe") })
        {
            EZSingletonMono<GuidManagerK2>.Instance.SetDirMovePos(dir);
            Play.Do("run 2");
            var seen = Camera.main.WorldToViewportPoint(GameObject.Find(mark).transform.position);
            Assert.InRange(seen.x, 0.1f, 0.9f);
            Assert.InRange(seen.y, 0.1f, 0.9f);
        }
    }

    [Fact]
    public void ACurveIsDrawnFromItsFirstPointAndEachBuildReplacesTheSharedSamples()
    {
        StandIn.Reset();
        DrawBesizerLine curve = null;
        var points = new[] { new Vector3(10, 0, 0), new Vector3(20, 0, 5), new Vector3(30, 0, 0) };
        StandIn.RegisterScene("Curve", () =>
        {
            curve = new GameObject("Curve", typeof(LineRenderer)).AddComponent<DrawBesizerLine>();
            curve.basePoint = points.Select(p => new GameObject("point") { transform = { position = p } }).ToArray();
        });
        StandIn.Start("Curve");
        StandIn.Step();
        Assert.True(curve.GetComponent<LineRenderer>().GetPosition(0) == points[0]);

        // Built again (as a reloaded scene's curve is), it samples only its own 150 points.
        curve.GetTrackPoint(points);
        Assert.Equal(150, DrawBesizerLine.lsPoint.Count);
    }

    [Fact]
    public void APointBehindTheCameraIsOutOfView()
    {
        StandIn.Reset();
        var cam = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        cam.orthographic = true;
        var view = cam.gameObject.AddComponent<EZCamera>();
        Assert.True(view.IsInMainCamera(cam.transform.forward * 10));
        Assert.False(view.IsInMainCamera(-cam.transform.forward * 10));
    }

    [Fact]
    public void TheTestRigKeepsTheViewOverItsColliderAtTheScaleTheZoomGives()
    {
        StandIn.Reset();
        TestCameraCtrltK rig = null;
        StandIn.RegisterScene("Rig", () =>
        {
            var cam = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            cam.orthographic = true;
            cam.orthographicSize = 50;
            cam.transform.rotation = Quaternion.Euler(45, 0, 0);
            cam.gameObject.AddComponent<Lean.Touch.LeanPinchCamera>();
            rig = new GameObject("Bounds", typeof(BoxCollider)).AddComponent<TestCameraCtrltK>();
            rig.transform.position = new Vector3(1000, 0, 1000);
            rig.transform.localScale = new Vector3(400, 1, 400);
        });
        StandIn.Start("Rig");
        Play.Do("run 2");

        // The box is the collider's, 400 wide times ten times 0.2 at size 50: the view's centre is over it.
        Assert.Equal(800, rig.transform.localScale.x, 1);
        Assert.InRange(rig.followObj.position.x, 600, 1400);
        Assert.InRange(rig.followObj.position.z, 600, 1400);
    }

    [Fact]
    public void TheMoneyBlastOfALeavingCarShowsAtItsOwnScale()
    {
        SaveTests.BootOn(SaveTests.Played());
        WorldEffectMoneyBlast blast = null;
        for (int i = 0; i < 120 && blast == null; i++)
        {
            Play.Do("run 1");
            blast = Object.FindObjectsOfType<WorldEffectMoneyBlast>().FirstOrDefault(b => b.gameObject.activeInHierarchy);
        }
        Assert.True(blast.transform.localScale == Vector3.one);
    }

    [Fact]
    public void TheCameraLimitsWidenAsBuildingsAreFinished()
    {
        Play.BootPastTutorial();
        var cam = Camera.main.transform;
        CameraCtrlt.Instance.OnCameraJump(new Vector3(400, 0, -50));
        Play.Do("run 2");
        float firstLevel = cam.position.x;

        foreach (var build in GlobalData.Instance.saveDomain.buildDict.Values) build.isBuildDone = true;
        EZMessageT.Instance.SendMessage(TypeOfMessage.CameraMoveBounds, "");
        CameraCtrlt.Instance.OnCameraJump(new Vector3(400, 0, -50));
        Play.Do("run 2");

        // A jump far to the side stops at the limits' edge, and nine finished buildings move the edge out.
        Assert.True(firstLevel < 300);
        Assert.True(cam.position.x > firstLevel + 50);
    }
}
