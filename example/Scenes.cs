// The host's part of each scene the game loads (what a Unity scene file would hold): the root
// objects the code finds by name or tag, the components placed in the scene, the inspector values
// and arrays the code reads, the home screen's buttons, one tappable object per building that opens
// a screen, and the least world the code walks (levels, path points, machines). Every other
// inspector field is filled by the stand-in after a builder returns (DESIGN.md §2 rule 4): a child
// named like the field, which is why some children below only carry a name.
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Utilities;
using Lean.Touch;
using MelroNia;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
    // The nine production stages, as the upgrade rows name them (MachineClickByEasy.dataName).
    static readonly string[] Stages = { "底盘", "轮胎", "车架", "引擎", "内部", "门窗", "涂装", "质量检查", "性能改造" };

    public static void Register()
    {
        StandIn.RegisterScene("Load", Load);
        StandIn.RegisterScene("GameScene", GameScene);
        StandIn.RegisterScene("india_new", India);
    }

    // The loading scene: the loader overlay (its Slider "progressor" and label "versionText" are
    // filled), LoadK, the ad service that lives on across scenes.
    static void Load()
    {
        Add<Camera>("UICamera").orthographic = true;
        Add<Canvas>("Canvas_Load").gameObject.AddComponent<LoadManager>();
        Add<LoadK>("LoadK");
        Add<AdManager>("AdManager");
        Add<EventSystem>("EventSystem");
    }

    // The main map: cars pass the nine stations along the path "AllMovePoint".
    static void GameScene()
    {
        var world = Common();
        var em = Add<EntranceManager>("EntranceManager");
        // The rooms and parking lots the code unlocks one child at a time.
        foreach (var (root, n) in new[] { ("WardrobeRoot", 5), ("Entrance", 5), ("LoungeFirst", 6), ("LoungeSecond", 6), ("LoungeThird", 6),
            ("ParkArea", 4), ("ParkOpenArea", 2), ("firstFPlus", 6), ("secondFPlus", 6), ("firstLoungePlus", 6), ("secondLoungePlus", 6),
            ("thirdLoungePlus", 6), ("FitnessRoomFirst", 6), ("FitnessRoomSecond", 6) })
            Row(em.transform, root, n);
        var levelPoints = new[] { em.levelPoint1, em.levelPoint2, em.levelPoint3, em.levelPoint4, em.levelPoint5, em.levelPoint6, em.levelPoint7, em.levelPoint8, em.levelPoint9 };
        // Each stage's clip (LevelDataManager.InitAllMachine_M): its sound (stage 1's press and push) and
        // effect, then the pause in which the machine waits for its worker (ActionAnimMachine continues
        // it), then the end.
        var clips = Enumerable.Range(1, 9).Select(s => Clip(s == 1 ? "jiqi_01Change_1" : "jiqi_0" + s + "_1",
            (s == 1 ? "SoundFirstPress SoundFirstPush" : s == 7 ? "SoundSeventhPaint" : "SoundElse").Split(' ')
            .Concat(new[] { "EffectController", "NPCEffectController", "PauseAnim_M", "End_M" }).ToArray())).ToArray();
        Line(world, 33, levelPoints, em.allLevelEnd, em.allMachineList, clips, (m, s, l) =>
            m.AddComponent<MachineProperties>().DetailMachineType = Parse<MachineType>("_" + (4 * (s - 1) + l) + "_Stande_" + l));
        em.allLevelEndSound.AddRange(em.allLevelEnd);
        Go("CarList");
        Add<LevelDataManager>("LevelDataManager");
        Add<CarPartController>("CarPartController");
        Add<LevelEndEffect>("LevelEndEffect");

        // The visitors' graph, walked from the spawners through the groups each selector names next.
        var groups = world.Find("TargetGroups");
        var rooms = Go("Rooms", world).transform;
        // Where visitors leave: cars at the car exit (where the visitor's fee shows), walkers on foot.
        var carExit = Pass<LinkDestroy>(groups, "CarExit", new Vector3(-60, 0, 20));
        var leave = carExit.transform.GetChild(0).gameObject;
        leave.AddComponent<ActionEffectMoneyText>().TriggerTime = TriggerTimeEnum.Reach;
        leave.AddComponent<ActionEffectMoneyBlast>().TriggerTime = TriggerTimeEnum.Reach;
        var walkOut = Pass<LinkDestroy>(groups, "PassengerExit", new Vector3(-30, 0, 5));
        // Car-sharing: leaving cars queue at LSGEntr; the first stops at (-50, 0, 20) (the queue's head,
        // ten places along from its spot) for the car-sharers queued at LSGExit, who board at
        // PassengerOnCar2, then goes on to the car exit once it has a place there.
        var pickUp = Group<TargetGroup>(groups, "LSGEntr", carExit);
        var notify = Selector<TargetQueue>(pickUp, new Vector3(-50, 0, 0), 0);
        var limits = notify.AddComponent<LinkGetOnNotify>();
        limits.LimitCount = 2;
        limits.LimitTime = 3;
        var board = Point<TargetPoint>(Group<TargetGroup>(groups, "PassengerOnCar2"), new Vector3(-50, 0, 22));
        board.AddComponent<LinkGetOnDestroy>();
        var sharers = Group<TargetGroup>(groups, "LSGExit");
        var waiting = Point<TargetQueue>(sharers, new Vector3(-48, 0, 26)).AddComponent<LinkGetOnWaiting>();
        waiting.GetOnTarget = board.GetComponent<TargetBase>();
        waiting.WaitingTarget = notify.GetComponent<TargetBase>();

        // After work and rest: the way out, then home.
        var exitMP = Pass<LinkAutoGo>(groups, "ExitMP", new Vector3(-20, 0, 35));
        // Lounges and gyms: seats shown as bought, each timed by its room's time (10n, 20n).
        var rests = Enumerable.Range(1, 3).Select(i => (TargetGroupBase)Lounge(groups, i, 4, new Vector3(10 * i - 10, 0, 30), exitMP)).ToList();
        for (int i = 1; i <= 2; i++)
        {
            var gym = Group<TargetGroup>(groups, "Fitnessroom" + i, exitMP);
            var lv = gym.gameObject.AddComponent<LvUpTargets>();
            lv.TargetType = LvUpTargetEnum.GymRoom;
            lv.Index = i;
            var room = Room<FitnessRoomAnim>(rooms, "Fitness" + i, "Pause");
            room.FitnessAnimType = i == 1 ? FitnessAnimEnum.First : FitnessAnimEnum.Second;
            for (int k = 0; k < 4; k++)
            {
                var spot = Selector<TargetPoint>(gym, new Vector3(20 + 10 * i + 3 * k, 0, 30), 200 + i);
                spot.AddComponent<ActionAnimFitnessroom>().AnimBaseF = room;
                Counter(spot, Parse<AICounterEnum>("GymRoom" + i));
            }
            rests.Add(gym);
        }
        rests.Add(exitMP);
        // The factory: a line's work spots beside its machines, shown as its machines are built, each
        // waiting for its machine's pause and timed by the line's cycle (1-9).
        var factory = Group<TargetArea>(groups, "Factory");
        for (int s = 1; s <= 9; s++)
        {
            var line = Group<TargetGroup>(factory.transform, "Factory", rests.ToArray());
            line.name = "Line" + s + "Workers";
            line.gameObject.AddComponent<LvUpMachineTargets>().MachineID = s;
            for (int l = 1; l <= 4; l++)
            {
                var machine = em.allMachineList[4 * (s - 1) + l - 1].gameObject;
                var spot = Selector<TargetQueue>(line, machine.transform.position + new Vector3(3, 0, -3), s);
                spot.GetComponent<TargetQueue>().QueueInterval = 1;
                spot.AddComponent<ActionAnimMachine>().AnimMachine = machine;
                spot.AddComponent<ActionNPCEffect>().NPCEffect_ = machine;
                Counter(spot, Parse<AICounterEnum>("Machine" + s + "_" + l));
                if (s == 1 && l == 1) Step(spot, GuidStepDesEnum.Machine);
            }
        }
        // The changing room: two lockers by each wardrobe root (WardrobeRoot1..4), shown by the
        // wardrobe's level as the park's spaces are; each root's wardrobe and door play as visitors come and go.
        var wardrobe = Group<TargetArea>(groups, "Wardrobe");
        wardrobe.name = "Lockers";   // "Wardrobe" is the building
        wardrobe.gameObject.AddComponent<LvUpTargetGroups>().TargetGroupType = LvUpTargetGroupEnum.Wardrobe;
        for (int n = 1; n <= 4; n++)
        {
            var root = Group<TargetGroup>(wardrobe.transform, "Wardrobe", factory);
            root.name = "Lockers" + n;
            root.Area = wardrobe;
            var open = Room<WardrobeBase>(rooms, "OAndCWardrobe", "Pause");
            var door = Room<WardrobeDoorAnim>(rooms, "OAndCDoorChangeType", "PauseFirst");
            for (int k = 0; k < 2; k++)
            {
                var locker = Selector<TargetPoint>(root, new Vector3(-26 + 6 * n, 0, 50 + 3 * k), 0);
                locker.AddComponent<ActionAnimWardrobe>().AnimBase = open;
                locker.AddComponent<ActionWardrobeDoor>().roomAnimDoor = door;
                Counter(locker, AICounterEnum.Wordrabe);
            }
            root.gameObject.SetActive(n == 1);
        }
        // The gates: a queue each, shown as bought, timed by its throughput (301-305), its pole opening.
        var gates = Group<TargetGroup>(groups, "PassengerMP1", wardrobe);
        gates.gameObject.AddComponent<LvUpTargets>().TargetType = LvUpTargetEnum.Entrance;
        for (int i = 1; i <= 5; i++)
        {
            var gate = Selector<TargetQueue>(gates, new Vector3(-27 + 3 * i, 0, 45), 300 + i);
            gate.GetComponent<TargetQueue>().QueueInterval = 1;
            gate.AddComponent<ActionPole>();
            Counter(gate, Parse<AICounterEnum>("Entrance" + i));
        }
        // Into the grounds: the walkway with its turnstile, where the tutorial's worker is followed.
        var entr = Pass<LinkAutoGo>(groups, "EntrMP", new Vector3(-30, 0, 40));
        var walkIn = entr.transform.GetChild(0).gameObject;
        walkIn.AddComponent<ActionSecondaryEntrance>().roomAnimDoor = Room<SecondaryEntranceAnim>(rooms, "zhamen", "PauseFirst");
        Step(walkIn, GuidStepDesEnum.WorkerFollow);

        // The park: six spaces a park level (ParkLV1..20, as TargetEnum names them), the levels past
        // the first hidden until bought; each level knows its area, so that LvUpTargetGroups can show
        // a loaded save's levels to it. A parked car lets out its driver, and a car-sharer as often as
        // the shop's boost says; it leaves with whoever gets on at its get-on spot, by the car-sharers' pick-up.
        var park = Group<TargetArea>(groups, "ParkPD");
        park.gameObject.AddComponent<LvUpTargetGroups>().TargetGroupType = LvUpTargetGroupEnum.CarPark;
        var getOn = Group<TargetTakeOffGroup>(groups, "PassengerOnCar1");
        for (int n = 1; n <= 20; n++)
        {
            var level = Group<TargetGroup>(park.transform, "ParkLV" + n + (n <= 5 ? "MP" : ""), pickUp);
            level.name = "ParkLV" + n;
            level.Area = park;
            for (int k = 1; k <= 6; k++)
            {
                var space = Point<TargetPoint>(level, new Vector3(-58 - 26 * ((n - 1) / 5) + 4 * k, 0, 30 + 8 * ((n - 1) % 5)));
                space.AddComponent<LinkSpawnAI>();
                space.AddComponent<LinkGroupSelector>();
                var driver = space.GetComponent<AIPool>();
                driver.SpawnType = AIEnum.Passenger;
                driver.SpawnCount = 1;
                driver.TargetGroupList = new List<TargetGroupBase> { entr, gates, getOn };
                var sharer = space.AddComponent<AIPool>();
                sharer.SpawnType = AIEnum.LSG;
                sharer.TargetGroupList = new List<TargetGroupBase> { entr, gates, sharers };
                Counter(space, AICounterEnum.CarPark);
                if (n == 1) Step(space, GuidStepDesEnum.CarParkFollow);
                var take = Point<TargetTakePoint>(getOn, space.transform.position + new Vector3(0, 0, 4));
                take.GetComponent<TargetTakePoint>().TargetTaken = space.GetComponent<TargetBase>();
                take.AddComponent<LinkSpawnAIGetOn>().GetOnTarget = space.GetComponent<TargetBase>();
            }
            level.gameObject.SetActive(n == 1);
        }

        // The spawners: the tutorial's one car, then visitors' cars at the park's rate and people on
        // foot at the park's worker rate, and the temp workers a recruit hires.
        var cars = Spawner(world, "guidCarSpawn", AIEnum.CarGuid, 1, new Vector3(-60, 0, 10), park, carExit);
        cars.DelayTime = 5;
        var normal = Spawner(world, "normalCreateCarObj", AIEnum.Car, -1, cars.transform.position, park, carExit);
        normal.gameObject.AddComponent<ActionCarPoolAuto>().carParkLvUpType = CarParkLvUpEnum.CarSpawnTime;
        normal.MonitorTargetGroupList.Add(park);
        var ren = Spawner(world, "ren", AIEnum.Passenger, -1, new Vector3(-30, 0, 0), entr, gates, walkOut);
        ren.gameObject.AddComponent<ActionCarPoolAuto>().carParkLvUpType = CarParkLvUpEnum.PassengerSpawnTime;
        ren.MonitorTargetGroupList.Add(entr);
        Spawner(world, "tempWorkers", AIEnum.Passenger, 0, ren.transform.position, factory, walkOut).gameObject.AddComponent<ActionTempWorker>();
        var gd = GameObject.Find("GlobalData").GetComponent<GlobalData>();
        gd.guidCarSpawn = cars.gameObject;
        gd.normalCreateCarObj = normal.gameObject;
        gd.ren = ren.gameObject;

        var b = Go("Buildings", world).transform;
        Tap(b, "CarPark", CanvasTypeK.PARK);
        Tap(b, "Gate", CanvasTypeK.RUKOU);
        Tap(b, "Wardrobe", CanvasTypeK.Canvas_GengYiShi);
        for (int i = 1; i <= 3; i++) Tap(b, "Lounge" + i, CanvasTypeK.REST).restRoomNum = i;
        for (int i = 1; i <= 2; i++) Tap(b, "Gym" + i, CanvasTypeK.Canvas_gym).gymRoomNum = i;
    }

    // The second map: garment parts pass the stations; the India managers build all of it at start.
    static void India()
    {
        var world = Common();
        var iem = Add<IndiaEntranceManager>("IndiaEntranceManager");
        foreach (var root in new[] { "ParkAreaTree", "ParkAreaParking", "EntranceProps", "IndiaLoungeFirstList", "IndiaLoungeSecondList", "IndiaLoungeThirdList",
            "IndiaLoungeFourthList", "IndiaFirstLoungePlus", "IndiaSecondLoungePlus", "IndiaThirdLoungePlus", "IndiaFourthLoungePlus" })
            Row(iem.transform, root, 4);
        var levelPoints = new[] { iem.Level1Points, iem.Level2Points, iem.Level3Points, iem.Level4Points, iem.Level5Points, iem.Level6Points, iem.Level7Points, iem.Level8Points, iem.Level9Points };
        // Each stage's clip (BuildingDataManager.InitAllMachineBuildState): its sound and effects, then the end.
        var clips = new[] { "india_MachineFinal_1", "India_MachineFinal2", "india_Machine3_Final_Change", "india_Machine4_Final_Change", "india_Machine5_Change_Final",
            "india_Machine6_Final", "india_Machine7_Final", "india_Machine8_Final", "india_Machine9_Final" }
            .Select(n => Clip(n, "IndiaSoundController", "EffectController", "NPCEffectController", "End")).ToArray();
        Line(world, 22, levelPoints, iem.allIndiaLevelEndEffect, iem.allIndiaMachine, clips, (m, s, l) =>
            m.AddComponent<MachineRelation>().DetailOfIndiaMachine = Parse<TypeOfIndiaMachine>("Machine" + s + "_" + l));
        Go("IndiaCarList", null, "IndiaCarList");
        Add<BuildingDataManager>("BuildingDataManager");
        Add<CarPartManager>("CarPartManager");

        // Its visitors' graph: workers come on foot, work by each stage's first machine (the India
        // machines wait for no one), rest on the first three lounges' seats and leave.
        var groups = world.Find("TargetGroups");
        var walkOut = Pass<LinkDestroy>(groups, "PassengerExit", new Vector3(-30, 0, 5));
        var exitMP = Pass<LinkAutoGo>(groups, "ExitMP", new Vector3(-20, 0, 35));
        var rests = Enumerable.Range(1, 3).Select(i => (TargetGroupBase)Lounge(groups, i, 4, new Vector3(10 * i - 10, 0, 30), exitMP)).Append(exitMP).ToArray();
        var work = Group<TargetGroup>(groups, "Factory", rests);
        for (int s = 1; s <= 9; s++) Selector<TargetPoint>(work, iem.allIndiaMachine[4 * (s - 1)].position + new Vector3(3, 0, -3), s);
        var ren = Spawner(world, "ren", AIEnum.indiarw, -1, new Vector3(-30, 0, 0), work, walkOut);
        ren.gameObject.AddComponent<ActionCarPoolAuto>().carParkLvUpType = CarParkLvUpEnum.PassengerSpawnTime;
        GameObject.Find("GlobalData").GetComponent<GlobalData>().ren = ren.gameObject;

        var b = Go("Buildings", world).transform;
        for (int i = 1; i <= 4; i++) Tap(b, "Lounge" + i, CanvasTypeK.Canvas_restMap2).restRoomNum = i;
    }

    // What both maps hold: cameras, the UI roots with the top bar, home screen, buff icons, tutorial
    // and effects, the scene services, and the world root with the tutorial's arrows and camera
    // marks and the helicopter. Returns the world root.
    static Transform Common()
    {
        Add<Camera>("UICamera").orthographic = true;
        var cam = Add<Camera>("MainCamera", null, "MainCamera");
        cam.orthographic = true;
        cam.transform.rotation = Quaternion.Euler(35, -30, 0);
        cam.gameObject.AddComponent<LeanPinchCamera>();
        cam.gameObject.AddComponent<LeanDragCamera>();
        Add<Camera>("WorldCamera");
        Add<EventSystem>("EventSystem");
        Add<EZMessageT>("EZMessageT");   // the scene's message hub and pool: their listeners and walkers go with the scene
        Add<EZPool>("EZPool");
        var listener = Add<AudioListener>("AudioListener");

        var gui = Add<Canvas>("GUI").transform;
        var top = Add<Canvas_TopUI>("Canvas_TopUI", gui);
        var coin = Add<Image>("bgCoin", top.transform);
        Add<TextMeshProUGUI>("txtCoin1", coin.transform);
        var dia = Add<Image>("bgDia", top.transform);
        Add<TextMeshProUGUI>("txtDiamond1", dia.transform);

        // The home screen, shown once the tutorial is over: a button per screen no building opens.
        var home = Add<ShouYeCanvasUI>("Home", gui).gameObject;
        foreach (var (name, type) in new[] { ("btnBuild", CanvasTypeK.BUILD), ("btnTask", CanvasTypeK.TASK), ("btnShop", CanvasTypeK.SHOP),
            ("btnRecruit", CanvasTypeK.RECRUIT), ("btnSetting", CanvasTypeK.SETTING), ("btnChangeScene", CanvasTypeK.CHANGESCENE),
            ("btnData", CanvasTypeK.DATAGET), ("btnAD", CanvasTypeK.Canavs_AD) })
            Btn<BtnSound>(home.transform, name, type);
        Go("taskDoneDotPic", home.transform.Find("btnTask"));
        Add<GanTanHaoManager>("ganTanHao", home.transform.Find("btnBuild"));   // the "!" shown when the next building is affordable
        // The ad icons, hidden until GlobalData's timers show them.
        var adCoin = Btn<BtnPopup>(home.transform, "adCoinObj", CanvasTypeK.POPUP);
        adCoin.popupKey = PopupEnum.touzizhe;
        var adDia = Btn<BtnPopup>(home.transform, "adDiaObj", CanvasTypeK.POPUP);
        adDia.popupKey = Parse<PopupEnum>("zuanshi");
        adCoin.gameObject.SetActive(false);
        adDia.gameObject.SetActive(false);

        var flow = Add<Canvas_FlowIcon>("Canvas_FlowIcon", gui);
        flow.iconList = Enumerable.Range(1, Enum.GetValues(typeof(RecruitItemTypeEnum)).Length).Select(i =>
        {
            var icon = Add<ItemFlowIconUI>("icon" + i, flow.transform);
            icon.idK = i;
            icon.gameObject.SetActive(false);
            return icon;
        }).ToList();
        Go("normal", gui);
        Go("popup", gui);

        var guid = Add<GuidCtrl>("Guid", gui);
        var dialog = Go("dialogObj", guid.transform).transform;
        Add<Image>("imgHead", dialog);
        Add<TextMeshProUGUI>("txtName", dialog);
        Add<TextMeshProUGUI>("txtDes", dialog);
        guid.HeadSps = Enumerable.Range(0, 2).Select(i => new Sprite { name = "head" + i }).ToArray();

        // Inspector prefabs sit under an inactive holder, so that only their copies come alive.
        var prefabs = Go("prefabs").transform;
        prefabs.gameObject.SetActive(false);
        var boom = Add<BoomAward>("effectBoom", prefabs);
        boom.moneyPrefab = Add<Image>("coin", prefabs).gameObject;
        boom.diamondPrefab = Add<Image>("diamond", prefabs).gameObject;
        var fx = Add<EffectsManager>("Effects", gui);
        fx.UIRoot = (RectTransform)gui;
        fx.effectBoom = boom.gameObject;
        fx.moneyTrans = coin.transform;
        fx.diaTrans = dia.transform;

        var world = Go("World").transform;
        var heli = Add<VIPTuhao>("VIPTuhao", world);
        heli.transform.position = new Vector3(60, 0, 20);
        var copter = Add<Animator>("Helicopter", heli.transform);
        copter.gameObject.AddComponent<HelicopterController>();
        Add<Animator>("fj", copter.transform);
        var heliTap = Add<BoxCollider>("feijiClickObj", copter.transform).gameObject;
        heliTap.SetActive(false);   // shown once the helicopter has landed
        heliTap.AddComponent<ClickItemManager>().clickName = "直升机";
        home.GetComponent<ShouYeCanvasUI>().feijiClickObj = heliTap;

        // Made before RecordManager (the same execution order), whose Awake starts the tutorial that moves the camera.
        var ctrl = Add<BoxCollider>("CameraCtrlt");
        // The limits' z -70..170: the world's 10..90 in the middle, deep enough for the view at every
        // zoom the pinch allows (at 60 the view is about 215 deep, the limits 240 less MaxExtand).
        ctrl.transform.position = new Vector3(0, 0, 143);
        ctrl.transform.localScale = new Vector3(1, 1, 660);
        var cc = ctrl.gameObject.AddComponent<CameraCtrlt>();
        cc.sizeList = new[] { 200, 260, 320, 380, 440 }.Select(w => new CamSize { center = 10, size = w }).ToList();
        cc.MaxExtand = 20;
        cc.jumpSpeed = 1;
        cc.AudioListener = listener.transform;
        Add<GlobalData>("GlobalData").HelipPos = heli.transform;
        Add<RecordManager>("RecordManager");
        Add<UIManagerK>("UIManagerK").guidHideObj = home;
        Add<AnimationManagerK>("AnimationManagerK").type1 = CanvasTypeK.Version;   // the screen shown once an animation ends: none
        var gm = Add<GuidManagerK2>("GuidManagerK2");
        // Arrows at JIQI, GENGYISHI, PARKLOT, ZHAKOU; camera marks at Machine, PARKLOT, ANJIANJI, GENGYISHI.
        gm.arrowPosArr = new[] { "arrowMachine", "arrowWardrobe", "arrowPark", "arrowGate" }
            .Select(n => Add<ISArrow>(n, world).gameObject).ToArray();
        gm.camPosJumpList = new[] { ("camMachine", -30), ("camPark", 0), ("camGate", 30), ("camWardrobe", 60) }
            .Select(p => { var t = Go(p.Item1, world).transform; t.position = new Vector3(p.Item2, 0, 40); return t; }).ToList();

        Add<EZCamera>("EZCamera").MainCamera = cam;
        Add<EZPath>("EZPath").targetGroupMgr = Add<TargetGroupManager>("TargetGroups", world);
        Add<TestSound>("TestSound");
        Add<Animator>("TruckAnim").gameObject.AddComponent<TruckAnim>();
        Settings(gui);
        return world;
    }

    // What the host settings choose for a build of the scene (README "Settings"): GAME_LANGUAGE, a
    // LocalTypeEnum name, places the language switch; GAME_DEV=1 the developer tools: the add-money
    // button, TestGx (Space sells a car made through the tutorial's two stages: Link_3, where the
    // default Link_1 pays nothing) and TestGym (keys 1 and 2).
    static void Settings(Transform gui)
    {
        var language = Environment.GetEnvironmentVariable("GAME_LANGUAGE");
        if (language != null && Enum.IsDefined(typeof(LocalTypeEnum), language))
            Add<TestSwitchLanguage>("TestSwitchLanguage").type = Parse<LocalTypeEnum>(language);
        if (Environment.GetEnvironmentVariable("GAME_DEV") != "1") return;
        var add = Add<Button>("btnAddMoney", gui);
        add.onClick.AddListener(add.gameObject.AddComponent<TestAddMoney>().Btn_AddMoney_Click);
        Add<TestGx>("TestGx").gx3 = ProgressSpeedInSall.Link_3;
        Add<TestGym>("TestGym");
    }

    // The production line: the path's points (the first n children of "AllMovePoint", shared out
    // over the nine levels), the level roots under "All_L" (child 1 is the end-of-line effect the
    // code switches to the last built level) and the line's building (Line1..9, shown with its level),
    // and four machines a stage, tagged machine1..9, each with its trigger point on the path (child 0;
    // a stage's four 1.5 apart, so that a car stopped at one is not within reach of the next) and its
    // effect (child 1).
    static void Line(Transform world, int n, List<Transform>[] levelPoints, List<Transform> levelEnds, List<Transform> machines,
        AnimationClip[] clips, Action<GameObject, int, int> property)
    {
        var points = Go("AllMovePoint", null, "AllMovePoint").transform;
        var path = new List<Transform>();
        for (int i = 0; i < n; i++)
        {
            var p = Go("point" + i, points).transform;
            p.position = new Vector3(-35 + 3 * i, 1.204f, 65.46f);
            levelPoints[i * 9 / n].Add(p);
            path.Add(p);
        }
        var levels = Go("All_L", null, "All_L").transform;
        var all = Go("Machines", world).transform;
        for (int s = 1; s <= 9; s++)
        {
            var level = Go("level" + s, levels).transform;
            Go("ground", level);
            var end = Add<ParticleSystem>("levelEnd", level);
            end.transform.position = levelPoints[s - 1].Last().position;
            levelEnds.Add(end.transform);
            Tap(level, "Line" + s, CanvasTypeK.UPGRADE).dataName = Stages[s - 1];
            for (int l = 1; l <= 4; l++)
            {
                var m = Go("machine" + s + "_" + l, all, "machine" + s);
                m.transform.position = path[(2 * s - 1) * n / 18].position + new Vector3(0, 0, 6 * l);
                m.AddComponent<Animation>().AddClip(clips[s - 1], clips[s - 1].name);
                property(m, s, l);
                Add<ParticleSystem>("trigger", m.transform).transform.position = path[(2 * s - 1) * n / 18].position + new Vector3(1.5f * l - 3.75f, 0, 0);
                Add<ParticleSystem>("effect", m.transform);
                machines.Add(m.transform);
            }
        }
    }

    // A clip asset: its events half a second apart, in the order given; it ends with the last.
    static AnimationClip Clip(string name, params string[] events)
    {
        var clip = new AnimationClip { name = name, length = events.Length / 2f };
        for (int i = 0; i < events.Length; i++) clip.AddEvent(new AnimationEvent { functionName = events[i], time = (i + 1) / 2f });
        return clip;
    }

    // A group (or an area of groups) on the walkers' graph; its must-pass link names the groups its selectors send walkers to next.
    static T Group<T>(Transform parent, string name, params TargetGroupBase[] next) where T : TargetGroupBase
    {
        var group = Add<T>(name, parent);
        group.TargetName = name;
        group.linkGroupMustPass = group.gameObject.AddComponent<LinkGroupMustPass>();
        group.linkGroupMustPass.NextTargetGroupList.AddRange(next);
        return group;
    }

    // A group of one spot whose link sends the walker on by itself.
    static TargetGroup Pass<T>(Transform groups, string name, Vector3 position) where T : LinkBase
    {
        var group = Group<TargetGroup>(groups, name);
        Point<TargetPoint>(group, position).AddComponent<T>();
        return group;
    }

    // A lounge: its seats, shown as bought, each timed by the lounge's time (10i) and counted on its screen.
    static TargetGroup Lounge(Transform groups, int i, int seats, Vector3 position, params TargetGroupBase[] next)
    {
        var lounge = Group<TargetGroup>(groups, "Lounge" + i, next);
        lounge.name = "Lounge" + i + "Seats";   // "Lounge" + i is the building
        var lv = lounge.gameObject.AddComponent<LvUpTargets>();
        lv.TargetType = LvUpTargetEnum.RestRoom;
        lv.Index = i;
        for (int k = 0; k < seats; k++)
        {
            var seat = Selector<TargetPoint>(lounge, position + new Vector3(3 * k, 0, 0), 100 + i);
            if (i == 1) seat.AddComponent<ActionAnimLoungeFirst>();
            else if (i == 2) seat.AddComponent<ActionAnimLoungeSecond>();
            else seat.AddComponent<ActionAnimLoungeThird>();
            Counter(seat, Parse<AICounterEnum>("RestRoom" + i));
        }
        return lounge;
    }

    // A spot of a group, named after it.
    static GameObject Point<T>(TargetGroupBase group, Vector3 position) where T : TargetBase
    {
        var spot = Add<T>(group.name + "_" + (group.transform.childCount + 1), group.transform);
        spot.transform.position = position;
        return spot.gameObject;
    }

    // A spot where the walker stays until its selector sends it on, timed by the progress of id (0: untimed).
    static GameObject Selector<T>(TargetGroupBase group, Vector3 position, int id) where T : TargetBase
    {
        var spot = Point<T>(group, position);
        spot.AddComponent<LinkGroupSelector>();
        if (id > 0) spot.AddComponent<ActionEffectProgress>().ID = id;
        return spot;
    }

    // The spot's visitors counted into the screens' "used" figures (a queue counts its length).
    static void Counter(GameObject spot, AICounterEnum type)
    {
        var counter = spot.AddComponent<ActionAICounter>();
        counter.AICounterType = type;
        counter.CountReach = counter.CountLeave = true;
    }

    // The tutorial's step taken when a walker reaches the spot.
    static void Step(GameObject spot, GuidStepDesEnum step)
    {
        var action = spot.AddComponent<ActionGuidStep>();
        action.GuidStep = step;
        action.ReachTrigger = true;
    }

    // A room's animated part and its clip (RoomAnimBase plays it by this name).
    static T Room<T>(Transform rooms, string clip, string pause) where T : RoomAnimBase
    {
        var animation = Add<Animation>(clip, rooms);
        animation.AddClip(Clip(clip, pause), clip);
        return animation.gameObject.AddComponent<T>();
    }

    static AIPoolAuto Spawner(Transform world, string name, AIEnum type, int count, Vector3 position, params TargetGroupBase[] route)
    {
        var pool = Add<AIPoolAuto>(name, world);
        pool.transform.position = position;
        pool.SpawnType = type;
        pool.SpawnCount = count;
        pool.TargetGroupList = route.ToList();
        return pool;
    }

    // A building that opens a screen when tapped.
    static MachineClickByEasy Tap(Transform parent, string name, CanvasTypeK screen)
    {
        var tap = Add<BoxCollider>(name, parent).gameObject.AddComponent<MachineClickByEasy>();
        tap.type3 = screen;
        tap.isUpgradeCanvas = screen == CanvasTypeK.UPGRADE;
        return tap;
    }

    static T Btn<T>(Transform parent, string name, CanvasTypeK screen) where T : BtnSound
    {
        var btn = Add<Button>(name, parent).gameObject.AddComponent<T>();
        btn.gameObject.AddComponent<KingBtnAnim>();   // the punch on click
        btn.typeCanvas = screen;
        return btn;
    }

    // A root with n children named after it (name1..name n).
    static void Row(Transform parent, string name, int n)
    {
        var root = Go(name, parent).transform;
        for (int i = 1; i <= n; i++) Go(name + i, root);
    }

    static GameObject Go(string name, Transform parent = null, string tag = null)
    {
        var go = new GameObject(name);
        if (tag != null) go.tag = tag;
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    static T Add<T>(string name, Transform parent = null, string tag = null) where T : Component => Go(name, parent, tag).AddComponent<T>();

    static T Parse<T>(string name) => (T)Enum.Parse(typeof(T), name);
}
