/*
 * Shows a fixed number of task rows from the task table. It skips ids in the saved done list, and
 * ids whose names contain any of five fixed substrings. startID is a cursor to the next table id
 * to consider. Init fills the rows starting from id 1, and AddNewTask records a finished id and
 * appends the next task in line after the cursor. allTaskItemList keeps the spawned rows so the
 * status checks can loop over them instead of the config table.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using MelroNia;
using TabToySpace;
using TabToySpace.MelroNia;

public class Canvas_taskUI : MonoBehaviour {

    public static Canvas_taskUI Instance;

    // 控件
    public GameObject gameObj;
    public Transform parent;
    /// <summary>
    /// The inspector value is overwritten with 3 in Start.
    /// </summary>
    public int maxItemCount = 6;

    //记录最小的开始任务ID
    private int startID = 1;
    private int showNum;
    // 存的是已完成任务
    private List<int> taskDoneList;
    // 方便移除共享本地配置、同时也不用每次扫描配置表
    private List<ItemTaskUI> allTaskItemList;
    void Awake() {
        Instance = this;
    }
    void Start() {
        // This runs before the startup id is seeded, so the seed becomes 4.
        maxItemCount = 3;
        taskDoneList = GlobalData.Instance.saveDomain.taskDoneList;

        // -1 marks a start id that was never set.
        if (GlobalData.Instance.saveDomain.taskCreateStartID == -1) {
            GlobalData.Instance.saveDomain.taskCreateStartID = maxItemCount + 1;
        }
        Init();
    }

    private void Init() {
        allTaskItemList = new List<ItemTaskUI>();
        //通过生成maxItemCount个物品，添加展示内容
        startID = 1;
        // 3个
        for (int i = 0; i < maxItemCount; i++) {
            if (taskDoneList.Contains(startID)) {
                startID++;
                i--;
            }
            else {
                TaskData dataC = null;
                EZTable.Instance.GameTable.TaskDataByID.TryGetValue(startID, out dataC);
                if (dataC == null) break;
                // Tasks whose names match are recorded as done. On later runs they are caught by
                // the Contains check above.
                if (dataC.TaskName.IndexOf("更衣室") != -1 ||
                    dataC.TaskName.IndexOf("停车场") != -1 ||
                    dataC.TaskName.IndexOf("入口") != -1 ||
                    dataC.TaskName.IndexOf("车流量") != -1 ||
                    dataC.TaskName.IndexOf("人流量") != -1
                    ) {
                    taskDoneList.Add(startID);
                    startID++;
                    i--;
                }
                else {
                    // 实例化任务
                    GameObject obj = Instantiate(gameObj, parent);
                    ItemTaskUI itemUI = null;
                    //稍后判断出生条件
                    //用于更新
                    if (dataC != null) {
                        itemUI = obj.GetComponent<ItemTaskUI>();
                        //更新UI
                        itemUI.UpdateUI(dataC);
                        allTaskItemList.Add(itemUI);
                    }
                    startID++;
                }
            }
        }
    }

    /// <summary>
    /// 添加新任务
    /// </summary>
    /// <param name="doneID">需要删除的任务ID</param>
    public void AddNewTask(int doneID) {

        // Only records the id; the finished row itself is not removed here.
        taskDoneList.Add(doneID);

        // 遍历添加新项
        TaskData dataC;
        // Moves the cursor past tasks with matching names. Unlike Init, this loop does not check
        // taskDoneList and does not record the skipped ids. If the table runs out, it returns
        // without spawning anything.
        while (true) {
            dataC = null;
            ConfigManager.Instance.config.TaskDataByID.TryGetValue(startID, out dataC);
            if (dataC == null) return;
            if (dataC.TaskName.IndexOf("更衣室") == -1 && dataC.TaskName.IndexOf("停车场") == -1 && dataC.TaskName.IndexOf("入口") == -1 &&
                dataC.TaskName.IndexOf("车流量") == -1 && dataC.TaskName.IndexOf("人流量") == -1) {
                break;
            }
            else {
                startID++;
            }
        }
        GameObject obj = Instantiate(gameObj, parent);
        if (dataC != null) {
            //更新UI
            obj.GetComponent<ItemTaskUI>().UpdateUI(dataC);
            allTaskItemList.Add(obj.GetComponent<ItemTaskUI>());

        }
        // Moves the cursor past the task just added, so the next call starts after it.
        startID++;
    }

    //检查任务的完成状态
    public void CheckTaskStatusAll() {
        if (allTaskItemList == null || allTaskItemList.Count <= 0) {
            return;
        }
        foreach (ItemTaskUI itemTask in allTaskItemList) {
            if (itemTask != null) {
                itemTask.CheckTaskStatus();
            }
        }
    }

    //检查任务红点
    public bool CheckTaskDot() {
        // Refreshes the rows in order and stops at the first finished one, so rows after it are
        // not refreshed on that call.
        if (allTaskItemList == null || allTaskItemList.Count <= 0) {
            return false;
        }
        foreach (ItemTaskUI itemTask in allTaskItemList) {
            if (itemTask != null) {
                itemTask.CheckTaskStatus();
                if (itemTask.isDone) {
                    return true;
                }
            }
        }
        return false;
    }
}
