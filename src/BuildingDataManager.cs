/*
 * Tracks which scene objects are shown: building groups and walk points for each level, plus
 * machines, park trees, parking spots, entrance props and lounge objects, each held in a
 * dictionary from Transform to a two-value build state. BuildingDataManagerInit must run before
 * anything else. It registers string handlers on EZMessageT, fills the level dictionaries from the
 * scene and IndiaEntranceManager, and seeds every state dictionary. It then replays levels 1 to 9
 * and a fixed set of unlocks. Each handler parses its string with Enum.Parse, changes the first
 * eligible dictionary entry, then re-applies every stored state to SetActive. A machine search
 * answers with two further messages: a trigger point and the chosen machine.
 */
using UnityEngine;
using MelroNia;
using System.Collections.Generic;
using DG.Tweening;
using System;

/// <summary>
/// The public dictionaries at the end of the class decide visibility. Each handler writes a state
/// and then a refresh pass sets every object of that category active exactly when its state says
/// so. A GameObject toggled directly, without changing its dictionary entry, is reset by the next
/// refresh of its category.
/// </summary>
public class BuildingDataManager : EZSingletonMono<BuildingDataManager>, IIndiaConversionVariable
{
    
    /// <summary>
    /// Parent whose children, in sibling order, become levels 1, 2, 3 and so on in
    /// LevelBuildingDic.
    /// </summary>
    private Transform indiaLevelRoot;
    private Transform indiaLevelPointRoot;
    //Machine 使用
    public const string occupyState = "已占用";
    /// <summary>
    /// Compared as text with IndiaMachineBase.MachineIsOccupiedState by string equality. A machine
    /// counts as free only when its occupancy string is exactly this value.
    /// </summary>
    public const string unOccupyState = "未占用";
    /// <summary>
    /// Scratch reference overwritten on every step of CheckMachineState's loop. After a search that
    /// found a match, it holds the appointed machine; otherwise it holds the last machine examined.
    /// </summary>
    private GameObject machine_;

    //----------------------------For save info---------------------------//
    public void BuildingDataManagerInit()
    {
   
        // Each message name is the enum member's name as produced by Transformation. A sender must
        // use the same member name for the handler to fire. This handler's payload is a machine
        // tag.
        EZMessageT.Instance.RegisterEvent_M<string,EZMessageT.MessageDelegate>(this.Transformation(IndiaTypeOfMessage.IndiaFindTriggerPoint),SearchIndiaUsefulMachine, DelegeteType.SINGULAR);

        //中途开放的公园和里面的树
        EZMessageT.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(this.Transformation(IndiaTypeOfMessage.ParkAreaCloseTree), CloseParkAreaTree, DelegeteType.SINGULAR);

        // Calls ToString directly instead of Transformation, which gives the same member name, so
        // the key is identical. The payload is a level number as text.
        EZMessageT.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(IndiaTypeOfMessage.IndiaswitchLevel.ToString(), LevelManager, DelegeteType.SINGULAR);
        
        // The payload must be a TypeOfIndiaMachine member name, because CreateNewMachineType
        // passes it to Enum.Parse, which throws ArgumentException for anything else.
        EZMessageT.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(this.Transformation(IndiaTypeOfMessage.CreateNewMachine),CreateNewMachineType, DelegeteType.SINGULAR);
        EZMessageT.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(this.Transformation(IndiaTypeOfMessage.ParkAreaOpenParking), OpenParkAreaParking, DelegeteType.SINGULAR);
        // Handlers differ in direction. Parking, machines and the four lounges show one more
        // object per message. Trees, entrance props and the four plus lounges hide one per
        // message. The direction follows from each category's starting state in its Init method.
        EZMessageT.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(this.Transformation(IndiaTypeOfMessage.EntrancePropUnlock), UnlockEntranceProp, DelegeteType.SINGULAR);
        EZMessageT.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(this.Transformation(IndiaTypeOfMessage.UnlockIndiaLoungeFirst), UnlockIndiaLoungeFirst, DelegeteType.SINGULAR);
        EZMessageT.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(this.Transformation(IndiaTypeOfMessage.UnlockIndiaLoungeSecond), UnlockIndiaLoungeSecond, DelegeteType.SINGULAR);
        EZMessageT.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(this.Transformation(IndiaTypeOfMessage.UnlockIndiaLoungeThird), UnlockIndiaLoungeThird, DelegeteType.SINGULAR);
        EZMessageT.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(this.Transformation(IndiaTypeOfMessage.UnlockIndiaLoungeFourth), UnlockIndiaLoungeFourth, DelegeteType.SINGULAR);
        EZMessageT.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(this.Transformation(IndiaTypeOfMessage.UnlockIndiaFirstLoungePlus),UnlockPlusFirstLounge, DelegeteType.SINGULAR);
        EZMessageT.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(this.Transformation(IndiaTypeOfMessage.UnlockIndiaSecondLoungePlus), UnlockPlusSecondLounge, DelegeteType.SINGULAR);
        EZMessageT.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(this.Transformation(IndiaTypeOfMessage.UnlockIndiaThirdLoungePlus),UnlockIndiaThirdLoungePlus, DelegeteType.SINGULAR);
        EZMessageT.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(this.Transformation(IndiaTypeOfMessage.UnlockIndiaFourthLoungePlus),UnlockIndiaFourthLoungePlus, DelegeteType.SINGULAR);

        

        // FindGameObjectWithTag returns null when no object has the tag, and reading transform on
        // that null throws. Both "All_L" and "AllMovePoint" must therefore exist in the scene
        // before init.
        indiaLevelRoot = GameObject.FindGameObjectWithTag("All_L").transform;
        indiaLevelPointRoot = GameObject.FindGameObjectWithTag("AllMovePoint").transform;
        

        // Level numbers start at 1 to match LevelManager's input; with five children the keys are
        // 1 to 5. ContainsKey lets a repeated pass skip existing numbers, keeping the transform
        // first stored for each.
        for (int i = 0; i < indiaLevelRoot.childCount; i++)
        {
            if (!LevelBuildingDic.ContainsKey(i + 1))
            {
                LevelBuildingDic.Add(i + 1, indiaLevelRoot.GetChild(i));
            }
        }

        // Keys 1 to 9 are fixed here, so LevelPointDic.Count is 9 after init. Unlike the loop
        // above, these Add calls have no ContainsKey check, so a second init on the same instance
        // throws ArgumentException on the duplicate key.
        LevelPointDic.Add(1, IndiaEntranceManager.Instance_.Level1Points);
        LevelPointDic.Add(2, IndiaEntranceManager.Instance_.Level2Points);
        LevelPointDic.Add(3, IndiaEntranceManager.Instance_.Level3Points);
        LevelPointDic.Add(4, IndiaEntranceManager.Instance_.Level4Points);
        LevelPointDic.Add(5, IndiaEntranceManager.Instance_.Level5Points);
        LevelPointDic.Add(6, IndiaEntranceManager.Instance_.Level6Points);
        LevelPointDic.Add(7, IndiaEntranceManager.Instance_.Level7Points);
        LevelPointDic.Add(8, IndiaEntranceManager.Instance_.Level8Points);
        LevelPointDic.Add(9, IndiaEntranceManager.Instance_.Level9Points);
        ///其他数据的入口
       
        
        

        //建筑物数据初始化
        //Machine
        InitAllMachineBuildState();
        //公园地区树
        InitAllParkTree();
        //公园地区停车数量
        InitAllParkParking();
        //入口
        InitAllEntranceProp();
        // 贵宾一
        InitAllIndiaLoungeFirst();
        //贵宾二
        InitAllIndiaLoungeSecond();
        //贵宾三
        InitAllIndiaLoungeThird();
        //贵宾四
        InitAllIndiaLoungeFourth();
        //贵宾plus1
        InitAllIndiaFirstLoungePlus();
        //贵宾plus2
        InitAllIndiaSecondPlus();
        //贵宾plus3
        InitAllIndiaThirdPlus();
        //贵宾plus4
        InitAllIndiaFourthPlus();
      
        // The seeding calls above must come first, because LevelManager reads LevelPointDic and
        // MachineStateDic. Replaying 1 through 9 in order leaves CurrentLevel at 9 with every
        // level's buildings and points active. It also requests one machine each of Machine1 to
        // Machine9. All_L needs at least nine children, or the lookup of a missing level number
        // throws KeyNotFoundException.
        LevelManager(1.ToString());
        LevelManager(2.ToString());
        LevelManager(3.ToString());
        LevelManager(4.ToString());
        LevelManager(5.ToString());
        LevelManager(6.ToString());
        LevelManager(7.ToString());
        LevelManager(8.ToString());
        LevelManager(9.ToString());

        //机器
        CreateNewMachineType(TypeOfIndiaMachine.Machine1.ToString());
        // With the call just above and the one from LevelManager, each type is requested four
        // times. Each request builds only while an unBuild machine of that type remains, so a type
        // with two machines in the scene ends with two built. Every Machine1 request also reaches
        // the AddCountPart check in CreateNewMachineType.
        CreateNewMachineType(TypeOfIndiaMachine.Machine1.ToString());
        CreateNewMachineType(TypeOfIndiaMachine.Machine1.ToString());
        CreateNewMachineType(TypeOfIndiaMachine.Machine2.ToString());
        CreateNewMachineType(TypeOfIndiaMachine.Machine2.ToString());
        CreateNewMachineType(TypeOfIndiaMachine.Machine2.ToString());
        CreateNewMachineType(TypeOfIndiaMachine.Machine3.ToString());
        CreateNewMachineType(TypeOfIndiaMachine.Machine3.ToString());
        CreateNewMachineType(TypeOfIndiaMachine.Machine3.ToString());
        CreateNewMachineType(TypeOfIndiaMachine.Machine4.ToString());
        CreateNewMachineType(TypeOfIndiaMachine.Machine4.ToString());
        CreateNewMachineType(TypeOfIndiaMachine.Machine4.ToString());
        CreateNewMachineType(TypeOfIndiaMachine.Machine5.ToString());
        CreateNewMachineType(TypeOfIndiaMachine.Machine5.ToString());
        CreateNewMachineType(TypeOfIndiaMachine.Machine5.ToString());
        CreateNewMachineType(TypeOfIndiaMachine.Machine6.ToString());
        CreateNewMachineType(TypeOfIndiaMachine.Machine6.ToString());
        CreateNewMachineType(TypeOfIndiaMachine.Machine6.ToString());
        CreateNewMachineType(TypeOfIndiaMachine.Machine7.ToString());
        CreateNewMachineType(TypeOfIndiaMachine.Machine7.ToString());
        CreateNewMachineType(TypeOfIndiaMachine.Machine7.ToString());
        CreateNewMachineType(TypeOfIndiaMachine.Machine8.ToString());
        CreateNewMachineType(TypeOfIndiaMachine.Machine8.ToString());
        CreateNewMachineType(TypeOfIndiaMachine.Machine8.ToString());
        CreateNewMachineType(TypeOfIndiaMachine.Machine9.ToString());
        CreateNewMachineType(TypeOfIndiaMachine.Machine9.ToString());
        // After this last machine request, each unlock call below changes one object per category.
        // The changes are: one tree, one entrance prop and one object of each plus lounge hidden;
        // one parking spot and one object of each of the four lounges shown. Each call takes the
        // first eligible entry in dictionary order.
        CreateNewMachineType(TypeOfIndiaMachine.Machine9.ToString());
        //需要移走的公园树
        CloseParkAreaTree(ParkAreaCloseTreeType.ParkCloseTree.ToString());
        //需要开门的公园门
        OpenParkAreaParking(ParkAreaOpenParkingType.ParkOpenPArking.ToString());
        //需要解锁的入口道具
        UnlockEntranceProp(EntrancePropUnlockType.EntranceProp.ToString());
        // 解锁贵宾一
        UnlockIndiaLoungeFirst(IndiaLoungeFirstType.ILFBox.ToString());
        //解锁贵宾二
        UnlockIndiaLoungeSecond(IndiaLoungeSecondType.ILSBox.ToString());
        //解锁贵宾三
        UnlockIndiaLoungeThird(IndiaLoungeThirdType.ILTBox.ToString());
        //解锁贵宾四
        UnlockIndiaLoungeFourth(IndiaLoungeFourthType.ILFBox.ToString());
        //解锁贵宾plus1
        UnlockPlusFirstLounge(IndiaFirstLoungePlusType.IndiaFirstLoungePlus.ToString());
        //解锁贵宾plus2
        UnlockPlusSecondLounge(IndiaSecondLoungePlusType.IndiaSecondLoungePlus.ToString());
        //解锁贵宾plus3
        UnlockIndiaThirdLoungePlus(IndiaThirdLoungePlusType.IndiaThirdLoungePlus.ToString());
        //解锁贵宾plus4
        UnlockIndiaFourthLoungePlus(IndiaFourthLoungePlusType.IndiaFourthLoungePlus.ToString());
    }

