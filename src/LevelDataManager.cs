/*
 * Tracks which scene objects of a level-based build game are built or hidden. Each category of
 * object has one dictionary mapping its Transform to a two-state enum, and a refresh pass sets
 * every object's active flag from that state. LevelDataManagerInit_M must run first: it subscribes
 * handlers to EZMessageT messages named after enum members, collects the level roots and move
 * points, registers every object listed on EntranceManager._instance, attaches machine components
 * by tag, then opens level 1 and calls each category's create or unlock handler once. Every
 * category follows the same path: a string is parsed into an enum, one entry's state may change,
 * and the refresh makes the scene match. Switching level shows the levels and move points up to
 * that number and builds one machine of the level's type, counted per area.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MelroNia;
using Lean.Touch;
using DG.Tweening;
using TMPro;


/// <summary>
/// Machine1 to Machine9 have values 0 to 8 and are the only members this class names in
/// LevelManager_M, CreateMachine_M and InitAllMachine_M. The stand members that follow start at 9.
/// CreateMachine_M's counter switch ignores them, so building a stand value raises no area counter.
/// </summary>
public enum MachineType
{
    Machine1,
    Machine2,
    Machine3,
    Machine4,
    Machine5,
    Machine6,
    Machine7,
    Machine8,
    Machine9,
    // the four stands of each machine, in line order
    _1_Stande_1,
    _2_Stande_2,
    _3_Stande_3,
    _4_Stande_4,
    _5_Stande_1,
    _6_Stande_2,
    _7_Stande_3,
    _8_Stande_4,
    _9_Stande_1,
    _10_Stande_2,
    _11_Stande_3,
    _12_Stande_4,
    _13_Stande_1,
    _14_Stande_2,
    _15_Stande_3,
    _16_Stande_4,
    _17_Stande_1,
    _18_Stande_2,
    _19_Stande_3,
    _20_Stande_4,
    _21_Stande_1,
    _22_Stande_2,
    _23_Stande_3,
    _24_Stande_4,
    _25_Stande_1,
    _26_Stande_2,
    _27_Stande_3,
    _28_Stande_4,
    _29_Stande_1,
    _30_Stande_2,
    _31_Stande_3,
    _32_Stande_4,
    _33_Stande_1,
    _34_Stande_2,
    _35_Stande_3,
    _36_Stande_4
}

/// <summary>
/// Chooses which counter GetAreaMachineCount returns. AreaN_Count reads the counter that
/// CreateMachine_M raises when it builds a MachineN machine.
/// </summary>
public enum AreaMachineCount
{
    Area1_Count,
    Area2_Count,
    Area3_Count,
    Area4_Count,
    Area5_Count,
    Area6_Count,
    Area7_Count,
    Area8_Count,
    Area9_Count,
}

/// <summary>
/// Two-state flag for a wardrobe entry. Its unbuilt member comes first, so it is the default value
/// 0. Every two-state enum in this file is laid out the same way, and each one is the value type of
/// exactly one state dictionary in LevelDataManager.
/// </summary>
public enum AreawardrobeBuildState
{
    wardrobeUnBuild,
    wardrobeBuild
}

public enum AreaLoungeFirstBuildState
{
    LoungeFirstUnBuild,
    LoungeFirstBuild
}

public enum AreaLoungeSecondBuildState
{
    LoungeSecondUnBuild,
    LoungeSecondBuild
}

public enum AreaLoungeThirdBuildState
{
    LoungeThirdUnBuild,
    LoungeThirdBuild
}

public enum ParkOpenBuildState
{
    ParkOpenUnBuild,
    ParkOpenBuild
}

public enum ParkAreaBuildState
{
    ParkAreaUnBuild,
    ParkAreaBuild
}

public enum FirstFPlusBuildState
{
    firstFPlusUnBuild,
    firstFPlusBuild
}

public enum FirstLoungePlusBuildState
{
    firstLoungePlusUnBuild,
    firstLoungePlusBuild
}

public enum SecondLoungePlusBuildState
{
    secondLoungePlusUnBuild,
    secondLoungePlusBuild
}

public enum ThirdLoungePlusBuildState
{
    thirdLoungePlusUnBuild,
    thirdLoungePlusBuild
}

public enum SecondFPlusBuildState
{
    secondFPlusUnBuild,
    secondFPlusBuild
}

/// <summary>
/// State of an entry in machineStateDic. Only Build entries are shown by RefreshMachineBuild, and
/// only Build entries are considered by CheckAreaMachineCount_M and IsAllOccupied.
/// </summary>
public enum AreaEquipState
{
    unBuild,
    Build
}

public enum FFRoomApparatusBuildState
{
    //健身房FF区域的设备建造状态
    FFRoomApparatusBuildStateUnBuild,
    FFRoomApparatusBuildStateBuild
}

public enum SFRoomApparatusBuildState
{
    //健身房SF区域的设备建造状态
    SFRoomApparatusBuildStateUnBuild,
    SFRoomApparatusBuildStateBuild
}

public enum AreaEntranceBuildState
{//入口建造状态
    EntranceUnBuild,
    EntranceBuild
}

/// <summary>
/// The state dictionaries are public fields, so outside code can read and write them. After a
/// refresh, each key's GameObject active flag equals whether its value is the built member.
/// </summary>
public class LevelDataManager : EZSingletonMono<LevelDataManager>, IConversionVariable
{
    /// <summary>
    /// Maps a level number to its level root: key i+1 holds child i of the object tagged All_L.
    /// Numbering follows hierarchy order and starts at 1, matching the level numbers LevelManager_M
    /// receives.
    /// </summary>
    public Dictionary<int, Transform> levelDic = new Dictionary<int, Transform>();
    /// <summary>
    /// Maps level numbers 1 to 9 to the move-point lists levelPoint1 to levelPoint9 of
    /// EntranceManager._instance. The lists are stored as references, so later changes to those
    /// lists show up here.
    /// </summary>
    public Dictionary<int, List<Transform>> pointDIC = new Dictionary<int, List<Transform>>();
    /// <summary>
    /// Holds every machine from EntranceManager's allMachineList with its build state. Entries are
    /// added in list order, and CreateMachine_M builds the first unbuilt entry of the requested
    /// type that it meets while enumerating.
    /// </summary>
    public Dictionary<Transform, AreaEquipState> machineStateDic = new Dictionary<Transform, AreaEquipState>();
    /// <summary>
    /// Each dictionary from here down holds one category of buildable object. Each has an InitAll
    /// method that registers its EntranceManager list, a create or unlock method that looks for an
    /// unbuilt entry, and a refresh method that sets every key's active flag from its value.
    /// </summary>
    public Dictionary<Transform, AreawardrobeBuildState> WardrobeStateDic = new Dictionary<Transform, AreawardrobeBuildState>();
    public Dictionary<Transform, AreaLoungeFirstBuildState> LoungeFirstStateDic = new Dictionary<Transform, AreaLoungeFirstBuildState>();
    public Dictionary<Transform, AreaLoungeSecondBuildState> LoungeSecondStateDic = new Dictionary<Transform, AreaLoungeSecondBuildState>();
    public Dictionary<Transform, AreaLoungeThirdBuildState> LoungeThirdStateDic = new Dictionary<Transform, AreaLoungeThirdBuildState>();
    public Dictionary<Transform, ParkOpenBuildState> ParkOpenStateDic = new Dictionary<Transform, ParkOpenBuildState>();
    public Dictionary<Transform, ParkAreaBuildState> ParkAreaStateDic = new Dictionary<Transform, ParkAreaBuildState>();
    public Dictionary<Transform, FirstFPlusBuildState> firstFPlusStateDic = new Dictionary<Transform, FirstFPlusBuildState>();
    public Dictionary<Transform, FirstLoungePlusBuildState> FirstLoungePlusStateDic = new Dictionary<Transform, FirstLoungePlusBuildState>();
    public Dictionary<Transform, SecondLoungePlusBuildState> SecondLoungePlusStateDic = new Dictionary<Transform, SecondLoungePlusBuildState>();
    public Dictionary<Transform, ThirdLoungePlusBuildState> ThirdLoungePlusStateDic = new Dictionary<Transform, ThirdLoungePlusBuildState>();
    public Dictionary<Transform, SecondFPlusBuildState> secondFPlusStateDic = new Dictionary<Transform, SecondFPlusBuildState>();
    public Dictionary<Transform, FFRoomApparatusBuildState> FFRoomStateDic = new Dictionary<Transform, FFRoomApparatusBuildState>();
    public Dictionary<Transform, SFRoomApparatusBuildState> SFRoomStateDic = new Dictionary<Transform, SFRoomApparatusBuildState>();
    public Dictionary<Transform, AreaEntranceBuildState> EntranceStateDic = new Dictionary<Transform, AreaEntranceBuildState>();



    GameObject effectLevelGameObject;
    int currentLevel;
    /// <summary>
    /// Per-type build counters: areaN_Count counts the MachineN machines that CreateMachine_M has
    /// built. They are reset to 0 in LevelDataManagerInit_M and read through GetAreaMachineCount.
    /// </summary>
    int area1_Count = 0, area2_Count = 0, area3_Count = 0, area4_Count = 0, area5_Count = 0, area6_Count = 0, area7_Count = 0, area8_Count = 0, area9_Count = 0;
    /// <summary>
    /// Holds the GameObject last examined by CheckAreaMachineCount_M. It is overwritten on every
    /// loop step and never cleared.
    /// </summary>
    GameObject machine_;

    /// <summary>
    /// A machine counts as free only when its MachineIsOccupied string exactly equals this
    /// constant. CheckAreaMachineCount_M and IsAllOccupied both use this test.
    /// </summary>
    public const string unOccupyState = "未占用";
    public const string occupyState = "已占用";

    /// <summary>
    /// Written by LevelManager_M once a level string parses as an integer. The setter does no range
    /// check, so any parsed integer is stored, even one the show methods then fail on.
    /// </summary>
    public int CurrentLevel
    {
        get
        {
            return currentLevel;
        }
        set
        {
            currentLevel = value;
        }

    }

    /// <summary>
    /// Found by tag in LevelDataManagerInit_M. FindGameObjectWithTag returns null when no object
    /// has the tag, and reading .transform on null then throws, stopping the whole init.
    /// </summary>
    Transform levelRoot;

    Transform pointRoot;

    AreaType areaType;


    // 初始化关卡层级
    public void LevelDataManagerInit_M()
    {
        // 监听新建
        EZMessageT.Instance.RegisterEvent_M(Transformation_M(TypeOfMessage.UnlockThirdLoungePlus), new EZMessageT.MessageDelegate(NewUnlockThirdLoungePlus), DelegeteType.SINGULAR);
        // 监听新建
        EZMessageT.Instance.RegisterEvent_M(Transformation_M(TypeOfMessage.UnlockSecondLoungePlus), new EZMessageT.MessageDelegate(NewUnlockSecondLoungePlus), DelegeteType.SINGULAR);
        // 监听新建
        EZMessageT.Instance.RegisterEvent_M(Transformation_M(TypeOfMessage.UnlockFirstLoungePlus), new EZMessageT.MessageDelegate(NewUnlockFirstLoungePlus), DelegeteType.SINGULAR);
        // 监听新建
        EZMessageT.Instance.RegisterEvent_M(Transformation_M(TypeOfMessage.UnlockSecondFPlus), new EZMessageT.MessageDelegate(NewUnlockSecondPlus), DelegeteType.SINGULAR);
        // 监听新建
        EZMessageT.Instance.RegisterEvent_M(Transformation_M(TypeOfMessage.UnlockFirstFPlus), new EZMessageT.MessageDelegate(NewUnlockFirstPlus), DelegeteType.SINGULAR);
        // 监听新建停车场
        EZMessageT.Instance.RegisterEvent_M(Transformation_M(TypeOfMessage.CreateNewParkOpen), new EZMessageT.MessageDelegate(CreateNewParkOpen), DelegeteType.SINGULAR);
        // The gym, parking and lounge handlers are registered under the names Transformation_M
        // gives, which are the TypeOfMessage member names. Senders must use the same names.
        EZMessageT.Instance.RegisterEvent_M(Transformation_M(TypeOfMessage.CreateNewFFApparatus), new EZMessageT.MessageDelegate(CreateNewFFRoomApparatus), DelegeteType.SINGULAR);
        EZMessageT.Instance.RegisterEvent_M(Transformation_M(TypeOfMessage.CreateNewSFApparatus), new EZMessageT.MessageDelegate(CreateNewSFRoomApparatus), DelegeteType.SINGULAR);
        EZMessageT.Instance.RegisterEvent_M(Transformation_M(TypeOfMessage.CreateNewParkArea), new EZMessageT.MessageDelegate(CreateNewParkArea), DelegeteType.SINGULAR);
        EZMessageT.Instance.RegisterEvent_M(Transformation_M(TypeOfMessage.CreateNewLoungeThird), new EZMessageT.MessageDelegate(CreateNewLoungeThird), DelegeteType.SINGULAR);
        EZMessageT.Instance.RegisterEvent_M(Transformation_M(TypeOfMessage.CreateNewLoungeSecond), new EZMessageT.MessageDelegate(CreateNewLoungeSecond), DelegeteType.SINGULAR);
        EZMessageT.Instance.RegisterEvent_M(Transformation_M(TypeOfMessage.CreateNewLoungeFirst), new EZMessageT.MessageDelegate(CreateNewLoungeFirst), DelegeteType.SINGULAR);
        // 监听新建登机口
        EZMessageT.Instance.RegisterEvent_M(Transformation_M(TypeOfMessage.CreateNewEntrance), new EZMessageT.MessageDelegate(CreateNewEntrance_M), DelegeteType.SINGULAR);
        // 监听新建衣柜
        EZMessageT.Instance.RegisterEvent_M(Transformation_M(TypeOfMessage.CreateNewWardrobe), new EZMessageT.MessageDelegate(CreateNewWardrobe_M), DelegeteType.SINGULAR);
        // 监听切换关卡
        EZMessageT.Instance.RegisterEvent_M(TypeOfMessage.switchLevel.ToString(), new EZMessageT.MessageDelegate(LevelManager_M), DelegeteType.SINGULAR);
        // 监听建造设备
        EZMessageT.Instance.RegisterEvent_M(Transformation_M(TypeOfMessage.CreateNew), new EZMessageT.MessageDelegate(CreateNewEquipType_M), DelegeteType.SINGULAR);
        // A FindTriggerPoint message carries a machine tag. The handler replies with
        // GetTriggerPoint and AppointMachine for the first free built machine with that tag, or
        // sends nothing.
        EZMessageT.Instance.RegisterEvent_M(Transformation_M(TypeOfMessage.FindTriggerPoint), new EZMessageT.MessageDelegate(SearchUsefulMachine), DelegeteType.SINGULAR);


        //获取所有层级
        levelRoot = GameObject.FindGameObjectWithTag("All_L").transform;
        // Both roots must exist before the level loop below, because levelDic is filled from
        // levelRoot's children.
        pointRoot = GameObject.FindGameObjectWithTag("AllMovePoint").transform;

        // Children are numbered from 1 so that level numbers index levelDic directly. The
        // ContainsKey guard keeps an existing key and skips the child.
        for (int i = 0; i < levelRoot.childCount; i++)
        {
            if (!levelDic.ContainsKey(i + 1))
            {
                levelDic.Add(i + 1, levelRoot.GetChild(i));
            }
        }

        // Unlike the levelDic loop, these Add calls have no guard. Dictionary.Add throws
        // ArgumentException on a duplicate key, so this init can run only once per instance.
        pointDIC.Add(1, EntranceManager._instance.levelPoint1);
        pointDIC.Add(2, EntranceManager._instance.levelPoint2);
        pointDIC.Add(3, EntranceManager._instance.levelPoint3);
        pointDIC.Add(4, EntranceManager._instance.levelPoint4);
        pointDIC.Add(5, EntranceManager._instance.levelPoint5);
        pointDIC.Add(6, EntranceManager._instance.levelPoint6);
        pointDIC.Add(7, EntranceManager._instance.levelPoint7);
        pointDIC.Add(8, EntranceManager._instance.levelPoint8);
        pointDIC.Add(9, EntranceManager._instance.levelPoint9);


        //初始化设备顺序
        area1_Count = 0; 
        // All nine counters are zeroed before anything is built, because the level 1 switch
        // further down builds the first Machine1 and counts it.
        area2_Count = 0; 
        area3_Count = 0; 
        area4_Count = 0; 
        area5_Count = 0; 
        area6_Count = 0; 
        area7_Count = 0;
        area8_Count = 0;
        area9_Count = 0;
        // Every category is registered before any create or unlock call, because those calls only
        // look at entries already in the dictionaries. A category registered afterwards would
        // start with nothing to build.
        InitAllFFRoom();
        InitAllSFRooom();
        InitAllParkArea();
        InitAllfirstFPlus();
        InitAllSecondFPlus();
        InitAllFirstLPlus();
        InitAllSecondLPlus();
        InitAllThirdLPlus();
        InitAllParkOpen();
        InitAllEntrance_M();
        InitAllLoungeFirst();
        InitAllLoungeSecond();
        InitAllLoungeThird();
        InitAllWardrobe_M();
        // This must run before LevelManager_M(1). CreateMachine_M matches against the MachineType
        // this method writes into each MachineProperties, so without it no Machine1 entry would be
        // found and no machine would be built.
        InitAllMachine_M();



        //关卡初始化
        LevelManager_M(1.ToString());
        // After level 1 opens, each category's handler is called once with its first type name.
        // Each call goes through the same parse, change and refresh path that a message would use,
        // so every object's active flag matches its state from the start.
        CreateNewFFRoomApparatus(FFRoomApparatusType.FFRoomApparatus1.ToString());
        CreateNewSFRoomApparatus(SFRoomApparatusType.SFRoomApparatus1.ToString());
        CreateNewParkOpen(ParkOpenType.ParkOpen1.ToString());
        CreateNewParkArea(ParkAreaType.Parking1.ToString());
        NewUnlockFirstPlus(FirstFPlusType.firstFPlus.ToString());
        NewUnlockSecondPlus(SecondPlusType.secondPlus.ToString());
        NewUnlockFirstLoungePlus(FirstLoungePlusType.firstLoungePlus.ToString());
        NewUnlockSecondLoungePlus(SecondLoungePlusType.secondLoungePlus.ToString());
        NewUnlockThirdLoungePlus(ThirdLoungePlusType.thirdLoungePlus.ToString());
        CreateNewWardrobe_M(WardrobeType.Wardrobe1.ToString());
        CreateNewEntrance_M(EntranceType.Entrance.ToString());
        CreateNewLoungeSecond(LoungeSecondType.LSBox1.ToString());
        CreateNewLoungeThird(LoungeThirdType.LTBox2.ToString());
        CreateNewLoungeFirst(LoungeFirstType.LFBox1.ToString());

    }



    // 关卡管理
    void LevelManager_M(string level)
    {
        // The level arrives as a string because this method is also the switchLevel message
        // handler. Text that does not parse as an int only logs an error: CurrentLevel and the
        // scene stay as they were.
        int level_;
        if (int.TryParse(level, out level_))
        {
            // CurrentLevel is stored before the show calls, and those calls index levelDic and
            // pointDIC by the level. A level below 1, or above the number of level roots or of
            // point lists, throws KeyNotFoundException after the value is already stored.
            CurrentLevel = level_;
            //先显示所有可用关卡
            ShowAppointLevel_M(level_);
            //显示地图点
            ShowAppointPoint_M(level_);
            //判断关卡
            switch (level_)
            {
                // Levels 1 to 9 each build one more machine of the matching type, if an unbuilt
                // one of that type is left. For example, switching to level 3 requests a Machine3.
                // Any other number builds nothing.
                case 1:
                    CreateNewEquipType_M(MachineType.Machine1.ToString());
                    break;
                case 2:
                    CreateNewEquipType_M(MachineType.Machine2.ToString());
                    break;
                case 3:
                    CreateNewEquipType_M(MachineType.Machine3.ToString());
                    break;
                case 4:
                    CreateNewEquipType_M(MachineType.Machine4.ToString());
                    break;
                case 5:
                    CreateNewEquipType_M(MachineType.Machine5.ToString());
                    break;
                case 6:
                    CreateNewEquipType_M(MachineType.Machine6.ToString());
                    break;
                case 7:
                    CreateNewEquipType_M(MachineType.Machine7.ToString());
                    break;
                case 8:
                    CreateNewEquipType_M(MachineType.Machine8.ToString());
                    break;
                case 9:
                    CreateNewEquipType_M(MachineType.Machine9.ToString());
                    break;
                default:
                    break;
            }
        }
        else
        {
            Debug.LogError("level is not int");
        }
    }

    // 获取当前关卡
    public int GetCurrentLevel_M()
    {
        // Returns the same value as the CurrentLevel getter.
        return CurrentLevel;
    }

    //点亮指定关卡
    public void ShowAppointLevel_M(int level)
    {
        //显示level以下所有关卡
        for (int i = 1; i <= level; i++)
        {
            // Example with level 3 and five level roots: roots 1 to 3 are activated, child 1 of
            // roots 1 and 2 is switched off, roots 4 and 5 are hidden, and finally child 1 of root
            // 3 is switched on. Each root must have at least two children, or GetChild(1) throws.
            levelDic[i].gameObject.SetActive(true);

            // Switching off child 1 of the previous root on each step leaves child 1 on only for
            // the target level once the loop ends.
            if (i > 1)
            {
                levelDic[i - 1].GetChild(1).gameObject.SetActive(false);
            }
        }
        //隐藏level一个以上关卡
        for (int i = level + 1; i <= levelDic.Count; i++)
        {
            // Roots above the target are deactivated, but their children keep the states they had.
            // Only the parent's flag hides them.
            levelDic[i].gameObject.SetActive(false);
        }
        //level解锁后显示特效
        levelDic[level].GetChild(1).gameObject.SetActive(true);

    }
    //点亮指定地图点
    public void ShowAppointPoint_M(int level)
    {
        //显示level以下所有关卡
        for (int i = 1; i <= level; i++)
        {
            // The point lists of levels 1 up to the target are activated, and the lists above it
            // are hidden up to pointDIC.Count, which is 9 after init. A level above 9 throws
            // KeyNotFoundException in this first loop, and a null list throws inside foreach.
            foreach (Transform item in pointDIC[i])
            {
                item.gameObject.SetActive(true);
            }
        }
        //隐藏level一个以上关卡
        for (int i = level + 1; i <= pointDIC.Count; i++)
        {
            foreach (Transform item in pointDIC[i])
            {
                item.gameObject.SetActive(false);
            }
        }

    }

    // 创建设备
    public void CreateNewEquipType_M(string machineType_)
    {
        // Enum.Parse is case-sensitive here and throws ArgumentException for a name that is not a
        // MachineType member. A bad message string therefore stops the handler before any machine
        // is touched.
        MachineType machineType = (MachineType)Enum.Parse(typeof(MachineType), machineType_);

        // The car part counter goes up only when the requested type is Machine1 and the machine
        // dictionary holds 36 or fewer entries. It goes up before CreateMachine_M runs, whether or
        // not an unbuilt Machine1 is still left.
        if (machineStateDic.Keys.Count <= 36)
        {
            if (machineType == MachineType.Machine1)
            {
                EZSingletonMono<CarPartController>.Instance.AddPartCount();
            }

        }

        // The create step changes at most one entry. The refresh then re-applies every machine's
        // state, which also hides any unbuilt machine that was left active in the scene.
        CreateMachine_M(machineType);
            RefreshMachineBuild();




    }


    //刷新设备状态
    public void RefreshMachineBuild()
    {
        // A machine is active exactly when its state is Build. Every registered machine is set on
        // each call, not just the one that changed.
        foreach (var item in machineStateDic)
        {
            item.Key.gameObject.SetActive(item.Value == AreaEquipState.Build ? true : false);
        }
    }

    //创建设备
    public void CreateMachine_M(MachineType machineType)
    {
        // Keys are walked in the dictionary's enumeration order. The && test checks the state
        // first, so GetComponent runs only for unbuilt entries. Each such entry needs a
        // MachineProperties component, or the GetMachineType call throws.
        foreach (var item in machineStateDic.Keys)
        {
            //如果没被建造且类型相同
            if (machineStateDic[item] == AreaEquipState.unBuild && machineType == item.GetComponent<MachineProperties>().GetMachineType())
            {
                // The matching area counter goes up by one. For example, the third Machine2 built
                // brings area2_Count to 3. Stand values and any other member fall to default and
                // leave every counter unchanged.
                switch (machineType)
                {
                    case MachineType.Machine1:
                        area1_Count++;
                        break;
                    case MachineType.Machine2:
                        area2_Count++;
                        break;
                    case MachineType.Machine3:
                        area3_Count++;
                        break;
                    case MachineType.Machine4:
                        area4_Count++;
                        break;
                    case MachineType.Machine5:
                        area5_Count++;
                        break;
                    case MachineType.Machine6:
                        area6_Count++;
                        break;
                    case MachineType.Machine7:
                        area7_Count++;
                        break;
                    case MachineType.Machine8:
                        area8_Count++;
                        break;
                    case MachineType.Machine9:
                        area9_Count++;
                        break;
                    default:
                        break;
                }
                item.gameObject.SetActive(true);
                machineStateDic[item] = AreaEquipState.Build;
                // Returning right after the indexer write builds exactly one machine per call and
                // leaves before the key enumerator moves on. Writing to a dictionary while
                // enumerating it can make the next MoveNext throw. If no entry matches, the method
                // changes nothing.
                return;
            }
        }
    }

    //初始化装备
    public void InitAllMachine_M()
    {
        // Every listed machine starts unbuilt. InitDic_M skips transforms that are already
        // registered, so a duplicate in allMachineList keeps its first state.
        for (int i = 0; i < EntranceManager._instance.allMachineList.Count; i++)
        {
            Transform item = EntranceManager._instance.allMachineList[i];
            InitDic_M(item, AreaEquipState.unBuild);
        }

        // Holds the MachineN component added in the current case, so that the same case can hand
        // it to the matching MachineN_ component.
        MachineBase machineBase = null;

        // The GameObject tag selects the case, from machine1 to machine9. Each case adds a
        // MachineN component, initialises it with a fixed string, adds a MachineN_ component that
        // points at it, and records MachineType.MachineN on MachineProperties. A machine with any
        // other tag stays registered but gets no components or type from this loop.
        foreach (var item in machineStateDic.Keys)
        {
            switch (item.tag)
            {
                case "machine1":
                    {
                        machineBase = item.gameObject.AddComponent<Machine1>();
                        machineBase.Init("jiqi_01Change_1");

                        // The machineBase reference is assigned before Machine1_Init_M is called,
                        // and every case keeps this same order.
                        Machine1_ machine1_ = item.gameObject.AddComponent<Machine1_>();
                        machine1_.machineBase = machineBase;
                        machine1_.Machine1_Init_M();
                        //给设备设置状态
                        item.GetComponent<MachineProperties>().SetMachineType(MachineType.Machine1);
                    }
                    break;
                case "machine2":
                    {
                        machineBase = item.gameObject.AddComponent<Machine2>();
                        machineBase.Init("jiqi_02_1");
                        Machine2_ machine2_ = item.gameObject.AddComponent<Machine2_>();
                        machine2_.machineBase = machineBase;
                        machine2_.Machine2_Init_M();
                        //给设备设置状态
                        item.GetComponent<MachineProperties>().SetMachineType(MachineType.Machine2);
                    }
                    break;
                case "machine3":
                    {
                        machineBase = item.gameObject.AddComponent<Machine3>();
                        machineBase.Init("jiqi_03_1");
                        Machine3_ machine3_ = item.gameObject.AddComponent<Machine3_>();
                        machine3_.machineBase = machineBase;
                        machine3_.Machine3_Init_M();
                        //给设备设置状态
                        item.GetComponent<MachineProperties>().SetMachineType(MachineType.Machine3);
                    }
                    break;
                case "machine4":
                    {
                        machineBase = item.gameObject.AddComponent<Machine4>();
                        machineBase.Init("jiqi_04_1");
                        Machine4_ machine4_ = item.gameObject.AddComponent<Machine4_>();
                        machine4_.machineBase = machineBase;
                        machine4_.Machine4_Init_M();
                        //给设备设置状态
                        item.GetComponent<MachineProperties>().SetMachineType(MachineType.Machine4);
                    }

                    break;
                case "machine5":
                    {
                        machineBase = item.gameObject.AddComponent<Machine5>();
                        machineBase.Init("jiqi_05_1");
                        Machine5_ machine5_ = item.gameObject.AddComponent<Machine5_>();
                        machine5_.machineBase = machineBase;
                        machine5_.Machine5_Init_M();
                        //给设备设置状态
                        item.GetComponent<MachineProperties>().SetMachineType(MachineType.Machine5);
                    }

                    break;
                case "machine6":
                    {
                        machineBase = item.gameObject.AddComponent<Machine6>();
                        machineBase.Init("jiqi_06_1");
                        Machine6_ machine6_ = item.gameObject.AddComponent<Machine6_>();
                        machine6_.machineBase = machineBase;
                        machine6_.Machine6_Init_M();
                        //给设备设置状态
                        item.GetComponent<MachineProperties>().SetMachineType(MachineType.Machine6);
                    }

                    break;
                case "machine7":
                    {
                        machineBase = item.gameObject.AddComponent<Machine7>();
                        machineBase.Init("jiqi_07_1");
                        Machine7_ machine7_ = item.gameObject.AddComponent<Machine7_>();
                        machine7_.machineBase = machineBase;
                        machine7_.Machine7_Init_M();
                        //给设备设置状态
                        item.GetComponent<MachineProperties>().SetMachineType(MachineType.Machine7);
                    }

                    break;
                case "machine8":
                    {
                        machineBase = item.gameObject.AddComponent<Machine8>();
                        machineBase.Init("jiqi_08_1");
                        Machine8_ machine8_ = item.gameObject.AddComponent<Machine8_>();
                        machine8_.machineBase = machineBase;
                        machine8_.Machine8_Init_M();
                        //给设备设置状态
                        item.GetComponent<MachineProperties>().SetMachineType(MachineType.Machine8);
                    }

                    break;
                case "machine9":
                    {
                        machineBase = item.gameObject.AddComponent<Machine9>();
                        machineBase.Init("jiqi_09_1");
                        Machine9_ machine9_ = item.gameObject.AddComponent<Machine9_>();
                        machine9_.machineBase = machineBase;
                        machine9_.Machine9_Init_M();
                        //给设备设置状态
                        item.GetComponent<MachineProperties>().SetMachineType(MachineType.Machine9);
                    }

                    break;
                default:
                    break;
            }

        }

    }

    /// <summary>
    /// Only adds new keys. An existing entry keeps its current state, so a repeated registration
    /// never turns a built machine back to unbuilt.
    /// </summary>
    public void InitDic_M(Transform machine, AreaEquipState areaEquipState)
    {
        if (!machineStateDic.ContainsKey(machine))
        {
            machineStateDic.Add(machine, areaEquipState);
        }

    }

    // 遍历查询可用设备
    public void SearchUsefulMachine(string machineTag)
    {
        // Handler for FindTriggerPoint. It passes the tag through unchanged, so one message
        // produces replies for at most one machine.
        CheckAreaMachineCount_M(machineTag);
    }

    // 检查区域设备建造进度
    public void CheckAreaMachineCount_M(string machineTag)
    {
        // The search follows enumeration order and stops at the first machine that carries the
        // tag, is built, and reports exactly unOccupyState. That machine's first child is sent
        // with GetTriggerPoint, then the machine itself with AppointMachine, in that order. If no
        // machine qualifies, nothing is sent; IsAllOccupied runs the same test and returns a bool
        // instead.
        foreach (var item in machineStateDic.Keys)
        {
            machine_ = item.gameObject;
            // Equals is called on machineTag, so a null tag argument throws NullReferenceException
            // on the first loop step.
            if (machineTag.Equals(machine_.tag))
            {
                // The built check comes first, so for unbuilt machines GetComponent<MachineBase>
                // is never reached. A built machine with a matching tag must have a MachineBase
                // component and at least one child.
                if (machineStateDic[item] == AreaEquipState.Build && machine_.GetComponent<MachineBase>().MachineIsOccupied.Equals(unOccupyState))
                {
                    EZSingletonMono<EZMessageT>.Instance.SendMessage_M(Transformation_M(TypeOfMessage.GetTriggerPoint), machine_.transform.GetChild(0).gameObject);
                    EZSingletonMono<EZMessageT>.Instance.SendMessage_M(Transformation_M(TypeOfMessage.AppointMachine), machine_);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Returns false as soon as one built, free machine with the tag is found, and true otherwise.
    /// True therefore also covers a tag with no machines, or with only unbuilt ones. Unlike
    /// CheckAreaMachineCount_M, it uses CompareTag and sends no message.
    /// </summary>
    public bool IsAllOccupied(string tag)
    {
        foreach (var item in machineStateDic.Keys)
        {
            if (item.gameObject.CompareTag(tag) && machineStateDic[item] == AreaEquipState.Build && item.gameObject.GetComponent<MachineBase>().MachineIsOccupied.Equals(unOccupyState))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Returns the counter of the chosen area, and 0 for a value outside the enum. For example, two
    /// CreateMachine_M(Machine4) calls that each find an unbuilt Machine4 make Area4_Count return
    /// 2.
    /// </summary>
    public int GetAreaMachineCount(AreaMachineCount areaMachineCount)
    {
        int count = 0;
        switch (areaMachineCount)
        {
            case AreaMachineCount.Area1_Count:
                count = area1_Count;
                break;
            case AreaMachineCount.Area2_Count:
                count = area2_Count;
                break;
            case AreaMachineCount.Area3_Count:
                count = area3_Count;
                break;
            case AreaMachineCount.Area4_Count:
                count = area4_Count;
                break;
            case AreaMachineCount.Area5_Count:
                count = area5_Count;
                break;
            case AreaMachineCount.Area6_Count:
                count = area6_Count;
                break;
            case AreaMachineCount.Area7_Count:
                count = area7_Count;
                break;
            case AreaMachineCount.Area8_Count:
                count = area8_Count;
                break;
            case AreaMachineCount.Area9_Count:
                count = area9_Count;
                break;
            default:
                break;
        }
        return count;
    }

    /// <summary>
    /// Returns the ToString text of the argument. For an enum this is the member name:
    /// TypeOfMessage.CreateNew becomes "CreateNew", the key used both to register and to send
    /// messages. A null reference argument throws.
    /// </summary>
    public string Transformation_M<T1>(T1 t1)
    {
        return t1.ToString();
    }



    // 创建衣柜
    public void CreateNewWardrobe_M(string wardrobeType_)
    {
        // An unknown wardrobe name throws ArgumentException here, before any state changes.
        WardrobeType wardrobeType = (WardrobeType)Enum.Parse(typeof(WardrobeType), wardrobeType_);
        // Create comes before refresh, so the entry marked built in the first step is shown by the
        // second, along with every other built wardrobe.
        CreateWardrobe_M(wardrobeType);
        RefreshWardrobeBuild();

    }


    //刷新衣柜状态
    public void RefreshWardrobeBuild()
    {
        // Sets every wardrobe active exactly when its value is wardrobeBuild.
        foreach (var item in WardrobeStateDic)
        {
            item.Key.gameObject.SetActive(item.Value == AreawardrobeBuildState.wardrobeBuild ? true : false);
        }
    }

    public void CreateWardrobe_M(WardrobeType wardrobeType)
    {
        // Shows and marks built the first wardrobe still unbuilt in enumeration order. Once every
        // wardrobe is built, a call changes nothing. Returning after the write ends the loop
        // before the enumerator advances.
        foreach (var item in WardrobeStateDic.Keys)
        {
            if (WardrobeStateDic[item] == AreawardrobeBuildState.wardrobeUnBuild)
            {
                item.gameObject.SetActive(true);
                WardrobeStateDic[item] = AreawardrobeBuildState.wardrobeBuild;
                return;
            }
        }
    }

    public void InitAllWardrobe_M()
    {
        // Every wardrobe starts unbuilt. At startup, the CreateNewWardrobe_M call in
        // LevelDataManagerInit_M then builds the first one.
        for (int i = 0; i < EntranceManager._instance.allWardrobeBaseList.Count; i++)
        {
            Transform item = EntranceManager._instance.allWardrobeBaseList[i];
            InitWardrobeStateDic_M(item, AreawardrobeBuildState.wardrobeUnBuild);
        }

    }

    public void InitWardrobeStateDic_M(Transform wardrobe, AreawardrobeBuildState areawardrobeBuildState)
    {
        // An already registered wardrobe keeps its state, so registering it again never resets it.
        if (!WardrobeStateDic.ContainsKey(wardrobe))
        {
            WardrobeStateDic.Add(wardrobe, areawardrobeBuildState);
        }

    }

    // 创建休息-一等座
    public void CreateNewLoungeFirst(string loungeFirstType_)
    {
        // The name must be an exact LoungeFirstType member, or Enum.Parse throws before anything
        // changes.
        LoungeFirstType loungeFirstType = (LoungeFirstType)Enum.Parse(typeof(LoungeFirstType), loungeFirstType_);
        CreateLoungeFirst(loungeFirstType);
        RefreshLoungeFirstBuild();

    }


    //刷新休息-一等座
    public void RefreshLoungeFirstBuild()
    {
        foreach (var item in LoungeFirstStateDic)
        {
            // Sets every first-class lounge entry active exactly when its value is
            // LoungeFirstBuild.
            item.Key.gameObject.SetActive(item.Value == AreaLoungeFirstBuildState.LoungeFirstBuild ? true : false);
        }
    }

    public void CreateLoungeFirst(LoungeFirstType loungeFirstType)
    {
        // Same first-unbuilt rule as the wardrobe. With three entries, three calls build them in
        // enumeration order and a fourth call changes nothing.
        foreach (var item in LoungeFirstStateDic.Keys)
        {
            if (LoungeFirstStateDic[item] == AreaLoungeFirstBuildState.LoungeFirstUnBuild)
            {
                item.gameObject.SetActive(true);
                LoungeFirstStateDic[item] = AreaLoungeFirstBuildState.LoungeFirstBuild;
                return;
            }
        }
    }

    public void InitAllLoungeFirst()
    {
        // Every first-class lounge entry starts unbuilt. One is built during startup by the LFBox1
        // call in LevelDataManagerInit_M.
        for (int i = 0; i < EntranceManager._instance.allLoungeFirstList.Count; i++)
        {
            Transform item = EntranceManager._instance.allLoungeFirstList[i];
            InitLoungeFirstStateDic(item, AreaLoungeFirstBuildState.LoungeFirstUnBuild);
        }

    }

    public void InitLoungeFirstStateDic(Transform loungeFirst, AreaLoungeFirstBuildState areaLoungeFirstBuildState)
    {
        // An existing key keeps its current state.
        if (!LoungeFirstStateDic.ContainsKey(loungeFirst))
        {
            LoungeFirstStateDic.Add(loungeFirst, areaLoungeFirstBuildState);
        }


    }

    // 创建休息-公共 2等座
    public void CreateNewLoungeSecond(string loungeSecondType_)
    {
        // Parses the name into a LoungeSecondType member. An unknown name throws ArgumentException
        // and leaves every state as it was.
        LoungeSecondType loungeSecondType = (LoungeSecondType)Enum.Parse(typeof(LoungeSecondType), loungeSecondType_);
        CreateLoungeSecond(loungeSecondType);
        RefreshLoungeSecondBuild();


    }


    //刷新休息-公共 2等座
    public void RefreshLoungeSecondBuild()
    {
        foreach (var item in LoungeSecondStateDic)
        {
            // Sets every second-class lounge entry active exactly when its value is
            // LoungeSecondBuild.
            item.Key.gameObject.SetActive(item.Value == AreaLoungeSecondBuildState.LoungeSecondBuild ? true : false);
        }
    }

    public void CreateLoungeSecond(LoungeSecondType loungeSecondType)
    {
        // Builds at most one second-class lounge entry per call: the first unbuilt one met. It
        // returns at once, so the dictionary is not enumerated again after the write.
        foreach (var item in LoungeSecondStateDic.Keys)
        {
            if (LoungeSecondStateDic[item] == AreaLoungeSecondBuildState.LoungeSecondUnBuild)
            {
                item.gameObject.SetActive(true);
                LoungeSecondStateDic[item] = AreaLoungeSecondBuildState.LoungeSecondBuild;
                return;
            }
        }
    }

    public void InitAllLoungeSecond()
    {
        // All second-class lounge entries start unbuilt, so only the ones created afterwards are
        // shown.
        for (int i = 0; i < EntranceManager._instance.allLoungeSecondList.Count; i++)
        {
            Transform item = EntranceManager._instance.allLoungeSecondList[i];
            InitLoungeSecondStateDic(item, AreaLoungeSecondBuildState.LoungeSecondUnBuild);
        }
    }

    public void InitLoungeSecondStateDic(Transform loungeSecond, AreaLoungeSecondBuildState areaLoungeSecondBuildState)
    {
        if (!LoungeSecondStateDic.ContainsKey(loungeSecond))
        {
            // A repeated registration keeps the first state.
            LoungeSecondStateDic.Add(loungeSecond, areaLoungeSecondBuildState);
        }

    }

    // 创建休息-公共 3等座

    public void CreateNewLoungeThird(string loungeThirdType_)
    {
        // Parses the name into a LoungeThirdType member. An unknown name throws ArgumentException
        // before the create step runs.
        LoungeThirdType loungeThirdType = (LoungeThirdType)Enum.Parse(typeof(LoungeThirdType), loungeThirdType_);
        CreateLoungeThird(loungeThirdType);
        RefreshLoungeThirdBuild();

    }

    public void CreateLoungeThird(LoungeThirdType loungeThirdType)
    {
        // Marks the first unbuilt third-class entry built and shows it. When none is left, the
        // loop ends without any change.
        foreach (var item in LoungeThirdStateDic.Keys)
        {
            if (LoungeThirdStateDic[item] == AreaLoungeThirdBuildState.LoungeThirdUnBuild)
            {
                item.gameObject.SetActive(true);
                LoungeThirdStateDic[item] = AreaLoungeThirdBuildState.LoungeThirdBuild;
                return;
            }
        }
    }

    public void RefreshLoungeThirdBuild()
    {
        foreach (var item in LoungeThirdStateDic)
        {
            // Sets every third-class entry active exactly when its value is LoungeThirdBuild.
            item.Key.gameObject.SetActive(item.Value == AreaLoungeThirdBuildState.LoungeThirdBuild ? true : false);
        }
    }

    public void InitAllLoungeThird()
    {
        // Every third-class entry starts unbuilt. Startup builds one through the LTBox2 call in
        // LevelDataManagerInit_M.
        for (int i = 0; i < EntranceManager._instance.allLoungeThirdList.Count; i++)
        {
            Transform item = EntranceManager._instance.allLoungeThirdList[i];
            InitLoungeThirdStateDic(item, AreaLoungeThirdBuildState.LoungeThirdUnBuild);
        }
    }

    public void InitLoungeThirdStateDic(Transform loungeThird, AreaLoungeThirdBuildState areaLoungeThirdBuildState)
    {
        if (!LoungeThirdStateDic.ContainsKey(loungeThird))
        {
            LoungeThirdStateDic.Add(loungeThird, areaLoungeThirdBuildState);
        }

    }

    // 创建停车场-入口
    public void CreateNewParkOpen(string parkOpenType_)
    {
        // Parses the name into a ParkOpenType member. An unknown name throws ArgumentException
        // here.
        ParkOpenType parkOpenType = (ParkOpenType)Enum.Parse(typeof(ParkOpenType), parkOpenType_);
        CreateParkOpen(parkOpenType);
        RefreshParkOpen();


    }

    //刷新停车场-入口
    public void RefreshParkOpen()
    {
        foreach (var item in ParkOpenStateDic)
        {
            // Sets every car park entrance active exactly when its value is ParkOpenBuild.
            item.Key.gameObject.SetActive(item.Value == ParkOpenBuildState.ParkOpenBuild ? true : false);
        }
    }

    public void CreateParkOpen(ParkOpenType parkOpenType)
    {
        // Each call builds at most one car park entrance: the first unbuilt one in enumeration
        // order.
        foreach (var item in ParkOpenStateDic.Keys)
        {
            if (ParkOpenStateDic[item] == ParkOpenBuildState.ParkOpenUnBuild)
            {
                item.gameObject.SetActive(true);
                ParkOpenStateDic[item] = ParkOpenBuildState.ParkOpenBuild;
                return;
            }
        }
    }

    public void InitAllParkOpen()
    {
        // All car park entrances start unbuilt. The ParkOpen1 call at startup builds the first
        // one.
        for (int i = 0; i < EntranceManager._instance.allParkOpenList.Count; i++)
        {
            Transform item = EntranceManager._instance.allParkOpenList[i];
            InitParkOpenStateDic(item, ParkOpenBuildState.ParkOpenUnBuild);
        }
    }

    public void InitParkOpenStateDic(Transform parkOpen, ParkOpenBuildState parkOpenBuildState)
    {
        if (!ParkOpenStateDic.ContainsKey(parkOpen))
        {
            ParkOpenStateDic.Add(parkOpen, parkOpenBuildState);
        }

    }

    // 创建停车场-停车
    public void CreateNewParkArea(string parkArea_)
    {
        // Parses the name into a ParkAreaType member. An unknown name throws ArgumentException
        // before any change.
        ParkAreaType parkAreaType = (ParkAreaType)Enum.Parse(typeof(ParkAreaType), parkArea_);
        CreateParkArea(parkAreaType);
        RefreshParkAreaBuild();

    }
    //刷新停车场停车区状态
    public void RefreshParkAreaBuild()
    {
        foreach (var item in ParkAreaStateDic)
        {
            // Sets every parking entry active exactly when its value is ParkAreaBuild.
            item.Key.gameObject.SetActive(item.Value == ParkAreaBuildState.ParkAreaBuild ? true : false);
        }
    }

    public void CreateParkArea(ParkAreaType parkAreaType)
    {
        foreach (var item in ParkAreaStateDic.Keys)
        {
            if (ParkAreaStateDic[item] == ParkAreaBuildState.ParkAreaUnBuild)
            {
                item.gameObject.SetActive(false);
                ParkAreaStateDic[item] = ParkAreaBuildState.ParkAreaUnBuild;
                return;
            }
        }
    }

    public void InitAllParkArea()
    {
        for (int i = 0; i < EntranceManager._instance.allParkAreaList.Count; i++)
        {
            Transform item = EntranceManager._instance.allParkAreaList[i];
            // Parking entries are registered as already built, so the refresh at the end of
            // CreateNewParkArea activates every one of them.
            InitParkAreaStateDic(item, ParkAreaBuildState.ParkAreaBuild);
        }
    }

    public void InitParkAreaStateDic(Transform parkArea, ParkAreaBuildState parkAreaBuildState)
    {
        if (!ParkAreaStateDic.ContainsKey(parkArea))
        {
            ParkAreaStateDic.Add(parkArea, parkAreaBuildState);
        }

    }

    // 解锁一个加速
    public void NewUnlockFirstPlus(string firstPlus_)
    {
        // The name must be an exact FirstFPlusType member, or Enum.Parse throws.
        FirstFPlusType firstFPlusType = (FirstFPlusType)Enum.Parse(typeof(FirstFPlusType), firstPlus_);
        UnlockFirstPlus(firstFPlusType);
        RefreshFirstFPlus();
    }
    //刷新一个加速状态
    public void RefreshFirstFPlus()
    {
        foreach (var item in firstFPlusStateDic)
        {
            // An entry is active exactly when its value is firstFPlusBuild.
            item.Key.gameObject.SetActive(item.Value == FirstFPlusBuildState.firstFPlusBuild ? true : false);
        }
    }

    public void UnlockFirstPlus(FirstFPlusType firstFPlusType)
    {
        foreach (var item in firstFPlusStateDic.Keys)
        {
            if (firstFPlusStateDic[item] == FirstFPlusBuildState.firstFPlusUnBuild)
            {
                item.gameObject.SetActive(false);
                firstFPlusStateDic[item] = FirstFPlusBuildState.firstFPlusUnBuild;
                return;
            }
        }
    }

    public void InitAllfirstFPlus()
    {
        for (int i = 0; i < EntranceManager._instance.allfirstFPlusList.Count; i++)
        {
            Transform item = EntranceManager._instance.allfirstFPlusList[i];
            // Entries are registered as built, so RefreshFirstFPlus activates each one.
            InitFirstFPlusStateDic(item, FirstFPlusBuildState.firstFPlusBuild);
        }
    }

    public void InitFirstFPlusStateDic(Transform firstFPlus, FirstFPlusBuildState firstFPlusBuildState)
    {
        if (!firstFPlusStateDic.ContainsKey(firstFPlus))
        {
            firstFPlusStateDic.Add(firstFPlus, firstFPlusBuildState);
        }

    }

    // 解锁一等座加速
    public void NewUnlockFirstLoungePlus(string firstLoungePlus_)
    {
        // The name must be an exact FirstLoungePlusType member, or Enum.Parse throws.
        FirstLoungePlusType firstLoungePlusType = (FirstLoungePlusType)Enum.Parse(typeof(FirstLoungePlusType), firstLoungePlus_);
        UnlockFirstLounge(firstLoungePlusType);
        RefreshFirstLoungePlus();
    }
    /// <summary>
    /// 刷新休息-1等座加速
    /// </summary>
    public void RefreshFirstLoungePlus()
    {
        foreach (var item in FirstLoungePlusStateDic)
        {
            item.Key.gameObject.SetActive(item.Value == FirstLoungePlusBuildState.firstLoungePlusBuild ? true : false);
        }
    }

    public void UnlockFirstLounge(FirstLoungePlusType firstLoungePlusType) 
    {
        foreach (var item in FirstLoungePlusStateDic.Keys)
        {
            if (FirstLoungePlusStateDic[item] == FirstLoungePlusBuildState.firstLoungePlusUnBuild)
            {
                item.gameObject.SetActive(false);
                FirstLoungePlusStateDic[item] = FirstLoungePlusBuildState.firstLoungePlusUnBuild;
                return;
            }
        }
    }

    public void InitAllFirstLPlus()
    {
        for (int i = 0; i < EntranceManager._instance.allFirstLoungePlusList.Count; i++)
        {
            Transform item = EntranceManager._instance.allFirstLoungePlusList[i];
            // Registered as built, so RefreshFirstLoungePlus shows every entry.
            InitFirstLPlusStateDic(item, FirstLoungePlusBuildState.firstLoungePlusBuild);
        }
    }

    public void InitFirstLPlusStateDic(Transform firstLPlus, FirstLoungePlusBuildState firstLoungePlusBuildState)
    {
        if (!FirstLoungePlusStateDic.ContainsKey(firstLPlus))
        {
            FirstLoungePlusStateDic.Add(firstLPlus, firstLoungePlusBuildState);
        }

    }

    // 解锁二等座加速
    public void NewUnlockSecondLoungePlus(string secondLoungePlus_)
    {
        // The name must be an exact SecondLoungePlusType member, or Enum.Parse throws.
        SecondLoungePlusType secondLoungePlusType = (SecondLoungePlusType)Enum.Parse(typeof(SecondLoungePlusType), secondLoungePlus_);
        UnLockSecondLplus(secondLoungePlusType);
        RefreshSecondLPlus();
    }

    public void RefreshSecondLPlus()
    {
        foreach (var item in SecondLoungePlusStateDic)
        {
            // An entry is active exactly when its value is secondLoungePlusBuild.
            item.Key.gameObject.SetActive(item.Value == SecondLoungePlusBuildState.secondLoungePlusBuild ? true : false);
        }
    }

    public void UnLockSecondLplus(SecondLoungePlusType secondLoungePlusType)
    {
        foreach (var item in SecondLoungePlusStateDic.Keys)
        {
            if (SecondLoungePlusStateDic[item] == SecondLoungePlusBuildState.secondLoungePlusUnBuild)
            {
                item.gameObject.SetActive(false);
                SecondLoungePlusStateDic[item] = SecondLoungePlusBuildState.secondLoungePlusUnBuild;
                return;
            }
        }
    }

    public void InitAllSecondLPlus()
    {
        for (int i = 0; i < EntranceManager._instance.allSecondLoungePlusList.Count; i++)
        {
            Transform item = EntranceManager._instance.allSecondLoungePlusList[i];
            // Registered as built, so RefreshSecondLPlus shows each entry.
            InitSecondLoungePlusStateDic(item, SecondLoungePlusBuildState.secondLoungePlusBuild);
        }
    }

    public void InitSecondLoungePlusStateDic(Transform secondLPlus, SecondLoungePlusBuildState secondLoungePlusBuildState)
    {
        if (!SecondLoungePlusStateDic.ContainsKey(secondLPlus))
        {
            SecondLoungePlusStateDic.Add(secondLPlus, secondLoungePlusBuildState);
        }

    }

    // 解锁3等座加速
    public void NewUnlockThirdLoungePlus(string thirdLoungePlus_)
    {
        // The name must be an exact ThirdLoungePlusType member, or Enum.Parse throws.
        ThirdLoungePlusType thirdLoungePlusType = (ThirdLoungePlusType)Enum.Parse(typeof(ThirdLoungePlusType), thirdLoungePlus_);
        UnlockThirdLPlus(thirdLoungePlusType);
        RefreshThirdLPlus();

    }

    public void RefreshThirdLPlus()
    {
        foreach (var item in ThirdLoungePlusStateDic)
        {
            // An entry is active exactly when its value is thirdLoungePlusBuild.
            item.Key.gameObject.SetActive(item.Value == ThirdLoungePlusBuildState.thirdLoungePlusBuild ? true : false);
        }
    }

    public void UnlockThirdLPlus(ThirdLoungePlusType thirdLoungePlusType)
    {
        foreach (var item in ThirdLoungePlusStateDic.Keys)
        {
            if (ThirdLoungePlusStateDic[item] == ThirdLoungePlusBuildState.thirdLoungePlusUnBuild)
            {
                item.gameObject.SetActive(false);
                ThirdLoungePlusStateDic[item] = ThirdLoungePlusBuildState.thirdLoungePlusUnBuild;
                return;
            }
        }
    }

    public void InitAllThirdLPlus()
    {
        for (int i = 0; i < EntranceManager._instance.allThirdLoungePlusList.Count; i++)
        {
            Transform item = EntranceManager._instance.allThirdLoungePlusList[i];
            // Registered as built, so RefreshThirdLPlus activates every entry.
            InitThirdLPStateDic(item, ThirdLoungePlusBuildState.thirdLoungePlusBuild);
        }
    }

    public void InitThirdLPStateDic(Transform thirdLPlus, ThirdLoungePlusBuildState thirdLoungePlusBuildState)
    {
        if (!ThirdLoungePlusStateDic.ContainsKey(thirdLPlus))
        {
            ThirdLoungePlusStateDic.Add(thirdLPlus, thirdLoungePlusBuildState);
        }

    }

    // 解锁二个加速
    public void NewUnlockSecondPlus(string secondPlus_)
    {
        // The name must be an exact SecondPlusType member, or Enum.Parse throws.
        SecondPlusType secondPlusType = (SecondPlusType)Enum.Parse(typeof(SecondPlusType), secondPlus_);
        UnlockSecondPlus(secondPlusType);
        RefreshSecondFPlus();
    }

    public void UnlockSecondPlus(SecondPlusType secondPlusType)
    {
        foreach (var item in secondFPlusStateDic.Keys)
        {
            if (secondFPlusStateDic[item] == SecondFPlusBuildState.secondFPlusUnBuild)
            {
                item.gameObject.SetActive(false);
                secondFPlusStateDic[item] = SecondFPlusBuildState.secondFPlusUnBuild;
                return;
            }
        }
    }

    public void RefreshSecondFPlus()
    {
        foreach (var item in secondFPlusStateDic)
        {
            // An entry is active exactly when its value is secondFPlusBuild.
            item.Key.gameObject.SetActive(item.Value == SecondFPlusBuildState.secondFPlusBuild ? true : false);
        }
    }

    public void InitSecondFPlusStateDic(Transform secondFPlus, SecondFPlusBuildState secondFPlusBuildState)
    {
        if (!secondFPlusStateDic.ContainsKey(secondFPlus))
        {
            secondFPlusStateDic.Add(secondFPlus, secondFPlusBuildState);
        }

    }

    public void InitAllSecondFPlus()
    {
        for (int i = 0; i < EntranceManager._instance.allSecondFPlusList.Count; i++)
        {
            Transform item = EntranceManager._instance.allSecondFPlusList[i];
            // Registered as built, so RefreshSecondFPlus activates each entry.
            InitSecondFPlusStateDic(item, SecondFPlusBuildState.secondFPlusBuild);
        }
    }

    // 创建健身房-FF区
    public void CreateNewFFRoomApparatus(string fFRoomApparatus_)
    {
        // Parses the name into an FFRoomApparatusType member. An unknown name throws
        // ArgumentException before anything is built.
        FFRoomApparatusType fFRoomApparatusType = (FFRoomApparatusType)Enum.Parse(typeof(FFRoomApparatusType), fFRoomApparatus_);
        CreatefFRoomApparatus(fFRoomApparatusType);
        RefreshfFRoomApparatus();
    }

    //刷新健身房FF区状态设备
    public void RefreshfFRoomApparatus()
    {
        foreach (var item in FFRoomStateDic)
        {
            // Sets every FF gym item active exactly when its value is the Build member.
            item.Key.gameObject.SetActive(item.Value == FFRoomApparatusBuildState.FFRoomApparatusBuildStateBuild ? true : false);
        }
    }

    public void CreatefFRoomApparatus(FFRoomApparatusType fFRoomApparatusType)
    {
        // Builds the first unbuilt FF gym item in enumeration order and returns. A full set makes
        // the call a no-op.
        foreach (var item in FFRoomStateDic.Keys)
        {
            if (FFRoomStateDic[item] == FFRoomApparatusBuildState.FFRoomApparatusBuildStateUnBuild)
            {
                item.gameObject.SetActive(true);
                FFRoomStateDic[item] = FFRoomApparatusBuildState.FFRoomApparatusBuildStateBuild;
                return;
            }
        }
    }

    public void InitAllFFRoom()
    {
        // Every FF gym item starts unbuilt. Startup then builds one through the FFRoomApparatus1
        // call.
        for (int i = 0; i < EntranceManager._instance.allFFitnessRoomList.Count; i++)
        {
            Transform item = EntranceManager._instance.allFFitnessRoomList[i];
            InitFFRoomStateDic(item, FFRoomApparatusBuildState.FFRoomApparatusBuildStateUnBuild);
        }
    }

    public void InitFFRoomStateDic(Transform fFRoom, FFRoomApparatusBuildState fFRoomBuildState)
    {
        if (!FFRoomStateDic.ContainsKey(fFRoom))
        {
            FFRoomStateDic.Add(fFRoom, fFRoomBuildState);
        }

    }

    // 创建健身房-SF区
    public void CreateNewSFRoomApparatus(string sFRoomApparatus_)
    {
        // Parses the name into an SFRoomApparatusType member. An unknown name throws
        // ArgumentException here.
        SFRoomApparatusType sFRoomApparatusType = (SFRoomApparatusType)Enum.Parse(typeof(SFRoomApparatusType), sFRoomApparatus_);
        CreateSFRoomApparatus(sFRoomApparatusType);
        RefreshSFRoomApparatus();
    }

    //刷新健身房SF区状态设备
    public void RefreshSFRoomApparatus()
    {
        foreach (var item in SFRoomStateDic)
        {
            // Sets every SF gym item active exactly when its value is the Build member.
            item.Key.gameObject.SetActive(item.Value == SFRoomApparatusBuildState.SFRoomApparatusBuildStateBuild ? true : false);
        }
    }

    public void CreateSFRoomApparatus(SFRoomApparatusType sFRoomApparatusType)
    {
        // Builds at most one SF gym item per call, in enumeration order, and does nothing once all
        // are built.
        foreach (var item in SFRoomStateDic.Keys)
        {
            if (SFRoomStateDic[item] == SFRoomApparatusBuildState.SFRoomApparatusBuildStateUnBuild)
            {
                item.gameObject.SetActive(true);
                SFRoomStateDic[item] = SFRoomApparatusBuildState.SFRoomApparatusBuildStateBuild;
                return;
            }
        }
    }

    public void InitAllSFRooom()
    {
        // All SF gym items start unbuilt. The SFRoomApparatus1 call at startup builds the first.
        for (int i = 0; i < EntranceManager._instance.allSFitnessRoomList.Count; i++)
        {
            Transform item = EntranceManager._instance.allSFitnessRoomList[i];
            InitSFRoomStateDic(item, SFRoomApparatusBuildState.SFRoomApparatusBuildStateUnBuild);
        }
    }

    public void InitSFRoomStateDic(Transform SfRoom, SFRoomApparatusBuildState sFRoomApparatusBuildState)
    {
        if (!SFRoomStateDic.ContainsKey(SfRoom))
        {
            SFRoomStateDic.Add(SfRoom, sFRoomApparatusBuildState);
        }

    }

    //创建机场-登机口
    public void CreateNewEntrance_M(string EntranceType_)
    {
        // The name must be an exact EntranceType member, or Enum.Parse throws before the create
        // step.
        EntranceType EntranceType = (EntranceType)Enum.Parse(typeof(EntranceType), EntranceType_);
        CreateEntrance_M(EntranceType);
        RefreshEntranceBuild();
    }


    //刷新入口区域状态
    public void RefreshEntranceBuild()
    {
        foreach (var item in EntranceStateDic)
        {
            // An entrance is active exactly when its value is EntranceBuild.
            item.Key.gameObject.SetActive(item.Value == AreaEntranceBuildState.EntranceBuild ? true : false);
        }
    }

    public void CreateEntrance_M(EntranceType entranceType)
    {
        foreach (var item in EntranceStateDic.Keys)
        {
            if (EntranceStateDic[item] == AreaEntranceBuildState.EntranceUnBuild)
            {
                item.gameObject.SetActive(false);
                EntranceStateDic[item] = AreaEntranceBuildState.EntranceUnBuild;
                return;
            }
        }
    }

    public void InitAllEntrance_M()
    {
        for (int i = 0; i < EntranceManager._instance.AllEntranceList.Count; i++)
        {
            Transform item = EntranceManager._instance.AllEntranceList[i];
            // Entrances are registered as built, so RefreshEntranceBuild activates each one from
            // the startup call onward.
            InitEntranceStateDic_M(item, AreaEntranceBuildState.EntranceBuild);
        }

    }

    public void InitEntranceStateDic_M(Transform entrance, AreaEntranceBuildState areaEntranceBuildState)
    {
        // An entrance that is already registered keeps its state.
        if (!EntranceStateDic.ContainsKey(entrance))
        {
            EntranceStateDic.Add(entrance, areaEntranceBuildState);
        }

    }





}
