/*
 * Opens and closes the game's UI canvases by type. Awake builds the map from type to prefab name
 * and finds the parent transforms and the UI camera by scene object name. GetShowCanvas loads a
 * canvas prefab from ui/canvas/ on first request, instantiates it under the popup or normal parent
 * and caches it; later requests only reactivate the cached object. Show tracks the current type in
 * a queue and hides the previously queued canvases before opening a new type. Hide plays a
 * canvas's hide animation when it has a CanvasAnimationManager and otherwise deactivates it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MelroNia;
using UnityEngine.Events;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

public class UIManagerK : EZSingletonMono<UIManagerK>
{
    public float space4;
    public float space2;
    public Color red;
    public Color purple;
    public Color gray;
    public Color white;
    public GameObject guidHideObj;


    private Dictionary<CanvasTypeK, string> canvasNameDict;
    private Dictionary<CanvasTypeK, GameObject> canvasObjDict;
    private Transform UIParent;
    private Transform normalParent;
    private Transform popupParent;
    [HideInInspector]
    public Camera uicam;

    private GameObject canvasObj;
    /// <summary>
    /// After any Show of a new type, the queue holds just that one type.
    /// </summary>
    private Queue<CanvasTypeK> canvasQueue;
    
    void Awake()
    {
        SetDict();
        GetUIParent();
        GetUICam();
        canvasQueue = new Queue<CanvasTypeK>();
        canvasQueue.Clear();
    }

    private void Start()
    {
        SetGuidHideCanvas();
    }

    /// <summary>
    /// guidHideObj is active exactly when the save marks the guide as finished. Start applies this
    /// once, and the method is public so it can be reapplied later.
    /// </summary>
    public void SetGuidHideCanvas()
    {
        if (GlobalData.Instance.saveDomain.guidDomain.isOverGuid)
        {
            guidHideObj.SetActive(true);
        }
        else
        {
            guidHideObj.SetActive(false);
        }
    }

    void GetUICam()
    {
        uicam = GameObject.Find("UICamera").GetComponent<Camera>();
        
        if (uicam == null)
        {
            Debug.Log("没有找见uicamera");
        }
    }

    void GetUIParent()
    {
        // GameObject.Find matches active scene objects by name, so the GUI, normal and popup
        // objects must exist and be active when Awake runs.
        UIParent = GameObject.Find("GUI").transform;
        normalParent = GameObject.Find("normal").transform;
        popupParent = GameObject.Find("popup").transform;
        if (UIParent == null
            || normalParent == null
            || popupParent == null
            )
        {
            Debug.Log("没有找见UI的父物体");
        }
    }

    /// <summary>
    /// Each CanvasTypeK must be added here before it can be shown, since GetShowCanvas rejects
    /// types with no name. The last four entries use the enum member's name as the prefab name, so
    /// renaming such a member also requires renaming its prefab.
    /// </summary>
    void SetDict()
    {
        canvasNameDict = new Dictionary<CanvasTypeK, string>();
        canvasNameDict.Clear();
        canvasObjDict = new Dictionary<CanvasTypeK, GameObject>();
        canvasObjDict.Clear();

        canvasNameDict.Add(CanvasTypeK.SHOUYE,"Canvas_shouye");
        canvasNameDict.Add(CanvasTypeK.BUILD,"Canvas_build");
        canvasNameDict.Add(CanvasTypeK.TASK,"Canvas_task");
        canvasNameDict.Add(CanvasTypeK.RUKOU,"Canvas_rukou");
        canvasNameDict.Add(CanvasTypeK.OFFLINE,"Canvas_offline");
        canvasNameDict.Add(CanvasTypeK.SETTING,"Canvas_Setting");
        canvasNameDict.Add(CanvasTypeK.CHANGESCENE,"Canvas_ChangeScene");
        canvasNameDict.Add(CanvasTypeK.DATAGET,"Canvas_dataGet");
        canvasNameDict.Add(CanvasTypeK.REST,"Canvas_rest");
        canvasNameDict.Add(CanvasTypeK.UPGRADE,"Canvas_Upgrade");
        canvasNameDict.Add(CanvasTypeK.PARK,"Canvas_Park");
        canvasNameDict.Add(CanvasTypeK.POPUP,"Canvas_popup");
        canvasNameDict.Add(CanvasTypeK.RECRUIT,"Canvas_recruit");
        canvasNameDict.Add(CanvasTypeK.SHOP,"Canvas_shop");
        canvasNameDict.Add(CanvasTypeK.Canvas_GengYiShi,CanvasTypeK.Canvas_GengYiShi.ToString());
        canvasNameDict.Add(CanvasTypeK.Canvas_gym,CanvasTypeK.Canvas_gym.ToString());
        canvasNameDict.Add(CanvasTypeK.Canavs_AD,CanvasTypeK.Canavs_AD.ToString());
        canvasNameDict.Add(CanvasTypeK.Canvas_restMap2,CanvasTypeK.Canvas_restMap2.ToString());
    }

    /// <summary>
    /// Returns null when the type is unmapped or its prefab fails to load. Both failures log an
    /// error, and nothing is cached, so the next call tries the load again.
    /// </summary>
    private GameObject GetShowCanvas(CanvasTypeK type)
    {
        if (!canvasNameDict.ContainsKey(type))
        {
            Debug.LogError("没有这个类型的画布:  "+type);
            return null;
        }
        if (!canvasObjDict.ContainsKey(type))
        {
            string path = "ui/canvas/" + canvasNameDict[type];
            GameObject prefabRes = EZResource.Instance.LoadRes<GameObject>(path, false);
            if (prefabRes == null)
            {
                Debug.LogError("你没有这个类型的画布预制体:  " + type);
                return null;
            }
            GameObject newCanvas = null;
            // Only POPUP, OFFLINE and SETTING go under the popup parent; every other canvas goes
            // under the normal parent.
            if (type == CanvasTypeK.POPUP
                || type == CanvasTypeK.OFFLINE
                || type == CanvasTypeK.SETTING
                )
            {
                 newCanvas =  GameObject.Instantiate(prefabRes, popupParent);
                newCanvas.SetActive(true);
                canvasObjDict.Add(type, newCanvas);
            }
            else
            {
                 newCanvas = GameObject.Instantiate(prefabRes, normalParent);
                newCanvas.SetActive(true);
                canvasObjDict.Add(type, newCanvas);
            }
         
            return newCanvas;
        }
        canvasObjDict[type].SetActive(true);
        return canvasObjDict[type];
    }

    /// <summary>
    /// Despite its name, this only looks up the cached canvas and does not deactivate it. It
    /// returns null if the canvas was never created.
    /// </summary>
    public GameObject HideCanvas(CanvasTypeK type)
    {
        if (!canvasObjDict.ContainsKey(type))
        {
            Debug.Log("隐藏界面出错 ui字典里面没有这个ui 类型："+type);
            return null;
        }
        return canvasObjDict[type];
    }

    /// <summary>
    /// Opening a type that is not queued first hides every queued canvas, then makes the new type
    /// the only entry. Reopening the type already queued skips the hiding and just reactivates it.
    /// </summary>
    public void Show(CanvasTypeK type)
    {
        if (canvasQueue != null && !canvasQueue.Contains(type))
        {
            foreach (var item in canvasQueue)
            {
                // canRemove is false so that Hide does not dequeue while the foreach enumerates
                // the queue; changing a Queue during enumeration throws.
                Hide(item, false,0.4f);
            }
            canvasQueue.Clear();
            canvasQueue.Enqueue(type);
        }

        canvasObj = this.GetShowCanvas(type);
        CanvasAnimationManager script = canvasObj.GetComponent<CanvasAnimationManager>();
        // The data panel's singleton is refreshed on each show, but only if it already exists.
        if (type==CanvasTypeK.DATAGET)
        {
            if (Canvas_DataGetUI.Instance)
            {
                Canvas_DataGetUI.Instance.Init();
            }
        }
        var enableDisable = canvasObj.GetComponent<EnableDisableK>();
        if (enableDisable!=null)
        {
            enableDisable.EnableK();
        }
       
        if (script != null)
        {
            script.Show();
            script.ShowK();
        }
    }

    public void Hide(CanvasTypeK type, bool canRemove = true
        , float waitTime = 0.4f)
    {
        if (canvasQueue != null
            && canvasQueue.Contains(type)
            && canRemove)
        {
       
            // Dequeue removes the front entry; since Show leaves at most one entry, this is the
            // entry just found.
            canvasQueue.Dequeue();
        }

        canvasObj = EZSingletonMono<UIManagerK>.Instance.HideCanvas(type);
        if (canvasObj!=null)
        {
            // AnimationManagerK is handed the canvas so that it can be deactivated once the hide
            // animation ends.
            EZSingletonMono<AnimationManagerK>.Instance.needHideObj = canvasObj.gameObject;
            CanvasAnimationManager script = canvasObj.GetComponent<CanvasAnimationManager>();
            if (script != null)
            {
                script.Show();
                script.HideK();
            }
            else
            {
                canvasObj.SetActive(false);
            }
           
        }
        // Runs on every Hide, including calls for types that were never opened.
        Canvas_TopUI.InstanceK.ShowWithBg(true);
       
    }
}
