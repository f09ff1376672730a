/*
 * On start, initialises the shared managers and reads the saved scene record. It chooses which
 * scene to load from the record, hands that scene to LoadManager and then sends the two network
 * requests.
 */
using UnityEngine;
using MelroNia;

#region 存储场景
/// <summary>
/// 存储场景
/// </summary>
public class LoadK : MonoBehaviour
{
    /// <summary>
    /// 保存的场景名称
    /// </summary>
    public string sceneName;

    /// <summary>
    /// 每个场景所有升级建筑的数据
    /// </summary>
    private SaveSceneDomain scenesDomain;

    private void Start()
    {
        MelroNiaManager.Init();
        ConfigManager.Instance.Init();
        SaveSceneDomain scenesDomain = EZSave.Instance.LoadRecord<SaveSceneDomain>("king123");
        if (scenesDomain != null)
        {
            this.scenesDomain = scenesDomain; 
        }
        // A missing record, or any sceneNum other than 2, falls back to GameScene;
        // LoadManager.Instance must already have been set by its own Awake.
        if (this.scenesDomain != null && this.scenesDomain.sceneNum == 2)
        { 
            sceneName = "india_new";
        }
        else
        { 
            sceneName = "GameScene";
        }
        LoadManager.Instance.LoadScene(sceneName);
        EZNetworkUtil.Instance.PostAdConfig();
        EZNetworkUtil.Instance.PostStart();
    }
}
#endregion
