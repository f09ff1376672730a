/*
 * Holds the scene's animation roots and per-level point lists assigned in the Inspector, and
 * exposes itself through the static _instance. Awake records the instance, copies the direct
 * children of each root into a matching list, then calls Init_M, which initialises
 * LevelDataManager and registers the car prefab pool. Start then plays the Animation component on
 * every grandchild of WardrobeRoot.
 */
using System.Collections.Generic;
using UnityEngine;
using MelroNia;

public class EntranceManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so a script reading it before this Awake sees null; if several instances
    /// exist, the last one to wake is kept.
    /// </summary>
    public static EntranceManager _instance;
    public Transform WardrobeRoot;
    public Transform Entrance;
    public Transform LoungeFirst;
    public Transform LoungeSecond;
    public Transform LoungeThird;
    public Transform ParkArea;
    public Transform ParkOpenArea;

    /// <summary>
    /// first+
    /// </summary>
    public Transform firstFPlus;
    /// <summary>
    /// second+
    /// </summary>
    public Transform secondFPlus;
    public Transform firstLoungePlus;
    public Transform secondLoungePlus;
    public Transform thirdLoungePlus;
    public Transform FitnessRoomFirst;
    public Transform FitnessRoomSecond;

    //第一关
    public List<Transform> levelPoint1 = new List<Transform>();
    //第二关
    public List<Transform> levelPoint2 = new List<Transform>();
    //第三关
    public List<Transform> levelPoint3 = new List<Transform>();
    //第四关
    public List<Transform> levelPoint4 = new List<Transform>();
    //第五关
    public List<Transform> levelPoint5 = new List<Transform>();
    //第六关
    public List<Transform> levelPoint6 = new List<Transform>();
    //第七关
    public List<Transform> levelPoint7 = new List<Transform>();
    //第八关
    public List<Transform> levelPoint8 = new List<Transform>();
    //第九关
    public List<Transform> levelPoint9 = new List<Transform>();
    //每一关选中通关所产生的效果
    public List<Transform> allLevelEnd = new List<Transform>();
    /// <summary>
    /// Assigned in the Inspector like allLevelEnd; Awake does not fill it.
    /// </summary>
    public List<Transform> allLevelEndSound = new List<Transform>();

    //所有机械点
    public List<Transform> allMachineList = new List<Transform>();

    //衣柜处的所有动画
    [System.NonSerialized]
    public List<Transform> allWardrobeBaseList = new List<Transform>();

    //入口处的所有动画
    [HideInInspector]
    public List<Transform> AllEntranceList = new List<Transform>();

    //Lounge的所有动画
    [HideInInspector]
    public List<Transform> allLoungeFirstList = new List<Transform>();
    /// <summary>
    /// HideInInspector only hides the field from the Inspector; unlike the NonSerialized wardrobe
    /// list, it is still serialized.
    /// </summary>
    [HideInInspector]
    public List<Transform> allLoungeSecondList = new List<Transform>();
    [HideInInspector]
    public List<Transform> allLoungeThirdList = new List<Transform>();

    //Park的所有动画
    [HideInInspector]
    public List<Transform> allParkAreaList = new List<Transform>();
    [HideInInspector]
    public List<Transform> allParkOpenList = new List<Transform>();

    [HideInInspector]
    public List<Transform> allfirstFPlusList = new List<Transform>();
    [HideInInspector]
    public List<Transform> allSecondFPlusList = new List<Transform>();
    [HideInInspector]
    public List<Transform> allFirstLoungePlusList = new List<Transform>();
    [HideInInspector]
    public List<Transform> allSecondLoungePlusList = new List<Transform>();
    [HideInInspector]
    public List<Transform> allThirdLoungePlusList = new List<Transform>();
    [HideInInspector]
    public List<Transform> allFFitnessRoomList = new List<Transform>();
    [HideInInspector]
    public List<Transform> allSFitnessRoomList = new List<Transform>();

    void Awake()
    {
        // Every root Transform read below must be assigned in the Inspector. An unassigned one
        // throws on childCount and stops the rest of Awake, including Init_M.
        _instance = this;
        //添加闪烁三加
        for (int i = 0; i < thirdLoungePlus.childCount; i++)
        {
            // Only direct children are added, in sibling order; grandchildren are not included.
            allThirdLoungePlusList.Add(thirdLoungePlus.GetChild(i));
        }

        for (int i = 0; i < secondLoungePlus.childCount; i++)
        {
            allSecondLoungePlusList.Add(secondLoungePlus.GetChild(i));
        }

        for (int i = 0; i < WardrobeRoot.childCount; i++)
        {
            allWardrobeBaseList.Add(WardrobeRoot.GetChild(i));
        }
        for (int i = 0; i < Entrance.childCount; i++)
        {
            AllEntranceList.Add(Entrance.GetChild(i));
        }
        for (int i = 0; i < LoungeFirst.childCount; i++)
        {
            allLoungeFirstList.Add(LoungeFirst.GetChild(i));
        }
        for (int i = 0; i < LoungeSecond.childCount; i++)
        {
            allLoungeSecondList.Add(LoungeSecond.GetChild(i));
        }
        for (int i = 0; i < LoungeThird.childCount; i++)
        {
            allLoungeThirdList.Add(LoungeThird.GetChild(i));
        }
        for (int i = 0; i < ParkArea.childCount; i++)
        {
            allParkAreaList.Add(ParkArea.GetChild(i));
        }
        for (int i = 0; i < firstFPlus.childCount; i++)
        {
            allfirstFPlusList.Add(firstFPlus.GetChild(i));
        }
        for (int i = 0; i < secondFPlus.childCount; i++)
        {
            allSecondFPlusList.Add(secondFPlus.GetChild(i));
        }
        for (int i = 0; i < firstLoungePlus.childCount; i++)
        {
            allFirstLoungePlusList.Add(firstLoungePlus.GetChild(i));
        }
        for (int i = 0; i < ParkOpenArea.childCount; i++)
        {
            allParkOpenList.Add(ParkOpenArea.GetChild(i));
        }
        for (int i = 0; i < FitnessRoomFirst.childCount; i++)
        {
            allFFitnessRoomList.Add(FitnessRoomFirst.GetChild(i));
        }
        for (int i = 0; i < FitnessRoomSecond.childCount; i++)
        {
            allSFitnessRoomList.Add(FitnessRoomSecond.GetChild(i));
        }
        // Called from Awake, so the car pool is registered before Start runs on objects loaded
        // with this scene.
        Init_M();
    }

    void Start()
    {
        // Runs in Start, after the Awake of objects loaded with the scene, so allWardrobeBaseList
        // is already filled.
        PlayWardrobeFirstFrame();
    }

    public void PlayWardrobeFirstFrame()
    {
        foreach (var item in allWardrobeBaseList)
        {
            for (int i = 0; i < item.childCount; i++)
            {
                // Throws if a grandchild lacks an Animation component. Play with no argument plays
                // that component's default clip.
                item.GetChild(i).GetComponent<Animation>().Play();
            }
        }
    }
    public void Init_M()
    {
        // LevelDataManager is initialised before the car pool is registered with the prefab loaded
        // from Prefab2/Car_Prefab1.
        EZSingletonMono<LevelDataManager>.Instance.LevelDataManagerInit_M();

        /*==========加载汽车预制==========*/
        EZSingletonMono<EZPool>.Instance.Regist("Car_Pool", 
            EZSingletonMono<LoadExternResourcesL>.Instance.GetPrefab_M("Prefab2/Car_Prefab1"), 5, true);

    }

}