    /// <summary>
    /// In this class only LevelManager writes it, and it does so before showing buildings. It
    /// therefore holds the last parsed level even when the building lookup for that level then
    /// throws.
    /// </summary>
    private int currentLevel;

public int CurrentLevel
{
    get { return currentLevel; }

    set { currentLevel = value; }
}
    /// <summary>
    /// level这里接收的参数为1,表示是第1关，要解锁第1关的物品
    /// 以及显示第1关的建筑和路径点
    /// </summary>
    /// <param name="level"></param>
    public void LevelManager(string level)
    {
        
        int levelint;
        // Text that is not an integer is only logged and changes nothing. An integer that is not a
        // key in both level dictionaries still sets CurrentLevel, then throws
        // KeyNotFoundException. For example, 0 hides every building and then fails reading key 0,
        // so callers must keep to 1–9.
        if(int.TryParse(level,out levelint))
        {
                CurrentLevel = levelint;
                // Buildings first, then walk points. Each shows everything up to this level and
                // hides everything above it, so levels can be set in any order, not only upward.
                ShowLevelBuilding(levelint);
                ShowLevelPoint(levelint);
               

                // Each level adds one machine of its own type on top of those already built.
                // Repeating a level builds another if one is still unbuilt. The switch has no
                // default branch, so numbers outside 1–9 build nothing, though they throw earlier
                // anyway.
                switch (levelint)
                {
                    case 1:
                        CreateNewMachineType(TypeOfIndiaMachine.Machine1.ToString());
                        break;
                    case 2:
                        CreateNewMachineType(TypeOfIndiaMachine.Machine2.ToString());
                        break;
                    case 3:
                        CreateNewMachineType(TypeOfIndiaMachine.Machine3.ToString());
                        break;
                    case 4:
                        CreateNewMachineType(TypeOfIndiaMachine.Machine4.ToString());
                        break;
                    case 5:
                        CreateNewMachineType(TypeOfIndiaMachine.Machine5.ToString());
                        break;
                    case 6:
                        CreateNewMachineType(TypeOfIndiaMachine.Machine6.ToString());
                        break;
                    case 7:
                        CreateNewMachineType(TypeOfIndiaMachine.Machine7.ToString());
                        break;
                    case 8:
                        CreateNewMachineType(TypeOfIndiaMachine.Machine8.ToString());
                        break;
                    case 9:
                        CreateNewMachineType(TypeOfIndiaMachine.Machine9.ToString());
                        break;
              
                }
           
        }
        else
        {
            Debug.Log("------------>>>level is not int");
        }

    }

    /// <summary>
    /// Precondition: level is a key of LevelBuildingDic, and every level up to it has at least two
    /// children, since child index 1 is toggled and GetChild throws past the last child. Example,
    /// level 3 of 5: levels 1–3 become active, child 1 of levels 1 and 2 is hidden, levels 4 and 5
    /// are hidden, and child 1 of level 3 is shown.
    /// </summary>
    public void ShowLevelBuilding(int level)
    {
        for (int i = 1; i <= level; i++)
        {
            LevelBuildingDic[i].gameObject.SetActive(true);
            if (i > 1)
            {
                // Only child index 1 of each earlier level is switched off. That level's other
                // children keep whatever active state they already had.
                LevelBuildingDic[i - 1].GetChild(1).gameObject.SetActive(false);
            }
        }

        // Using Count as the bound reaches the highest key only because the keys run 1 to
        // childCount without gaps.
        for (int i = level + 1; i <= LevelBuildingDic.Count; i++)
        {
            LevelBuildingDic[i].gameObject.SetActive(false);
        }

        // This runs after both loops, so the current level's child 1 ends up shown even though the
        // first loop hid it while treating it as an earlier level in a previous call.
        LevelBuildingDic[level].GetChild(1).gameObject.SetActive(true);

    }

