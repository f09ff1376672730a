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
        var levels = Line(world, 33, levelPoints, em.allLevelEnd, em.allMachineList, (m, s, l) =>
            m.AddComponent<MachineProperties>().DetailMachineType = Parse<MachineType>("_" + (4 * (s - 1) + l) + "_Stande_" + l));
        // Each line's building, shown with its level.
        for (int s = 1; s <= 9; s++) Tap(levels[s - 1], "Line" + s, CanvasTypeK.UPGRADE).dataName = Stages[s - 1];
        em.allLevelEndSound.AddRange(em.allLevelEnd);
        Go("CarList");
        Add<LevelDataManager>("LevelDataManager");
        Add<CarPartController>("CarPartController");
        Add<LevelEndEffect>("LevelEndEffect");

        // The tutorial's walk: its car parks (CarParkFollow), the worker gets out and walks in
        // (WorkerFollow) to the first machine (Machine).
        var groups = world.Find("TargetGroups");
        var park = Spot<LinkSpawnAI>(groups, "ParkLV1_1", new Vector3(-40, 0, 30), GuidStepDesEnum.CarParkFollow);
        var parked = park.GetComponentInChildren<TargetPoint>().gameObject.AddComponent<ActionAICounter>();   // the park's used spaces
        parked.AICounterType = AICounterEnum.CarPark;
        parked.CountReach = parked.CountLeave = true;
        var worker = park.GetComponentInChildren<AIPool>();
        worker.SpawnType = AIEnum.Passenger;
        worker.SpawnCount = 1;
        worker.TargetGroupList = new List<TargetGroupBase>
        {
            Spot<LinkAutoGo>(groups, "EntrMP", new Vector3(-30, 0, 40), GuidStepDesEnum.WorkerFollow),
            Spot<LinkAutoGo>(groups, "Factory", new Vector3(-30, 0, 60), GuidStepDesEnum.Machine),
        };
        var cars = Add<AIPoolAuto>("guidCarSpawn", world);
        cars.transform.position = new Vector3(-60, 0, 10);
        cars.SpawnType = AIEnum.CarGuid;
        cars.SpawnCount = 1;
        cars.DelayTime = 5;
        cars.TargetGroupList = new List<TargetGroupBase> { park };
        // After the tutorial, visitors' cars come to the same park at the park's rate; the people
        // spawner (ren) is filled empty: the least world has no gates, wardrobe or lounges to walk.
        var normal = Add<AIPoolAuto>("normalCreateCarObj", world);
        normal.transform.position = cars.transform.position;
        normal.SpawnType = AIEnum.Car;
        normal.SpawnCount = -1;
        normal.TargetGroupList = new List<TargetGroupBase> { park };
        normal.gameObject.AddComponent<ActionCarPoolAuto>().carParkLvUpType = CarParkLvUpEnum.CarSpawnTime;
        var gd = GameObject.Find("GlobalData").GetComponent<GlobalData>();
        gd.guidCarSpawn = cars.gameObject;
        gd.normalCreateCarObj = normal.gameObject;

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
        Line(world, 22, levelPoints, iem.allIndiaLevelEndEffect, iem.allIndiaMachine, (m, s, l) =>
            m.AddComponent<MachineRelation>().DetailOfIndiaMachine = Parse<TypeOfIndiaMachine>("Machine" + s + "_" + l));
        Go("IndiaCarList", null, "IndiaCarList");
        Add<BuildingDataManager>("BuildingDataManager");
        Add<CarPartManager>("CarPartManager");

        var b = Go("Buildings", world).transform;
        for (int i = 1; i <= 4; i++) Tap(b, "Lounge" + i, CanvasTypeK.Canvas_restMap2);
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
        Add<Camera>("WorldCamera");
        Add<EventSystem>("EventSystem");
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
        flow.iconList = Enumerable.Range(1, 5).Select(i =>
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
        Add<Animator>("fj", copter.transform);
        var heliTap = Add<BoxCollider>("feijiClickObj", copter.transform).gameObject;
        heliTap.AddComponent<ClickItemManager>().clickName = "直升机";
        home.GetComponent<ShouYeCanvasUI>().feijiClickObj = heliTap;

        // Made before RecordManager (the same execution order), whose Awake starts the tutorial that moves the camera.
        var ctrl = Add<BoxCollider>("CameraCtrlt");
        ctrl.transform.localScale = new Vector3(1, 1, 600);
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
    // code switches to the last built level), and four machines a stage, tagged machine1..9, each
    // with its trigger point on the path (child 0; a stage's four 1.5 apart, so that a car stopped at
    // one is not within reach of the next) and its effect (child 1).
    static List<Transform> Line(Transform world, int n, List<Transform>[] levelPoints, List<Transform> levelEnds, List<Transform> machines,
        Action<GameObject, int, int> property)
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
            for (int l = 1; l <= 4; l++)
            {
                var m = Go("machine" + s + "_" + l, all, "machine" + s);
                m.transform.position = path[(2 * s - 1) * n / 18].position + new Vector3(0, 0, 6 * l);
                m.AddComponent<Animation>();
                property(m, s, l);
                Add<ParticleSystem>("trigger", m.transform).transform.position = path[(2 * s - 1) * n / 18].position + new Vector3(1.5f * l - 3.75f, 0, 0);
                Add<ParticleSystem>("effect", m.transform);
                machines.Add(m.transform);
            }
        }
        return levels.Cast<Transform>().ToList();
    }

    // A group of one spot on the walkers' graph, whose arrival is a tutorial step.
    static TargetGroup Spot<T>(Transform groups, string name, Vector3 position, GuidStepDesEnum step) where T : LinkBase
    {
        var group = Add<TargetGroup>(name, groups);
        group.TargetName = name;
        group.linkGroupMustPass = group.gameObject.AddComponent<LinkGroupMustPass>();   // passes through: no next group
        var spot = Add<TargetPoint>(name + "_1", group.transform);
        spot.transform.position = position;
        spot.gameObject.AddComponent<T>();
        var action = spot.gameObject.AddComponent<ActionGuidStep>();
        action.GuidStep = step;
        action.ReachTrigger = true;
        return group;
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
