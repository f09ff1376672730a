// The loading scene's chain (LoadK, LoadManager) on the shipped data.
using System;
using System.IO;
using System.Linq;
using MelroNia;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

public class LoadTests
{
    /// <summary>
    /// Each test gets cleared singletons and its own new save folder, named from a 32-digit GUID,
    /// so no save from another test is read.
    /// </summary>
    static void NewWorld()
    {
        StandIn.Reset();
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), "data-" + Guid.NewGuid().ToString("N")));
    }

    /// <summary>
    /// The two map scenes hold only a marker object, so the tests judge a load only by which scene
    /// ends up active.
    /// </summary>
    static void PlaceLoadingScene()
    {
        // As the loading scene holds them: the UI camera, the loader canvas with LoadManager, LoadK.
        StandIn.RegisterScene("Load", () =>
        {
            new GameObject("UICamera").AddComponent<Camera>();
            new GameObject("Canvas_Load").AddComponent<Canvas>().gameObject.AddComponent<LoadManager>();
            new GameObject("LoadK").AddComponent<LoadK>();
            new GameObject("EventSystem").AddComponent<EventSystem>();
        });
        StandIn.RegisterScene("GameScene", () => new GameObject("map1"));
        StandIn.RegisterScene("india_new", () => new GameObject("map2"));
    }

    [Fact]
    public void LoadingSceneLoadsTheTablesAndOpensTheFirstMap()
    {
        NewWorld();
        PlaceLoadingScene();
        StandIn.Start("Load");
        StandIn.Run(6);
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
        // Six seconds is enough for the chain to load the tables; the last upgrade item read here
        // is the one FacilityTests sets as the max level.
        Assert.Equal(15, ConfigManager.Instance.GetUpgradeLastItemData("底盘").idXL);
    }

    [Fact]
    public void LoadingSceneOpensTheSecondMapForASaveInScene2()
    {
        NewWorld();
        // Written after NewWorld and before the scene starts, so the record lands in the fresh
        // folder the loader then reads.
        EZSave.Instance.InitRecord("qcdh");
        EZSave.Instance.SaveRecord("king123", new SaveSceneDomain { sceneNum = 2 });
        PlaceLoadingScene();
        StandIn.Start("Load");
        StandIn.Run(6);
        Assert.Equal("india_new", SceneManager.GetActiveScene().name);
    }
}
