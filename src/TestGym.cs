/*
 * Developer test hooks. Each frame only ShowPopup runs: key 1 shows the inspector-chosen canvas
 * through UIManagerK, and key 2 switches on both ad buttons of ShouYeCanvasUI. Awake publishes the
 * component as InstanceK and fills dataSave with a RecruitDomain of type InstanceEnter, effect
 * Time and timeCD 30.
 */
using UnityEngine;
using UnityEngine.UI;
using MelroNia;
using TMPro;
public class TestGym : MonoBehaviour
{
    public int textTimeAD = 5;
    public CanvasTypeK showPanel = CanvasTypeK.OFFLINE;
    public static TestGym InstanceK;

    public Transform followObj;
    public RectTransform rect;
    public GameObject effectBoom;
    public int gongxuNum = 2;
    public BoomAwardType boomType = BoomAwardType.Diamond;
    public RectTransform collectObj;
    public RectTransform texaioObj;
    public TextMeshProUGUI txtTest;

    RectTransform newPos1;
    RectTransform newPos2;
    RecruitDomain dataSave;
    private void Awake()
    {
        InstanceK = this;

        dataSave = new RecruitDomain();
        dataSave.itemType = RecruitItemTypeEnum.InstanceEnter;
        dataSave.effectType = RecruitEffectTypeEnum.Time;
        dataSave.timeCD = 30;
        
    }
    private void Update()
    {
        ShowPopup();
    }

    /// <summary>
    /// On key 1, passes restRoomNum to Canvas_restUI.SetShowWhichRest.
    /// </summary>
    void TestRest(int restRoomNum)
    {
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            Canvas_restUI.InstanceK.SetShowWhichRest(restRoomNum);
        }
    }

    void ShowHeli()
    {
    }

    void ShowPopup()
    {
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            EZSingletonMono<UIManagerK>.Instance.Show(showPanel);
        }
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            ShouYeCanvasUI.Instance.ShowOrHideAdCoin(true);
            ShouYeCanvasUI.Instance.ShowOrHideAdDia(true);
        }
    }

    /// <summary>
    /// Key 1 adds 1000 money with the money burst, key 2 adds 1001 diamonds with the diamond burst,
    /// key 3 adds 300 money with no effect.
    /// </summary>
    void Boom()
    {
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            GlobalData.Instance.AddMoneyK(1000);

            EffectsManager.Instance.ShowMoneyAndDiaBoom(BoomAwardType.Money);
        }
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            GlobalData.Instance.AddDiamond(1001);
            EffectsManager.Instance.ShowMoneyAndDiaBoom(BoomAwardType.Diamond);
        }
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            GlobalData.Instance.AddMoneyK(300);
        }
    }
    public void HideCube()
    {

    }
}