    /// <summary>
    /// Same split as ShowLevelBuilding: points of levels 1 to level become active, and those of
    /// higher levels inactive. Level must be 1–9, the keys seeded in init. A null list stored for a
    /// level makes its foreach throw NullReferenceException.
    /// </summary>
    public void ShowLevelPoint(int level)
    {
        //搞到特定行走区域
        for (int i = 1; i <= level; i++)
        {
            foreach (var trans in LevelPointDic[i])
            {
                    trans.gameObject.SetActive(true);
            }
        }
        // LevelPointDic.Count is 9, so this covers exactly the levels above the current one. Level
        // 9 hides nothing.
        for (int i = level + 1; i <= LevelPointDic.Count; i++)
        {
            foreach (var trans in LevelPointDic[i])
            {
                trans.gameObject.SetActive(false);
            }
        }
        
    }
    #region Machine初始化设置以及机器的创建
    /// <summary>
    /// Shared entry for the CreateNewMachine message, LevelManager and init. It parses the name,
    /// builds at most one machine, then refreshes every machine's visibility. Enum.Parse throws
    /// ArgumentException for a string that is neither a member name nor a number.
    /// </summary>
    public void CreateNewMachineType(string machineType_)
    {
        TypeOfIndiaMachine machineType=(TypeOfIndiaMachine)Enum.Parse(typeof(TypeOfIndiaMachine),machineType_);
        // Keys.Count counts registered machines, built or not, and does not change after
        // InitAllMachineBuildState. With 36 or fewer registered, every Machine1 request calls
        // AddCountPart, including one that finds no unbuilt Machine1 left. With 37 or more, no
        // request does.
        if(MachineStateDic.Keys.Count<=36 && machineType==TypeOfIndiaMachine.Machine1)
        {
            CarPartManager.Instance.AddCountPart();
        }
        // CreateMachine must run before the refresh, so that the new Build state is among those
        // the refresh applies.
        CreateMachine(machineType);
        RefreshMachineBuild();
    }
    /// <summary>
    /// Build shows a machine and unBuild hides it. This also hides unbuilt machines that start
    /// active in the scene.
    /// </summary>
    public void RefreshMachineBuild()
    {
        foreach (var machineStateKey in MachineStateDic.Keys)
        {
            machineStateKey.gameObject.SetActive(MachineStateDic[machineStateKey]==AreaMachineBuildState.Build);
        }
    }
    /// <summary>
    /// 根据传入的机器类型创建
    /// 
    /// </summary>
    /// <param name="typeOfIndiaMachine"></param>
   
    public void CreateMachine(TypeOfIndiaMachine typeOfIndiaMachine)
    {

        // Scans in the dictionary's enumeration order and builds the first machine that is still
        // unBuild and whose MachineRelation type equals the request. With none left, the call
        // changes nothing. The unBuild test runs first, so the MachineRelation component is read
        // only on unbuilt machines, and each of them needs one.
        foreach (var machineStateKey in MachineStateDic.Keys)
        {
            if(MachineStateDic[machineStateKey]==AreaMachineBuildState.unBuild && typeOfIndiaMachine==machineStateKey.GetComponent<MachineRelation>().GetIndiaMachineType() )
            {
                machineStateKey.gameObject.SetActive(true);
                MachineStateDic[machineStateKey]=AreaMachineBuildState.Build;
                // Returning right after the write keeps this to one machine per call. It also
                // leaves the foreach before the Keys enumerator advances, because assigning
                // through the indexer during enumeration can make the next step throw
                // InvalidOperationException.
                return;
            }
        }

    }
    /// <summary>
    /// 初始化需要创建的机器是的机器状态
    /// </summary>
    public void InitAllMachineBuildState()
    {

        // Every machine listed by IndiaEntranceManager starts unBuild. The components are attached
        // below while all machines are still unbuilt, before any LevelManager or
        // CreateNewMachineType call can show one.
        int allMachineNumber = IndiaEntranceManager.Instance_.allIndiaMachine.Count;
       
        for (int i = 0; i < allMachineNumber; i++)
        {

            Transform machine = IndiaEntranceManager.Instance_.allIndiaMachine[i];
            InitMachineDic(machine, AreaMachineBuildState.unBuild);
        }
        // Shared across all cases. Each case overwrites it with a newly added component before
        // using it, so no value carries from one machine to the next.
        IndiaMachineBase indiaMachineBase=null;
        //根据机器的tag去创建具体的机器
        foreach (var machine in MachineStateDic.Keys)
        {
            // Tags "machine1" to "machine9" choose the component pair and the TypeOfIndiaMachine
            // value. A machine with any other tag gets no components and no type here. The loop
            // walks every key, not just new ones, so running the method twice adds a second set of
            // components to each machine.
            switch (machine.tag)
            {
                case "machine1":
                     // The base component is initialised before it is handed to the type-specific
                     // component and before that component's own init runs.
                     indiaMachineBase = machine.gameObject.AddComponent<IndiaMachineBase>();
                    indiaMachineBase.InitIndiaMachine("india_MachineFinal_1");
                   IndiaMachine1_ iM1 = machine.gameObject.AddComponent<IndiaMachine1_>();
                    iM1.indiaMachineBase = indiaMachineBase;
                    iM1.Machine1_Init();
                    // This is the value CreateMachine compares with a request. A tag case and the
                    // type it sets must agree, or requests for that type never find this machine.
                    machine.GetComponent<MachineRelation>().SetIndiaMachineType(TypeOfIndiaMachine.Machine1);
                    break;
                case "machine2":
                     indiaMachineBase = machine.gameObject.AddComponent<IndiaMachineBase>();
                     indiaMachineBase.InitIndiaMachine("India_MachineFinal2");
                     IndiaMachine2_ iM2 =  machine.gameObject.AddComponent<IndiaMachine2_>();
                    iM2.indiaMachineBase = indiaMachineBase;
                    iM2.Machine2_Init();
                    machine.GetComponent<MachineRelation>().SetIndiaMachineType(TypeOfIndiaMachine.Machine2);
                    break;
                case "machine3":
                     indiaMachineBase = machine.gameObject.AddComponent<IndiaMachineBase>();
                    indiaMachineBase.InitIndiaMachine("india_Machine3_Final_Change");
                    IndiaMachine3_ iM3 = machine.gameObject.AddComponent<IndiaMachine3_>();
                    iM3.indiaMachineBase = indiaMachineBase;
                    iM3.Machine3_Init();
                    machine.GetComponent<MachineRelation>().SetIndiaMachineType(TypeOfIndiaMachine.Machine3);
                    break;
                case "machine4":
                     indiaMachineBase = machine.gameObject.AddComponent<IndiaMachineBase>();
                    indiaMachineBase.InitIndiaMachine("india_Machine4_Final_Change");
                    IndiaMachine4_ iM4 = machine.gameObject.AddComponent<IndiaMachine4_>();
                    iM4.indiaMachineBase = indiaMachineBase;
                    iM4.Machine4_Init();
                    machine.GetComponent<MachineRelation>().SetIndiaMachineType(TypeOfIndiaMachine.Machine4);
                    break;
                case "machine5":
                    indiaMachineBase = machine.gameObject.AddComponent<IndiaMachineBase>();
                    indiaMachineBase.InitIndiaMachine("india_Machine5_Change_Final");
                    IndiaMachine5_ iM5 = machine.gameObject.AddComponent<IndiaMachine5_>();
                    iM5.indiaMachineBase = indiaMachineBase;
                    iM5.Machine5_Init();
                    machine.GetComponent<MachineRelation>().SetIndiaMachineType(TypeOfIndiaMachine.Machine5);
                    break;
                case "machine6":
                    indiaMachineBase = machine.gameObject.AddComponent<IndiaMachineBase>();
                    indiaMachineBase.InitIndiaMachine("india_Machine6_Final");
                    IndiaMachine6_ iM6 = machine.gameObject.AddComponent<IndiaMachine6_>();
                    iM6.indiaMachineBase = indiaMachineBase;
                    iM6.Machine6_Init();
                    machine.GetComponent<MachineRelation>().SetIndiaMachineType(TypeOfIndiaMachine.Machine6);
                    break;
                case "machine7":
                    indiaMachineBase = machine.gameObject.AddComponent<IndiaMachineBase>();
                    indiaMachineBase.InitIndiaMachine("india_Machine7_Final");
                    IndiaMachine7_ iM7 = machine.gameObject.AddComponent<IndiaMachine7_>();
                    iM7.indiaMachineBase = indiaMachineBase;
                    iM7.Machine7_Init();
                    machine.GetComponent<MachineRelation>().SetIndiaMachineType(TypeOfIndiaMachine.Machine7);
                    break;
                case "machine8":
                    indiaMachineBase = machine.gameObject.AddComponent<IndiaMachineBase>();
                    indiaMachineBase.InitIndiaMachine("india_Machine8_Final");
                    IndiaMachine8_ iM8 = machine.gameObject.AddComponent<IndiaMachine8_>();
                    iM8.indiaMachineBase = indiaMachineBase;
                    iM8.Machine8_Init();
                    machine.GetComponent<MachineRelation>().SetIndiaMachineType(TypeOfIndiaMachine.Machine8);
                    break;
                case "machine9":
                    indiaMachineBase = machine.gameObject.AddComponent<IndiaMachineBase>();
                    indiaMachineBase.InitIndiaMachine("india_Machine9_Final");
                    IndiaMachine9_ iM9 = machine.gameObject.AddComponent<IndiaMachine9_>();
                    iM9.indiaMachineBase = indiaMachineBase;
                    iM9.Machine9_Init();
                    machine.GetComponent<MachineRelation>().SetIndiaMachineType(TypeOfIndiaMachine.Machine9);
                    break;
                  

                   
            }
        }
    }
    /// <summary>
    /// 初始化每台机器建造或者不需要建造的状态 
    /// </summary>
    /// <param name="trans_machine"></param>
    /// <param name="areaMachineBuildState"></param>
    public void InitMachineDic(Transform trans_machine,AreaMachineBuildState areaMachineBuildState)
    {
        // The first registration wins. A Transform already present keeps its existing state, and
        // the state passed in is dropped.
        if (!MachineStateDic.ContainsKey(trans_machine))
        {
            MachineStateDic.Add(trans_machine, areaMachineBuildState);
        }
    }

