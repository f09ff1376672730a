/*
 * Builds one page item per SceneData row of the game table, numbered from 1 in enumeration order,
 * and tracks the current page in nowSceneNum. The left and right buttons step nowSceneNum, and
 * UpdateUI clamps it to 1..allNum and sets the arrows on the current item. A buy click stores the
 * scene ID and loads that scene's level.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TabToySpace;

using MelroNia;

public class Canvas_ChangeSceneUI : MonoBehaviour
{
    public static Canvas_ChangeSceneUI Instance;

    public Transform content;
    public GameObject itemObj;
    public ScrollPageTool scrollPageTool1;

    public Button btnLeft;
    public Button btnRight;

    [HideInInspector]
    public int nowSceneNum = 1;

    private Dictionary<int, itemCarUI> allItemsDict = new Dictionary<int, itemCarUI>();

    private int allNum = 2;

    private void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        CreateAllItems();
        allNum = allItemsDict.Count;
        scrollPageTool1.totalPage = allNum;

        // The scroller counts pages from 0, while saved scene numbers start at 1.
        scrollPageTool1.startPage = GlobalData.Instance.saveDomain.sceneNum - 1;

        UpdateUI();

        btnLeft.onClick.AddListener(Btn_Left_Click);
        btnRight.onClick.AddListener(Btn_Right_Click);
    }

    private void Btn_Right_Click()
    {
        nowSceneNum++;

        UpdateUI();
    }

    public void Btn_Buy_Click(SceneData datac)
    {
        GlobalData.Instance.saveMultiDomain.sceneNum = datac.ID;

        Debug.Log("  你将要切换到的场景是： " + datac.ID);
        LoadManager.Instance.LoadScene(datac.sceneLevelName);
    }

    /// <summary>
    /// Clamps num to [1, allNum]. Example with 3 scenes: 4 becomes 3 and 0 becomes 1.
    /// </summary>
    private void SafeNowNum(ref int num)
    {
        if (num >= allNum)
        {
            num = allNum;
        }

        if (num <= 1)
        {
            num = 1;
        }
    }

    private void Btn_Left_Click()
    {
        nowSceneNum--;

        UpdateUI();
    }

    private void CreateAllItems()
    {
        int count = 1;
        foreach (SceneData item in EZSingleton<TabToySpace.MelroNia.EZTable>.Instance.GameTable.SceneDataByID.Values)
        {
            itemCarUI itemUI = Instantiate(itemObj, content).GetComponent<itemCarUI>();
            itemUI.sceneNum = count;
            itemUI.UpdateUI(item);
            allItemsDict.Add(count++, itemUI);
        }
    }

    public void UpdateUI()
    {
        SafeNowNum(ref nowSceneNum);
        ShowArrows();
    }

    /// <summary>
    /// Only the current item's arrows are set. A single scene shows none, the first page shows only
    /// the right arrow, the last only the left, and middle pages show both.
    /// </summary>
    private void ShowArrows()
    {
        if (allNum < 2)
        {
            allItemsDict[nowSceneNum].UpdateArrow(false, false);
        }
        else if (nowSceneNum == 1)
        {
            allItemsDict[nowSceneNum].UpdateArrow(false, true);
        }
        else if (nowSceneNum > 1 && nowSceneNum < allNum)
        {
            allItemsDict[nowSceneNum].UpdateArrow(true, true);
        }
        else if (nowSceneNum == allNum)
        {
            allItemsDict[nowSceneNum].UpdateArrow(true, false);
        }
    }

    internal void GuidBuyScene()
    {
        // Needs at least two scenes, since key 2 is the second item created.
        allItemsDict[2].Btn_Buy_Click();
    }
}
