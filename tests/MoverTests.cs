// The mover: visitors walk target graphs placed as a scene would place them (a queue group whose
// angry target is a third group, a one-seat point group; a car space, a selector, an area, a
// transfer, a path's levels), through EZAILerp and the game's targets and links.
using System.Collections.Generic;
using System.Linq;
using MelroNia;
using UnityEngine;
using Xunit;

public class MoverTests
{
    /// <summary>
    /// Parents first and then sets the world position, so the object lands at that spot whatever
    /// the parent's own transform is.
    /// </summary>
    static T Add<T>(string name, Transform parent, Vector3 position) where T : Component
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.transform.position = position;
        return go.AddComponent<T>();
    }

    /// <summary>
    /// The object name and TargetName are the enum's text, matching the enum a visitor lists; every
    /// group in a test shares one rules object.
    /// </summary>
    static TargetGroup Group(Transform root, TargetEnum type, LinkGroupMustPass rules)
    {
        var group = Add<TargetGroup>(type.ToString(), root, Vector3.zero);
        group.TargetName = type.ToString();
        group.linkGroupMustPass = rules;
        return group;
    }

    /// <summary>
    /// Groups are visited in the order given, and MoveToNextTarget(true) sends the visitor toward
    /// the first at once; the tests make visitors only after the scene has started and stepped.
    /// </summary>
    static EZAILerp Visitor(string name, params TargetEnum[] groups)
    {
        var ai = new GameObject(name).AddComponent<EZAILerp>();
        ai.TargetGroupList.AddRange(groups);
        ai.MoveToNextTarget(true);
        return ai;
    }

    [Fact]
    public void VisitorsTakeTheFreePointQueueWhileItIsTakenAndLeaveAngryWhenTheQueueIsFull()
    {
        StandIn.Reset();
        TargetQueue queue = null;
        TargetPoint seat = null, exit = null;
        // The builder runs when the scene starts, so the locals it fills are set only after
        // StandIn.Start.
        StandIn.RegisterScene("Path", () =>
        {
            var root = new GameObject("TargetGroups").AddComponent<TargetGroupManager>().transform;
            var rules = new GameObject("rules").AddComponent<LinkGroupMustPass>();
            var queueGroup = Group(root, TargetEnum.TestTarget1, rules);
            queue = Add<TargetQueue>("queue", queueGroup.transform, new Vector3(8, 0, 0));
            // One place in the queue and one visitor through at a time: the second fills it, and
            // the third is turned away to the angry group.
            queue.LimitCount = 1;
            queue.MaxQueuePosCount = 1;
            queue.gameObject.AddComponent<LinkAutoGo>();
            seat = Add<TargetPoint>("seat", Group(root, TargetEnum.TestTarget2, rules).transform, new Vector3(0, 0, 8));
            // The seat's link removes its visitor after 10 s, which is what frees the seat for the
            // queue.
            seat.gameObject.AddComponent<LinkDestroy>().DelayTime = 10;
            var angryGroup = Group(root, TargetEnum.TestTarget3, rules);
            exit = Add<TargetPoint>("exit", angryGroup.transform, new Vector3(-8, 0, 0));
            queueGroup.AngryTarget = angryGroup;
        });
        StandIn.Start("Path");
        // One step lets the built objects start before handlers are attached and visitors are
        // made.
        StandIn.Step();
        var seated = new List<EZAILerp>();
        seat.LinkObject.RunAction += ai => seated.Add(ai);
        var angry = new List<EZAILerp>();
        queue.AngryAction += ai => angry.Add(ai);

        var first = Visitor("first", TargetEnum.TestTarget2);
        var second = Visitor("second", TargetEnum.TestTarget1, TargetEnum.TestTarget2);
        // The three-second gap puts the second in the queue's only place before the third arrives.
        StandIn.Run(3);
        var third = Visitor("third", TargetEnum.TestTarget1, TargetEnum.TestTarget2);
        StandIn.Run(3);

        // The first sits at the free seat (8 units at speed 4) and its link's action ran.
        Assert.Equal(new[] { first }, seated);
        Assert.Equal(new Vector3(0, 0, 8), first.transform.position);
        // The second waits at the head of the queue while the seat is taken.
        Assert.Equal(AIStateEnum.Waiting, second.AIState);
        Assert.Equal(new[] { second }, queue.AIQueue.ToArray());
        Assert.Equal(new Vector3(8, 0, 0), second.transform.position);
        // The third found the queue full and heads for the angry group's point.
        Assert.Equal(new[] { third }, angry);
        Assert.Same(exit, third.CurTarget);
        Assert.Equal(AIStateEnum.ToTarget, third.AIState);

        // The seat frees at 10 s: the first goes back to the pool, the second walks to the seat.
        StandIn.Run(11);
        // Unity's overloaded == reports a destroyed object as null, so the check uses == rather
        // than Assert.Null; the list below still holds that reference.
        Assert.True(first == null);
        Assert.Equal(new[] { first, second }, seated);
        Assert.Empty(queue.AIQueue);
    }

    [Fact]
    public void ACarReachingASpaceWithNoSelectorWhoseDriverCameFirstGoesOn()
    {
        StandIn.Reset();
        LinkSpawnAI space = null;
        TargetPoint exit = null;
        StandIn.RegisterScene("Path", () =>
        {
            var root = new GameObject("TargetGroups").AddComponent<TargetGroupManager>().transform;
            var rules = new GameObject("rules").AddComponent<LinkGroupMustPass>();
            // The space is a point carrying LinkSpawnAI, and the car's route after it is the exit
            // group.
            space = Add<TargetPoint>("space", Group(root, TargetEnum.TestTarget1, rules).transform, new Vector3(8, 0, 0)).gameObject.AddComponent<LinkSpawnAI>();
            exit = Add<TargetPoint>("exit", Group(root, TargetEnum.TestTarget2, rules).transform, new Vector3(0, 0, 8));
        });
        StandIn.Start("Path");
        StandIn.Step();
        // The driver is at the space's get-on spot before the car, so the space waits for it.
        space.Next(new GameObject("driver").AddComponent<EZAILerp>());
        var car = Visitor("car", TargetEnum.TestTarget1, TargetEnum.TestTarget2);
        StandIn.Run(4);
        // The car did not stop at the space: its target is already the exit.
        Assert.Same(exit, car.CurTarget);
    }

    [Fact]
    public void AVisitorWhoseSelectorFindsEveryNextGroupHiddenGoesOnByItsRoute()
    {
        StandIn.Reset();
        TargetPoint exit = null;
        StandIn.RegisterScene("Path", () =>
        {
            var root = new GameObject("TargetGroups").AddComponent<TargetGroupManager>().transform;
            var rules = new GameObject("rules").AddComponent<LinkGroupMustPass>();
            // The only group after the stop is inactive, so its selector has nowhere to send the
            // walker but along its own route.
            var hidden = Group(root, TargetEnum.TestTarget2, rules);
            Add<TargetPoint>("seat", hidden.transform, new Vector3(0, 0, 8));
            hidden.gameObject.SetActive(false);
            var stop = Group(root, TargetEnum.TestTarget1, rules);
            // This extra LinkGroupMustPass lists the stop's next groups; the shared rules object
            // passed to Group is a separate one.
            stop.gameObject.AddComponent<LinkGroupMustPass>().NextTargetGroupList.Add(hidden);
            Add<TargetPoint>("stop", stop.transform, new Vector3(8, 0, 0)).gameObject.AddComponent<LinkGroupSelector>();
            exit = Add<TargetPoint>("exit", Group(root, TargetEnum.TestTarget3, rules).transform, new Vector3(-8, 0, 0));
        });
        StandIn.Start("Path");
        StandIn.Step();
        // Standard error is captured while the walk runs, so anything the game writes there fails
        // the last assert.
        string errors = Play.Errors(() =>
        {
            var ai = Visitor("walker", TargetEnum.TestTarget1, TargetEnum.TestTarget3);
            StandIn.Run(5);
            Assert.Same(exit, ai.CurTarget);
        });
        Assert.Equal("", errors);
    }

    [Fact]
    public void AVisitorBoundForAnAreaWithNoSpotShownWaitsAndTakesOneOnceShown()
    {
        StandIn.Reset();
        TargetGroup group = null;
        TargetPoint seat = null;
        StandIn.RegisterScene("Path", () =>
        {
            var root = new GameObject("TargetGroups").AddComponent<TargetGroupManager>().transform;
            var rules = new GameObject("rules").AddComponent<LinkGroupMustPass>();
            // The area stands in the route as TestTarget1 and holds a group whose one seat starts
            // inactive.
            var area = Add<TargetArea>("area", root, Vector3.zero);
            area.TargetName = TargetEnum.TestTarget1.ToString();
            area.linkGroupMustPass = rules;
            group = Group(area.transform, TargetEnum.TestTarget2, rules);
            seat = Add<TargetPoint>("seat", group.transform, new Vector3(8, 0, 0));
            seat.gameObject.SetActive(false);
        });
        StandIn.Start("Path");
        StandIn.Step();

        var ai = Visitor("walker", TargetEnum.TestTarget1);
        // Checked with no run: with no seat shown, the visitor waits as soon as it is sent.
        Assert.Equal(AIStateEnum.Waiting, ai.AIState);
        // The level logic shows the spot and refreshes its group.
        seat.gameObject.SetActive(true);
        // AwakeManual is called after the seat is shown, so the group takes in the now active
        // point.
        group.AwakeManual();
        StandIn.Run(2);
        Assert.Same(seat, ai.CurTarget);
    }

    [Fact]
    public void ATransferWaitsWhileItsWayOnIsHiddenAndItsEndLetsOutOneVisitorAtATime()
    {
        StandIn.Reset();
        TargetGroup end = null, on = null;
        StandIn.RegisterScene("Path", () =>
        {
            var root = new GameObject("TargetGroups").AddComponent<TargetGroupManager>().transform;
            var rules = new GameObject("rules").AddComponent<LinkGroupMustPass>();
            on = Group(root, TargetEnum.TestTarget3, rules);
            // Two seats beyond the end, 4 units apart, so both visitors have somewhere to go once
            // that group shows.
            for (int i = 0; i < 2; i++) Add<TargetPoint>("seat", on.transform, new Vector3(4 * i, 0, 8));
            end = Group(root, TargetEnum.TestTarget2, rules);
            end.gameObject.AddComponent<LinkGroupMustPass>().NextTargetGroupList.Add(on);
            // The end is a queue with a three-second delay, the gap the final assert measures.
            Add<TargetQueue>("end", end.transform, new Vector3(-8, 0, 0)).gameObject.AddComponent<LinkTransferEnd>().DelayTime = 3;
            var start = Group(root, TargetEnum.TestTarget1, rules);
            start.gameObject.AddComponent<LinkGroupMustPass>().NextTargetGroupList.Add(end);
            // The route runs start, end, on, through each group's extra LinkGroupMustPass.
            Add<TargetPoint>("start", start.transform, new Vector3(8, 0, 0)).gameObject.AddComponent<LinkTransferStart>();
        });
        StandIn.Start("Path");
        StandIn.Step();
        // The level logic hides the way on, the transfer's end and the group after it, while a visitor comes to the start.
        end.gameObject.SetActive(false);
        on.gameObject.SetActive(false);
        Visitor("first", TargetEnum.TestTarget1);
        // Four seconds with the end hidden, while the first waits at the start.
        StandIn.Run(4);
        end.gameObject.SetActive(true);
        StandIn.Run(1);
        Visitor("second", TargetEnum.TestTarget1);
        StandIn.Run(5);
        on.gameObject.SetActive(true);
        // Both come out of the end, the second once the first is out.
        var cameOut = new List<float>();
        // Up to 300 steps, ending early once two visitors are out; the limit keeps a stuck
        // transfer from looping forever.
        for (int i = 0; i < 300 && cameOut.Count < 2; i++)
        {
            StandIn.Step();
            // Objects named from TestCar are not the first or second made above, so a rise in
            // their count marks one coming out, and the time of each rise is kept.
            if (Object.FindObjectsOfType<EZAILerp>().Count(a => a.name.StartsWith("TestCar")) > cameOut.Count) cameOut.Add(Time.time);
        }
        // Two exits at least 3 s apart match the end's DelayTime; on failure the message lists the
        // times.
        Assert.True(cameOut.Count == 2 && cameOut[1] - cameOut[0] >= 3, string.Join(" ", cameOut));
    }

    [Fact]
    public void APathsLevelShowsItsPointsAndGroupsUpToThatLevel()
    {
        StandIn.Reset();
        LvUpPath path = null;
        StandIn.RegisterScene("Path", () =>
        {
            var root = new GameObject("TargetGroups").AddComponent<TargetGroupManager>().transform;
            var rules = new GameObject("rules").AddComponent<LinkGroupMustPass>();
            var points = Group(root, TargetEnum.TestTarget1, rules);
            path = new GameObject("path").AddComponent<LvUpPath>();
            // Two points and two groups, each listed in level order.
            for (int i = 0; i < 2; i++) path.LvUpTargetList.Add(Add<TargetPoint>("point", points.transform, new Vector3(4 * i, 0, 0)));
            path.LvUpTargetGroupList.AddRange(new TargetGroupBase[] { Group(root, TargetEnum.TestTarget2, rules), Group(root, TargetEnum.TestTarget3, rules) });
        });
        StandIn.Start("Path");
        StandIn.Step();

        // Level 1 keeps the first entry of each list active and the second inactive.
        path.UpdateTarget(1);
        Assert.Equal(new[] { true, false }, path.LvUpTargetList.Select(t => t.gameObject.activeSelf));
        Assert.Equal(new[] { true, false }, path.LvUpTargetGroupList.Select(g => g.gameObject.activeSelf));
    }
}