    /// <summary>
    /// Handler for IndiaFindTriggerPoint. The payload is compared with the GameObject's tag, so it
    /// must be a tag such as "machine1", not a TypeOfIndiaMachine name.
    /// </summary>
    public void SearchIndiaUsefulMachine(string machineTag)
    {
        //查找换皮机器
        CheckMachineState(machineTag);
    }


    /// <summary>
    /// 检查机器的状态
    /// 已建造并且未占用的机器，发送触发点和指定机器的消息
    /// </summary>
    /// <param name="machineTag"></param>
    public void CheckMachineState(string machineTag)
    {

        // Chooses the first machine in enumeration order that has the given tag, is built, and
        // whose occupancy text equals unOccupyState. When none qualifies, no message is sent, so
        // listeners waiting on the two replies receive nothing for that request.
        foreach (var machineState in MachineStateDic.Keys)
        {
            machine_ = machineState.gameObject;
            // The conditions are checked left to right, so IndiaMachineBase is read only on built
            // machines carrying the tag. For tags machine1 to machine9, those machines received
            // the component in InitAllMachineBuildState.
            if (machineTag.Equals(machine_.tag) && 
                MachineStateDic[machineState]==AreaMachineBuildState.Build&&
                machine_.GetComponent<IndiaMachineBase>().MachineIsOccupiedState.Equals(unOccupyState))
                {

                // The trigger point, which is child 0 of the machine, is sent first and the
                // machine second, in IndiaAppointMachine. The machine needs at least one child, or
                // GetChild(0) throws.
                EZMessageT.Instance.SendMessage_M<string,GameObject>(Transformation(IndiaTypeOfMessage.IndiatGetTriggerPoint),
                   machine_.transform.GetChild(0).gameObject);
                EZMessageT.Instance.SendMessage_M<string, GameObject>(Transformation(IndiaTypeOfMessage.IndiaAppointMachine),
                         machine_);
                // Only one machine is appointed per request. Nothing here changes its occupancy
                // text, so two requests made before it changes return the same machine.
                return;

                }

        }
       

    }
    /// <summary>
    /// Returns false as soon as a built machine with this tag reads unOccupyState, otherwise true.
    /// True also results when no machine has the tag or none is built, so it means "no free built
    /// machine", not "all machines busy".
    /// </summary>
    public bool IsAllOccupiedState(string tag)
    {
        foreach (var machine in MachineStateDic.Keys)
        {
            if (machine.gameObject.CompareTag(tag) && MachineStateDic[machine] == AreaMachineBuildState.Build  &&
                machine.gameObject.GetComponent<IndiaMachineBase>().MachineIsOccupiedState.Equals(unOccupyState))
                return false;
        }
         return true;
    }

    #endregion
    #region Park中的开放停车位
    /// <summary>
    /// Entry for the ParkAreaOpenParking message and init. Parsing throws ArgumentException for a
    /// bad name; otherwise one more spot opens and every spot is re-synced.
    /// </summary>
    public void OpenParkAreaParking(string parkParking_) 
    {
        ParkAreaOpenParkingType openParkingType = (ParkAreaOpenParkingType)Enum.Parse(typeof(ParkAreaOpenParkingType), parkParking_);
        OpenParking(openParkingType);
        RefreshParkParking();
        
    }
    public void OpenParking(ParkAreaOpenParkingType parkAreaOpenParkingType)
    {
        // Opens the first spot still ParkAreaParkingUnBuild in enumeration order, and does nothing
        // once all are open. The return after the write limits this to one spot per call and exits
        // before the enumerator advances.
        foreach (var parkAreaOpenParkingKey in ParkAreaOpenParkingDic.Keys)
        {
            if(ParkAreaOpenParkingDic[parkAreaOpenParkingKey]==IndiaParkOpenParking.ParkAreaParkingUnBuild)
            {
                parkAreaOpenParkingKey.gameObject.SetActive(true);
                ParkAreaOpenParkingDic[parkAreaOpenParkingKey] = IndiaParkOpenParking.ParkAreaParkingBuild;
                return;
            }
        }
    }
    /// <summary>
    /// A spot is active exactly when it is ParkAreaParkingBuild, so spots never opened stay hidden
    /// even if active in the scene.
    /// </summary>
    public void RefreshParkParking()
    {
        foreach (var parkAreaCloseTreeKey in ParkAreaOpenParkingDic.Keys)
        {
            parkAreaCloseTreeKey.gameObject.SetActive(ParkAreaOpenParkingDic[parkAreaCloseTreeKey]==IndiaParkOpenParking.ParkAreaParkingBuild);
        }
    }
    public void InitAllParkParking()
    {
        // Every spot starts ParkAreaParkingUnBuild and hidden. Init then opens one, so after
        // BuildingDataManagerInit exactly one spot is visible when the list is non-empty.
        int allParkAreaParkingNumber = IndiaEntranceManager.Instance_.allarkAreaParkingList.Count;
        
        for (int i = 0; i < allParkAreaParkingNumber; i++)
        {
            Transform allParkAreaParkingTransform = IndiaEntranceManager.Instance_.allarkAreaParkingList[i];
            InitParkParkingStateDic(allParkAreaParkingTransform, IndiaParkOpenParking.ParkAreaParkingUnBuild);

        }
    }
    public void InitParkParkingStateDic(Transform parkParking, IndiaParkOpenParking indiaParkOpenParking)
    {
        // The first state registered for a Transform is kept, and duplicates in the list are
        // ignored.
        if (!ParkAreaOpenParkingDic.ContainsKey(parkParking))
        {
            ParkAreaOpenParkingDic.Add(parkParking, indiaParkOpenParking);
        }
    }
    #endregion

