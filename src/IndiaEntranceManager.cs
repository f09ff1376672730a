/*
 * Sets up the level scene when it wakes. Awake publishes the instance through Instance_, copies
 * the direct children of eleven inspector-assigned root transforms into matching lists, then
 * registers the car-part pool and initialises BuildingDataManager. Other classes reach the lists
 * through Instance_; for example, IndiaLevelEndEffectController walks allIndiaLevelEndEffect. All
 * eleven roots must be assigned in the inspector, because Awake reads childCount on each one
 * without a check.
 */
using System.Collections.Generic;
using UnityEngine;
using MelroNia;

public class IndiaEntranceManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake rather than through a singleton base, so it stays null until this component has
    /// woken; readers such as IndiaLevelEndEffectController depend on that order.
    /// </summary>
    public static IndiaEntranceManager Instance_;

    /// <summary>
    /// Filled only from the inspector; nothing in this class adds to it.
    /// </summary>
    public List<Transform> allIndiaMachine = new List<Transform>();

    /// <summary>
    /// Each level has its own inspector-filled list of target points; this class only holds them.
    /// </summary>
    public List<Transform> Level1Points = new List<Transform>(); //第一关目标点
    public List<Transform> Level2Points = new List<Transform>(); //第二关目标点
    public List<Transform> Level3Points = new List<Transform>(); //第三关目标点
    public List<Transform> Level4Points = new List<Transform>(); //第四关目标点
    public List<Transform> Level5Points = new List<Transform>(); //第五关目标点
    public List<Transform> Level6Points = new List<Transform>(); //第六关目标点
    public List<Transform> Level7Points = new List<Transform>(); //第七关目标点
    public List<Transform> Level8Points = new List<Transform>(); //第八关目标点
    public List<Transform> Level9Points = new List<Transform>(); //第九关目标点
    /// <summary>
    /// IndiaLevelEndEffectController.LevelEndEffectController plays the ParticleSystem on each
    /// active entry.
    /// </summary>
    public List<Transform> allIndiaLevelEndEffect = new List<Transform>(); //关卡结束生成的特效


    public Transform ParkAreaTree; //树木的预制体
    /// <summary>
    /// Hidden in the inspector because Awake fills it from the direct children of ParkAreaTree;
    /// each list below pairs with its root in the same way.
    /// </summary>
    [HideInInspector]
    public List<Transform> allParkAreaTreeList = new List<Transform>();
    public Transform ParkAreaParking; //停车场预制体
    [HideInInspector]
    public List<Transform> allarkAreaParkingList = new List<Transform>();
    public Transform EntranceProps; //道具预制体
    [HideInInspector]
    public List<Transform> allEntrancePropsList = new List<Transform>();
    public Transform IndiaLoungeFirstList; //第一个休息室预制体
    [HideInInspector]
    public List<Transform> allIndiaLoungeFirstList = new List<Transform>();
    public Transform IndiaLoungeSecondList; //第二个休息室预制体
    [HideInInspector]
    public List<Transform> allIndiaLoungeSecondList = new List<Transform>();
    public Transform IndiaLoungeThirdList; //第三个休息室预制体
    [HideInInspector]
    public List<Transform> allIndiaLoungeThirdList = new List<Transform>();
    public Transform IndiaLoungeFourthList; //第四个休息室预制体
    [HideInInspector]
    public List<Transform> allIndiaLoungeFourthList = new List<Transform>();
    public Transform IndiaFirstLoungePlus; //第一个休息室cube体
    [HideInInspector]
    public List<Transform> allIndiaFirstLoungePlusList = new List<Transform>();
    public Transform IndiaSecondLoungePlus; //第二个休息室cube体
    [HideInInspector]
    public List<Transform> allIndiaSecondLoungePlusList = new List<Transform>();
    public Transform IndiaThirdLoungePlus; //第三个休息室cube体
    [HideInInspector]
    public List<Transform> allIndiaThirdLoungePlusList = new List<Transform>();
    public Transform IndiaFourthLoungePlus; //第四个休息室cube体
    [HideInInspector]
    public List<Transform> allIndiaFourthLoungePlusList = new List<Transform>();
    private void Awake()
    {
        IndiaEntranceManager.Instance_ = this;

        // Only direct children are collected, in sibling order, so index i in each list matches
        // GetChild(i) on its root at wake time; grandchildren are not included.
        for (int i = 0; i < this.ParkAreaTree.childCount; i++)
        {
            this.allParkAreaTreeList.Add(this.ParkAreaTree.GetChild(i));
        }

        for (int i = 0; i < this.ParkAreaParking.childCount; i++)
        {
            this.allarkAreaParkingList.Add(this.ParkAreaParking.GetChild(i));
        }

        for (int i = 0; i < this.EntranceProps.childCount; i++)
        {
            this.allEntrancePropsList.Add(this.EntranceProps.GetChild(i));
        }

        for (int i = 0; i < this.IndiaLoungeFirstList.childCount; i++)
        {
            this.allIndiaLoungeFirstList.Add(this.IndiaLoungeFirstList.GetChild(i));
        }

        for (int i = 0; i < this.IndiaLoungeSecondList.childCount; i++)
        {
            this.allIndiaLoungeSecondList.Add(this.IndiaLoungeSecondList.GetChild(i));
        }

        for (int i = 0; i < this.IndiaLoungeThirdList.childCount; i++)
        {
            this.allIndiaLoungeThirdList.Add(this.IndiaLoungeThirdList.GetChild(i));
        }

        for (int i = 0; i < this.IndiaLoungeFourthList.childCount; i++)
        {
            this.allIndiaLoungeFourthList.Add(this.IndiaLoungeFourthList.GetChild(i));
        }

        for (int i = 0; i < this.IndiaFirstLoungePlus.childCount; i++)
        {
            this.allIndiaFirstLoungePlusList.Add(this.IndiaFirstLoungePlus.GetChild(i));
        }

        for (int i = 0; i < this.IndiaSecondLoungePlus.childCount; i++)
        {
            this.allIndiaSecondLoungePlusList.Add(this.IndiaSecondLoungePlus.GetChild(i));
        }

        for (int i = 0; i < this.IndiaThirdLoungePlus.childCount; i++)
        {
            this.allIndiaThirdLoungePlusList.Add(this.IndiaThirdLoungePlus.GetChild(i));
        }

        for (int i = 0; i < this.IndiaFourthLoungePlus.childCount; i++)
        {
            this.allIndiaFourthLoungePlusList.Add(this.IndiaFourthLoungePlus.GetChild(i));
        }

        // Called after all eleven lists are filled, inside the same Awake.
        InitManager();
    }

    private void InitManager()
    {
        // Registers the Resources prefab at Prefab2/India_Prefab under the "carCreate_Pool" key
        // with the arguments 5 and true; CarPartCreate creates from this key, so the two strings
        // must stay identical.
        EZPool.Instance.Regist("carCreate_Pool", ResourceLoadPool.Instance.GetPoolPrefab("Prefab2/India_Prefab"), 5, true);
        // BuildingDataManager is initialised here, after the pool is registered. CarPartManager,
        // MachineCallBack and IndiaMachineBase later query it.
        BuildingDataManager.Instance.BuildingDataManagerInit();
    }
}
