/*
 * Keeps a loading canvas alive across scenes and runs a progress bar alongside an asynchronous
 * scene load. LoadScene resets the flags and starts a coroutine that waits until Update has pushed
 * the bar past stopValue. The coroutine then loads the scene and sets canContinue once the load
 * reaches 0.9. After that, Update drives the bar to 100 and hides the canvas.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadManager : MonoBehaviour
{
    public static LoadManager Instance;
    public Slider progressor;
    public TextMeshProUGUI versionText;//加载界面的版本号
    public bool canLoadScene3;
    public float stopValue = 60;


    public bool canContinue;
    float progressValue;
    private void Awake()
    {
        // DontDestroyOnLoad keeps this canvas through the scene switch it triggers; without it the
        // bar would vanish mid-load.
        DontDestroyOnLoad(gameObject);
        Instance = this;
        GetComponent<Canvas>().worldCamera = GameObject.Find("UICamera").GetComponent<Camera>();
    }

    private void Start()
    {
        progressValue = 0;
        // Integer division: a 1920-pixel-high screen gives a drag threshold of 38 pixels.
        EventSystem.current.pixelDragThreshold = Screen.height / 50;
        versionText.text = "v" + Application.version;

    }

    /// <summary>
    /// 场景加载
    /// </summary>
    /// <param name="sceneName"></param>
    public void LoadScene(string sceneName)
    {
        gameObject.SetActive(true);
        progressValue = 0;
        canLoadScene3 = false;
        canContinue = false;
        // The object is activated before StartCoroutine because coroutines cannot start on an
        // inactive GameObject.
        StartCoroutine(LoadSceneK(sceneName));
    }
    IEnumerator LoadSceneK(string sceneName)
    {
        while (!canLoadScene3)
        {
            yield return null;
        }
        Debug.Log("开始加载场景");
        //添加一个异步场景的加载
        AsyncOperation ao = SceneManager.LoadSceneAsync(sceneName);
        // The loop exits once the load reports progress of 0.9 or more.
        while (ao.progress < 0.9f)
        {
            yield return null;

        }
        Debug.Log("加载场景over");
        canContinue = true;

    }
    private void Update()
    {
        // At 20 units per second, the bar needs about 3 s to pass the default stopValue of 60. It
        // then stays there until canContinue is set, and afterwards takes about 2 s more to reach
        // 100, which hides the canvas and stops Update.
        if (progressValue <= stopValue)
        {
            progressValue += Time.deltaTime * 20;
            progressor.value = progressValue / 100;
        }
        else
        {
            canLoadScene3 = true;
        }
        if (canContinue)
        {
            progressValue += Time.deltaTime * 20;
            progressor.value = progressValue / 100;
            if (progressValue >= 100)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