    #region Park中的需要移动的树
    /// <summary>
    /// Trees work the opposite way from parking: they start shown and each call removes one.
    /// </summary>
    public void CloseParkAreaTree(string parkTree_)
    {
        ParkAreaCloseTreeType closeTreeType = (ParkAreaCloseTreeType)Enum.Parse(typeof(ParkAreaCloseTreeType), parkTree_);
        CloseTree(closeTreeType);
        RefreshCloseParkAreaTree();

    }
    public void CloseTree(ParkAreaCloseTreeType parkAreaCloseTree)
    {
        // Hides the first tree still ParkAreaTreeBuild and marks it ParkAreaTreeUnBuild. Once
        // every tree is removed, further calls change nothing.
        foreach (var parkAreaCloseTreeKey in ParkAreaCloseTreeDic.Keys)
        {
            if(ParkAreaCloseTreeDic[parkAreaCloseTreeKey]==IndiaParkCloseTree.ParkAreaTreeBuild)
            {
                parkAreaCloseTreeKey.gameObject.SetActive(false);
                ParkAreaCloseTreeDic[parkAreaCloseTreeKey] = IndiaParkCloseTree.ParkAreaTreeUnBuild;
                return ;
            }
        }
    }
    /// <summary>
    /// Only trees still ParkAreaTreeBuild stay active, so a removed tree cannot reappear through
    /// this refresh.
    /// </summary>
    public void RefreshCloseParkAreaTree()
    {
        foreach (var parkAreaCloseTreeKey in ParkAreaCloseTreeDic.Keys)
        {
            parkAreaCloseTreeKey.gameObject.SetActive(ParkAreaCloseTreeDic[parkAreaCloseTreeKey]==IndiaParkCloseTree.ParkAreaTreeBuild);
        }
    }
  
    public void InitAllParkTree()
    {
        // Every tree starts ParkAreaTreeBuild and visible. Init's single CloseParkAreaTree call
        // removes the first one in enumeration order.
        int allParkAreaTreeNumber = IndiaEntranceManager.Instance_.allParkAreaTreeList.Count;
       
        for (int i = 0; i < allParkAreaTreeNumber; i++)
        {
            Transform allParkAreaTreeTransform = IndiaEntranceManager.Instance_.allParkAreaTreeList[i];
            InitParkAreaTreeStateDic(allParkAreaTreeTransform, IndiaParkCloseTree.ParkAreaTreeBuild);

        }
    }
    /// <summary>
    /// 初始化每个树的状态
    /// </summary>
    public void InitParkAreaTreeStateDic(Transform parkAreaTree, IndiaParkCloseTree indiaParkAreaCloseTree)
    {
        // The first state registered for a Transform is kept, and later duplicates are ignored.
        if (!ParkAreaCloseTreeDic.ContainsKey(parkAreaTree))
        {
            ParkAreaCloseTreeDic.Add(parkAreaTree, indiaParkAreaCloseTree);
        }
    }
    #endregion

    #region 入口需要解锁的道具
    /// <summary>
    /// Each call hides one prop: the first still EntrancePropBuild becomes EntrancePropUnBuild and
    /// inactive. Enum.Parse throws ArgumentException for a bad name before anything changes.
    /// </summary>
    public void UnlockEntranceProp(string entrancePropType_)
    {
        EntrancePropUnlockType unlockType = (EntrancePropUnlockType)Enum.Parse(typeof(EntrancePropUnlockType), entrancePropType_);
        UnlockProp(unlockType);
        RefreshEntranceProp();
    }
    public void UnlockProp(EntrancePropUnlockType entrancePropUnlockType)
    {
        foreach (var entrancePropKey in EntrancePropStateDic.Keys)
        {
            // When no prop is still EntrancePropBuild, the loop ends without a change. The return
            // limits the change to one prop per call.
            if(EntrancePropStateDic[entrancePropKey]==EntranceUnlockPropBuildState.EntrancePropBuild)
            {
                entrancePropKey.gameObject.SetActive(false);
                EntrancePropStateDic[entrancePropKey] = EntranceUnlockPropBuildState.EntrancePropUnBuild;
                return;
            }
        }
    }
    public void RefreshEntranceProp()
    {
        foreach (var entrancePropKey in EntrancePropStateDic.Keys)
        {
            // Active exactly when the prop is EntrancePropBuild, so props already unlocked stay
            // hidden.
            entrancePropKey.gameObject.SetActive(EntrancePropStateDic[entrancePropKey]==EntranceUnlockPropBuildState.EntrancePropBuild);
        }
    }
    public void InitAllEntranceProp()
    {
        // All props start EntrancePropBuild and visible. Init's single UnlockEntranceProp call
        // hides the first one.
        int allEntrancePropNumber = IndiaEntranceManager.Instance_.allEntrancePropsList.Count;
       
        for (int i = 0; i < allEntrancePropNumber; i++)
        {
            Transform allEntrancePropTransform = IndiaEntranceManager.Instance_.allEntrancePropsList[i];
            InitEntrancePropStateDic(allEntrancePropTransform, EntranceUnlockPropBuildState.EntrancePropBuild);
        }
    }
    public void InitEntrancePropStateDic(Transform entranceProp, EntranceUnlockPropBuildState entranceUnlockPropBuildState)
    {
        if (!EntrancePropStateDic.ContainsKey(entranceProp))
        {
            EntrancePropStateDic.Add(entranceProp, entranceUnlockPropBuildState);
        }
    }
    #endregion

    #region 创建并摆放印度贵宾一
    public void UnlockIndiaLoungeFirst(string indialoungeFirstType_)
    {
        //判断是什么贵宾

        IndiaLoungeFirstType indiaLoungeFirstType = (IndiaLoungeFirstType)Enum.Parse(typeof(IndiaLoungeFirstType), indialoungeFirstType_);
        // Enum.Parse throws ArgumentException for a name outside IndiaLoungeFirstType. Otherwise
        // one more object is shown and the refresh re-applies every state in this dictionary.
        CreateLoungeFirst(indiaLoungeFirstType);
        RefreshIndiaLoungeFirst();
    }
    public void CreateLoungeFirst(IndiaLoungeFirstType indiaLoungeFirstType)
    {
        // Shows the first object still IndiaLoungeFirstUnBuild in enumeration order, and does
        // nothing once all are shown. Returning after the write limits this to one object per call
        // and stops before the enumerator advances.
        foreach (var indiaLoungeFirstKey in IndiaLoungeFirstStateDic.Keys)
        {
            if (IndiaLoungeFirstStateDic[indiaLoungeFirstKey] == IndiaLoungeFirstBuildState.IndiaLoungeFirstUnBuild )
            {
                indiaLoungeFirstKey.gameObject.SetActive(true);
                IndiaLoungeFirstStateDic[indiaLoungeFirstKey] = IndiaLoungeFirstBuildState.IndiaLoungeFirstBuild;
                return;
            }


        }
    }
    public void RefreshIndiaLoungeFirst()
    {
        foreach (var indiaLoungeFirstKey in IndiaLoungeFirstStateDic.Keys)
        {
            // Active exactly when the object is IndiaLoungeFirstBuild, so unbuilt ones stay hidden
            // even if active in the scene.
            indiaLoungeFirstKey.gameObject.SetActive(IndiaLoungeFirstStateDic[indiaLoungeFirstKey] == IndiaLoungeFirstBuildState.IndiaLoungeFirstBuild);
        }
    }
    //初始化印度贵宾一的数据信息每个印度贵宾一对应的状态
    public void InitAllIndiaLoungeFirst()
    {
        // All objects start IndiaLoungeFirstUnBuild and hidden. Init shows one, so after
        // BuildingDataManagerInit one is visible when the list is non-empty.
        int allIndiaLoungeFirstNumber = IndiaEntranceManager.Instance_.allIndiaLoungeFirstList.Count;
        
        for (int i = 0; i < allIndiaLoungeFirstNumber; i++)
        {
            Transform allIndiaLoungeFirstTransform = IndiaEntranceManager.Instance_.allIndiaLoungeFirstList[i];
            InitIndiaLoungeFirstStateDic(allIndiaLoungeFirstTransform, IndiaLoungeFirstBuildState.IndiaLoungeFirstUnBuild);

        }
    }
    public void InitIndiaLoungeFirstStateDic(Transform indiaLoungeFirst, IndiaLoungeFirstBuildState indiaLoungeFirstBuildState)
    {
        if (!IndiaLoungeFirstStateDic.ContainsKey(indiaLoungeFirst))
        {
            IndiaLoungeFirstStateDic.Add(indiaLoungeFirst, indiaLoungeFirstBuildState);
        }
    }
    #endregion

