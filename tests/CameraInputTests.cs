// The camera input: a drag on the screen pans the camera rig so the floor follows the finger, and
// the release carries on as a flick; a mouse click, with no touch, on a building opens its screen.
using System.Linq;
using UnityEngine;
using Xunit;

public class CameraInputTests
{
    [Fact]
    public void DragPansTheRigAgainstTheFingerAndTheFlickCarriesOn()
    {
        StandIn.Reset();
        CameraRig rig = null;
        StandIn.RegisterScene("Cam", () =>
        {
            new GameObject("InputController").AddComponent<InputController>();
            var cam = new GameObject("Main Camera").AddComponent<Camera>();
            cam.transform.position = new Vector3(0, 20, -20);
            cam.transform.rotation = Quaternion.Euler(45, 0, 0);
            rig = cam.gameObject.AddComponent<CameraRig>();
            cam.gameObject.AddComponent<PassengerTransportTycoonKeyboardMouseInput>();
        });
        StandIn.Start("Cam");
        StandIn.Step();
        Assert.True(rig.lookPosition == Vector3.zero);

        ConsolePlayer.Execute("drag 200 0");
        float dragged = rig.lookPosition.x;
        ConsolePlayer.Execute("run 1");

        // Finger to the right: the floor follows it, so the look position goes left, and further
        // after the release; the camera keeps its distance behind the look position.
        Assert.True(dragged < 0);
        Assert.True(rig.lookPosition.x < dragged);
        Assert.True(rig.cachedCamera.transform.position == rig.lookPosition + new Vector3(0, 20, -20));
    }

    [Fact]
    public void AMouseClickWithNoTouchOpensTheBuildingsScreen()
    {
        SaveTests.BootOn(SaveTests.Played());
        // A mouse click: the engine sends the mouse messages while Input reports no touch.
        foreach (var (name, screen) in new[] { ("Line1", "Canvas_Upgrade"), ("feijiClickObj", "Canvas_popup") })
        {
            var tap = StandIn.AllObjects.First(g => g.name == name).transform;
            tap.SendMessage("OnMouseDown");
            tap.SendMessage("OnMouseUp");
            Play.Do("run 1");
            Assert.Contains(screen, Play.Show());
        }
    }

    [Fact]
    public void TheEasyTouchPanLetsGoOfTheFingerWhileSwitchedOff()
    {
        StandIn.Reset();
        CamEasyTouchK pan = null;
        StandIn.RegisterScene("Cam", () =>
        {
            var cam = new GameObject("Main Camera").AddComponent<Camera>();
            cam.orthographic = true;
            var k = cam.gameObject.AddComponent<CameraK>();
            k.camBound = new BoundK { minX = -100, minY = -100, minZ = -100, maxX = 100, maxY = 100, maxZ = 100 };
            k.maxZoom = 10;
            pan = cam.gameObject.AddComponent<CamEasyTouchK>();
        });
        StandIn.Start("Cam");
        StandIn.Step();

        pan.enabled = false;
        ConsolePlayer.Execute("drag 200 0");
        Assert.True(pan.transform.position == Vector3.zero);
        pan.enabled = true;
        ConsolePlayer.Execute("drag 200 0");
        Assert.True(pan.transform.position.x < 0);
    }
}