    #region 创建并摆放印度贵宾二
    public void UnlockIndiaLoungeSecond(string indialoungeSecondType_)
    {

        //判断是什么贵宾

        IndiaLoungeSecondType indiaLoungeSecondType = (IndiaLoungeSecondType)Enum.Parse(typeof(IndiaLoungeSecondType), indialoungeSecondType_);
        // Uses the same show-one-per-call pattern as the first lounge. UnlockLoungeSecond changes
        // a single state and RefreshLoungeSecond re-applies all of them, in that order.
        UnlockLoungeSecond(indiaLoungeSecondType);
        RefreshLoungeSecond();
    }
    public void RefreshLoungeSecond()
    {
        foreach (var indiaLoungeSecondKey in IndiaLoungeSecondStateDic.Keys)
        {
           
            indiaLoungeSecondKey.gameObject.SetActive(IndiaLoungeSecondStateDic[indiaLoungeSecondKey] == IndiaLoungeSecondBuildState.IndiaLoungeSecondBuild);
        }
    }
    public void UnlockLoungeSecond(IndiaLoungeSecondType indiaLoungeSecondType)
    {
        foreach (var indiaLoungeSecondKey in IndiaLoungeSecondStateDic.Keys)
        {
           
            // Shows the first object still IndiaLoungeSecondUnBuild, with no effect once all are
            // shown. The return limits this to one object per call.
            if (IndiaLoungeSecondStateDic[indiaLoungeSecondKey] == IndiaLoungeSecondBuildState.IndiaLoungeSecondUnBuild )
            {
                indiaLoungeSecondKey.gameObject.SetActive(true);
                IndiaLoungeSecondStateDic[indiaLoungeSecondKey] = IndiaLoungeSecondBuildState.IndiaLoungeSecondBuild;
                return;
            }


        }
    }
    public void InitAllIndiaLoungeSecond()
    {
        // All start IndiaLoungeSecondUnBuild and hidden. Init shows one.
        int allIndiaLoungeSecondNumber = IndiaEntranceManager.Instance_.allIndiaLoungeSecondList.Count;
        
        for (int i = 0; i < allIndiaLoungeSecondNumber; i++)
        {
            Transform allIndiaLoungeSecondTransform = IndiaEntranceManager.Instance_.allIndiaLoungeSecondList[i];
            InitIndiaLoungeSecondStateDic(allIndiaLoungeSecondTransform, IndiaLoungeSecondBuildState.IndiaLoungeSecondUnBuild);

        }
    }
    public void InitIndiaLoungeSecondStateDic(Transform indiaLoungeSecond, IndiaLoungeSecondBuildState indiaLoungeSecondBuildState)
    {
        if (!IndiaLoungeSecondStateDic.ContainsKey(indiaLoungeSecond))
        {
            IndiaLoungeSecondStateDic.Add(indiaLoungeSecond, indiaLoungeSecondBuildState);
        }
    }
    #endregion

    #region 创建并摆放印度贵宾三
    public void UnlockIndiaLoungeThird(string indiaLoungeThirdType_)
    {
        //判断是什么贵宾

        IndiaLoungeThirdType indiaLoungeThirdType = (IndiaLoungeThirdType)Enum.Parse(typeof(IndiaLoungeThirdType), indiaLoungeThirdType_);
        // Same pattern again: one more object becomes IndiaLoungeThirdBuild, then every object's
        // active flag follows its state.
        CreateIndiaLoungeThird(indiaLoungeThirdType);
        RefreshIndiaLoungeThird();

    }
    public void RefreshIndiaLoungeThird()
    {
        foreach (var indiaLoungeThirdKey in IndiaLoungeThirdStateDic.Keys)
        {
          
                indiaLoungeThirdKey.gameObject.SetActive(IndiaLoungeThirdStateDic[indiaLoungeThirdKey] == IndiaLoungeThirdBuildState.IndiaLoungeThirdBuild);
            

        }
    }
    public void CreateIndiaLoungeThird(IndiaLoungeThirdType indiaLoungeThirdType)
    {
        foreach (var indiaLoungeThirdKey in IndiaLoungeThirdStateDic.Keys)
        {

            // Shows the first object still IndiaLoungeThirdUnBuild, and does nothing once none
            // remain. The return limits this to one object per call.
            if (IndiaLoungeThirdStateDic[indiaLoungeThirdKey] == IndiaLoungeThirdBuildState.IndiaLoungeThirdUnBuild )
            {
                indiaLoungeThirdKey.gameObject.SetActive(true);
                IndiaLoungeThirdStateDic[indiaLoungeThirdKey] = IndiaLoungeThirdBuildState.IndiaLoungeThirdBuild;
                return;
            }


        }
    }
    public void InitAllIndiaLoungeThird()
    {
        // All start IndiaLoungeThirdUnBuild and hidden. Init shows one.
        int allIndiaLoungeThirdNumber = IndiaEntranceManager.Instance_.allIndiaLoungeThirdList.Count;
        
        for (int i = 0; i < allIndiaLoungeThirdNumber; i++)
        {
            Transform allIndiaLoungeThirdTransform = IndiaEntranceManager.Instance_.allIndiaLoungeThirdList[i];
            InitindiaLoungeThirdStateDic(allIndiaLoungeThirdTransform, IndiaLoungeThirdBuildState.IndiaLoungeThirdUnBuild);

        }
    }
    public void InitindiaLoungeThirdStateDic(Transform indiaLoungeThird, IndiaLoungeThirdBuildState indiaLoungeThirdBuildState)
    {
        if (!IndiaLoungeThirdStateDic.ContainsKey(indiaLoungeThird))
        {
            IndiaLoungeThirdStateDic.Add(indiaLoungeThird, indiaLoungeThirdBuildState);
        }
    }
    #endregion

    #region 创建并摆放印度贵宾四
    public void UnlockIndiaLoungeFourth(string indiaLoungeFourthType_)
    {

        //判断是什么贵宾

        IndiaLoungeFourthType indiaLoungeFourthType = (IndiaLoungeFourthType)Enum.Parse(typeof(IndiaLoungeFourthType), indiaLoungeFourthType_);
        // Parses against IndiaLoungeFourthType, so the payload must be one of its member names.
        // Then one object is shown and all are re-synced.
        CreateIndiaLoungeFourth(indiaLoungeFourthType);
        RefreshIndiaLoungeFourth();

    }
    public void RefreshIndiaLoungeFourth()
    {
        foreach (var indiaLoungeFourthKey in IndiaLoungeFourthStateDic.Keys)
        {
            
            indiaLoungeFourthKey.gameObject.SetActive(IndiaLoungeFourthStateDic[indiaLoungeFourthKey] == IndiaLoungeFourthBuildState.IndiaLoungeFourthBuild);
        }
    }
    public void CreateIndiaLoungeFourth(IndiaLoungeFourthType indiaLoungeFourthType)
    {
        foreach (var indiaLoungeFourthKey in IndiaLoungeFourthStateDic.Keys)
        {

            // Shows the first object still IndiaLoungeFourthUnBuild, with no effect once all are
            // shown. The return limits this to one object per call.
            if (IndiaLoungeFourthStateDic[indiaLoungeFourthKey] == IndiaLoungeFourthBuildState.IndiaLoungeFourthUnBuild )
            {
                indiaLoungeFourthKey.gameObject.SetActive(true);
                IndiaLoungeFourthStateDic[indiaLoungeFourthKey] = IndiaLoungeFourthBuildState.IndiaLoungeFourthBuild;
                return;
            }


        }
    }
    public void InitAllIndiaLoungeFourth()
    {
        // All start IndiaLoungeFourthUnBuild and hidden. Init shows one.
        int allIndiaLoungeFourthNumber = IndiaEntranceManager.Instance_.allIndiaLoungeFourthList.Count;
        
        for (int i = 0; i < allIndiaLoungeFourthNumber; i++)
        {
            Transform allIndiaLoungeFourthTransform = IndiaEntranceManager.Instance_.allIndiaLoungeFourthList[i];
            InitIndiaLoungeFourthStateDic(allIndiaLoungeFourthTransform, IndiaLoungeFourthBuildState.IndiaLoungeFourthUnBuild);

        }
    }
    public void InitIndiaLoungeFourthStateDic(Transform indiaLoungeFourth, IndiaLoungeFourthBuildState indiaLoungeFourthBuildState)
    {
        if (!IndiaLoungeFourthStateDic.ContainsKey(indiaLoungeFourth))
        {
            IndiaLoungeFourthStateDic.Add(indiaLoungeFourth, indiaLoungeFourthBuildState);
        }
    }
    #endregion

    #region 创建并摆放印度贵宾Plus1
    public void UnlockPlusFirstLounge(string plusFirstLounge_)
    {
        //判断是什么贵宾
        IndiaFirstLoungePlusType indiaFirstLoungePlusType = (IndiaFirstLoungePlusType)Enum.Parse(typeof(IndiaFirstLoungePlusType), plusFirstLounge_);
        // Plus lounges work the opposite way from the four lounges above: every call hides one
        // object, then the refresh re-applies all states.
        CreateIindiaFirstLoungePlus(indiaFirstLoungePlusType);
        RefreshPLusFiest();

    }
    public void CreateIindiaFirstLoungePlus(IndiaFirstLoungePlusType indiaFirstLoungePlusType)
    {
        foreach (var indiaFirstLoungePlus in IndiaFirstLoungePlusBuildStateDic.Keys)
        {
            // Hides the first object still IndiafirstLoungePlusBuild, and does nothing once all
            // are hidden. The return limits this to one object per call and exits before the
            // enumerator advances.
            if(IndiaFirstLoungePlusBuildStateDic[indiaFirstLoungePlus]==IndiaFirstLoungePlusBuildState.IndiafirstLoungePlusBuild)
            {
                indiaFirstLoungePlus.gameObject.SetActive(false);
                IndiaFirstLoungePlusBuildStateDic[indiaFirstLoungePlus] = IndiaFirstLoungePlusBuildState.IndiafirstLoungePlusUnBuild;
                return;
            }
        }
    }
    public void RefreshPLusFiest()
    {
        foreach (var indiaFirstLoungePlus in IndiaFirstLoungePlusBuildStateDic.Keys)
        {

            indiaFirstLoungePlus.gameObject.SetActive(IndiaFirstLoungePlusBuildStateDic[indiaFirstLoungePlus] == IndiaFirstLoungePlusBuildState.IndiafirstLoungePlusBuild);
        }
    }
    public void InitAllIndiaFirstLoungePlus()
    {
        // All start IndiafirstLoungePlusBuild and visible. Init's single UnlockPlusFirstLounge
        // call hides the first one.
        int allIndiaFirstLoungePlusNumber = IndiaEntranceManager.Instance_.allIndiaFirstLoungePlusList.Count;
     
        for (int i = 0; i < allIndiaFirstLoungePlusNumber; i++)
        {
            Transform allIndiaFirstPlusTransform = IndiaEntranceManager.Instance_.allIndiaFirstLoungePlusList[i];
            InitIndiaFirstLoungePlusBuildStateDic(allIndiaFirstPlusTransform, IndiaFirstLoungePlusBuildState.IndiafirstLoungePlusBuild);

        }
    }
    public void InitIndiaFirstLoungePlusBuildStateDic(Transform indiaFirstPlus, IndiaFirstLoungePlusBuildState indiaFirstLoungePlusBuildState)
    {
        if (!IndiaFirstLoungePlusBuildStateDic.ContainsKey(indiaFirstPlus))
        {
            IndiaFirstLoungePlusBuildStateDic.Add(indiaFirstPlus, indiaFirstLoungePlusBuildState);
        }
    }
    #endregion

    #region 贵宾plus2的解锁及摆放
    public void UnlockPlusSecondLounge(string plusSecondLounge_)
    {
        //判断是什么贵宾
        IndiaSecondLoungePlusType indiaSecondLoungePlusType = (IndiaSecondLoungePlusType)Enum.Parse(typeof(IndiaSecondLoungePlusType), plusSecondLounge_);
        // Hides one more second-plus object, then re-syncs visibility for all of them. A bad name
        // throws in Enum.Parse before anything changes.
        UnlockPlusSecond(indiaSecondLoungePlusType);
        RefreshLoungeSecondPlusIndia();

    }

    public void RefreshLoungeSecondPlusIndia()
    {
        foreach (var indiaSecondLoungePlusKey in IndiaSecondLoungePlusBuildStateDic.Keys)
        {
            indiaSecondLoungePlusKey.gameObject.SetActive(IndiaSecondLoungePlusBuildStateDic[indiaSecondLoungePlusKey] == IndiaSecondLoungePlusBuildState.IndiaSecondLoungePlusBuild);
        }
    }
    public void UnlockPlusSecond(IndiaSecondLoungePlusType indiaSecondLoungePlusType)
    {
        foreach (var indiaSecondLoungePlusKey in IndiaSecondLoungePlusBuildStateDic.Keys)
        {

            // The first object still IndiaSecondLoungePlusBuild becomes
            // IndiaSecondLoungePlusUnBuild and inactive. When none are left, the call changes
            // nothing.
            if (IndiaSecondLoungePlusBuildStateDic[indiaSecondLoungePlusKey] == IndiaSecondLoungePlusBuildState.IndiaSecondLoungePlusBuild )
            {
                indiaSecondLoungePlusKey.gameObject.SetActive(false);
                IndiaSecondLoungePlusBuildStateDic[indiaSecondLoungePlusKey] = IndiaSecondLoungePlusBuildState.IndiaSecondLoungePlusUnBuild;
                return;
            }


        }
    }
    public void InitAllIndiaSecondPlus()
    {
        // All start IndiaSecondLoungePlusBuild and visible. Init hides one.
        int allIndiaSecoendLoungePlusNumber = IndiaEntranceManager.Instance_.allIndiaSecondLoungePlusList.Count;
      
        for (int i = 0; i < allIndiaSecoendLoungePlusNumber; i++)
        {
            Transform allIndiaSecondPlusTransform = IndiaEntranceManager.Instance_.allIndiaSecondLoungePlusList[i];
            InitIndiaSecondLoungePlusBuildStateDic(allIndiaSecondPlusTransform, IndiaSecondLoungePlusBuildState.IndiaSecondLoungePlusBuild);

        }
    }
    public void InitIndiaSecondLoungePlusBuildStateDic(Transform indiaPlusSecond, IndiaSecondLoungePlusBuildState indiaSecondLoungePlusBuildState)
    {
        if (!IndiaSecondLoungePlusBuildStateDic.ContainsKey(indiaPlusSecond))
        {
            IndiaSecondLoungePlusBuildStateDic.Add(indiaPlusSecond, indiaSecondLoungePlusBuildState);
        }
    }
    #endregion

    #region 贵宾Plus3的解锁及摆放
    public void UnlockIndiaThirdLoungePlus(string thirdPlus_)
    {
        //判断是什么贵宾
        IndiaThirdLoungePlusType unlockIndiaThirdLoungePlusType = (IndiaThirdLoungePlusType)Enum.Parse(typeof(IndiaThirdLoungePlusType), thirdPlus_);
        // Hides one more third-plus object, then re-syncs visibility for all of them.
        UnlockThirdPlus(unlockIndiaThirdLoungePlusType);
        RefreshThirdPlus();
    }

    public void RefreshThirdPlus()
    {
        foreach (var indiaThirdLoungePlusKey in IndiaThirdLoungePlusBuildStateDic.Keys)
        {
            indiaThirdLoungePlusKey.gameObject.SetActive(IndiaThirdLoungePlusBuildStateDic[indiaThirdLoungePlusKey] == IndiaThirdLoungePlusBuildState.IndiaThirdLoungePlusBuild);
        }
    }
    public void UnlockThirdPlus(IndiaThirdLoungePlusType indiaThirdLoungePlusType)
    {
        foreach (var indiaThirdLoungePlusKey in IndiaThirdLoungePlusBuildStateDic.Keys)
        {

            // The first object still IndiaThirdLoungePlusBuild is hidden and marked
            // IndiaThirdLoungePlusUnBuild. The return limits this to one object per call.
            if (IndiaThirdLoungePlusBuildStateDic[indiaThirdLoungePlusKey] == IndiaThirdLoungePlusBuildState.IndiaThirdLoungePlusBuild )
            {
                indiaThirdLoungePlusKey.gameObject.SetActive(false);
                IndiaThirdLoungePlusBuildStateDic[indiaThirdLoungePlusKey] = IndiaThirdLoungePlusBuildState.IndiaThirdLoungePlusUnBuild;
                return;
            }


        }
    }
    public void InitAllIndiaThirdPlus()
    {
        // All start IndiaThirdLoungePlusBuild and visible. Init hides one.
        int allIndiaThirdLoungePlusNumber = IndiaEntranceManager.Instance_.allIndiaThirdLoungePlusList.Count;
        
        for (int i = 0; i < allIndiaThirdLoungePlusNumber; i++)
        {
            Transform allIndiaThirdPlusTransform = IndiaEntranceManager.Instance_.allIndiaThirdLoungePlusList[i];
            InitIndiaThirdLoungePlusBuildStateDic(allIndiaThirdPlusTransform, IndiaThirdLoungePlusBuildState.IndiaThirdLoungePlusBuild);

        }
    }
    public void InitIndiaThirdLoungePlusBuildStateDic(Transform indiaPlusThird, IndiaThirdLoungePlusBuildState indiaThirdLoungePlusBuildState)
    {
        if (!IndiaThirdLoungePlusBuildStateDic.ContainsKey(indiaPlusThird))
        {
            IndiaThirdLoungePlusBuildStateDic.Add(indiaPlusThird, indiaThirdLoungePlusBuildState);
        }
    }
    #endregion

    #region 贵宾Plus4的解锁及摆放
    public void UnlockIndiaFourthLoungePlus(string fourthPlus_)
    {
        //判断是什么贵宾
        IndiaFourthLoungePlusType indiaFourthLoungePlusType = (IndiaFourthLoungePlusType)Enum.Parse(typeof(IndiaFourthLoungePlusType), fourthPlus_);
        // Hides one more fourth-plus object, then re-syncs visibility for all of them.
        UnlockFourthPlus(indiaFourthLoungePlusType);
        RefreshIndiaFourthPlus();

    }
    public void RefreshIndiaFourthPlus()
    {
        foreach (var indiaFourthLoungePlusKey in IndiaFourthLoungePlusBuildStateDic.Keys)
        {
            indiaFourthLoungePlusKey.gameObject.SetActive(IndiaFourthLoungePlusBuildStateDic[indiaFourthLoungePlusKey] == IndiaFourthLoungePlusBuildState.IndiaFourthLoungePlusBuild);
        }
    }
    public void UnlockFourthPlus(IndiaFourthLoungePlusType indiaFourthLoungePlusType)
    {
        foreach (var indiaFourthLoungePlusKey in IndiaFourthLoungePlusBuildStateDic.Keys)
        {

            // The first object still IndiaFourthLoungePlusBuild is hidden and marked
            // IndiaFourthLoungePlusUnBuild. When none are left, nothing changes.
            if (IndiaFourthLoungePlusBuildStateDic[indiaFourthLoungePlusKey] == IndiaFourthLoungePlusBuildState.IndiaFourthLoungePlusBuild )
            {
                indiaFourthLoungePlusKey.gameObject.SetActive(false);
                IndiaFourthLoungePlusBuildStateDic[indiaFourthLoungePlusKey] = IndiaFourthLoungePlusBuildState.IndiaFourthLoungePlusUnBuild;
                return;
            }


        }
    }
    public void InitAllIndiaFourthPlus()
    {
        // All start IndiaFourthLoungePlusBuild and visible. Init hides one.
        int allIndiaFourthLoungePlusNumber = IndiaEntranceManager.Instance_.allIndiaFourthLoungePlusList.Count;
       
        for (int i = 0; i < allIndiaFourthLoungePlusNumber; i++)
        {
            Transform allIndiaFourthPlusTransform = IndiaEntranceManager.Instance_.allIndiaFourthLoungePlusList[i];
            InitIndiaFourthLoungePlusBuildStateDic(allIndiaFourthPlusTransform, IndiaFourthLoungePlusBuildState.IndiaFourthLoungePlusBuild);

        }
    }
    public void InitIndiaFourthLoungePlusBuildStateDic(Transform indiaPlusFourth, IndiaFourthLoungePlusBuildState indiaFourthLoungePlusBuildState)
    {
        // The first state registered for a Transform is kept, and later duplicates are ignored.
        if (!IndiaFourthLoungePlusBuildStateDic.ContainsKey(indiaPlusFourth))
        {
            IndiaFourthLoungePlusBuildStateDic.Add(indiaPlusFourth, indiaFourthLoungePlusBuildState);
        }
    }
    #endregion
    /// <summary>
    /// 方便写代码
    /// </summary>
    /// <typeparam name="T1"></typeparam>
    /// <param name="t1"></param>
    /// <returns></returns>
    public string Transformation<T1>(T1 t1)
    {
        // For an enum member this yields its name; for example,
        // IndiaTypeOfMessage.CreateNewMachine gives "CreateNewMachine". That name is the message
        // key registered in BuildingDataManagerInit and sent in CheckMachineState. A null
        // reference argument throws NullReferenceException.
        return t1.ToString();
    }
    #region 需要存储的数据

    //----------------------------For save info---------------------------//


    // 关卡的数据信息，建筑物


    public Dictionary<int, Transform> LevelBuildingDic = new Dictionary<int, Transform>();

    //关卡的数据信息，路径点
    public Dictionary<int, List<Transform>> LevelPointDic = new Dictionary<int, List<Transform>>();
 
    //机器的数据信息
    public Dictionary<Transform,AreaMachineBuildState> MachineStateDic = new Dictionary<Transform, AreaMachineBuildState>();

    //公园地区停车数量
    public Dictionary<Transform,IndiaParkOpenParking> ParkAreaOpenParkingDic = new Dictionary<Transform, IndiaParkOpenParking>();

    //公园地区树
    public Dictionary<Transform,IndiaParkCloseTree> ParkAreaCloseTreeDic = new Dictionary<Transform, IndiaParkCloseTree>();

    //入口
    public Dictionary<Transform,EntranceUnlockPropBuildState> EntrancePropStateDic = new Dictionary<Transform, EntranceUnlockPropBuildState>();

    // 贵宾一
    public Dictionary<Transform,IndiaLoungeFirstBuildState> IndiaLoungeFirstStateDic = new Dictionary<Transform, IndiaLoungeFirstBuildState>();

    //贵宾二
    public Dictionary<Transform, IndiaLoungeSecondBuildState> IndiaLoungeSecondStateDic = new Dictionary<Transform, IndiaLoungeSecondBuildState>();

    //贵宾三
    public Dictionary<Transform,IndiaLoungeThirdBuildState> IndiaLoungeThirdStateDic = new Dictionary<Transform,IndiaLoungeThirdBuildState>();

    //贵宾四
    public Dictionary<Transform,IndiaLoungeFourthBuildState> IndiaLoungeFourthStateDic = new Dictionary<Transform,IndiaLoungeFourthBuildState>();

    //贵宾plus1
    public Dictionary<Transform, IndiaFirstLoungePlusBuildState> IndiaFirstLoungePlusBuildStateDic = new Dictionary<Transform, IndiaFirstLoungePlusBuildState>();

    //贵宾plus2
    public Dictionary<Transform,IndiaSecondLoungePlusBuildState> IndiaSecondLoungePlusBuildStateDic = new Dictionary<Transform, IndiaSecondLoungePlusBuildState>();

    //贵宾plus3
    public Dictionary<Transform,IndiaThirdLoungePlusBuildState> IndiaThirdLoungePlusBuildStateDic = new Dictionary<Transform,IndiaThirdLoungePlusBuildState>();

    //贵宾plus4
    public Dictionary<Transform, IndiaFourthLoungePlusBuildState> IndiaFourthLoungePlusBuildStateDic = new Dictionary<Transform,IndiaFourthLoungePlusBuildState>();
    #endregion
}
