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

    private GameObject cam1;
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

    private GameObject GetShowCanvas(CanvasTypeK type1)
    {
        if (!canvasNameDict.ContainsKey(type1))
        {
            Debug.LogError("没有这个类型的画布:  "+type1);
            return null;
        }
        if (!canvasObjDict.ContainsKey(type1))
        {
            string path = "ui/canvas/" + canvasNameDict[type1];
            GameObject prefabRes = EZResource.Instance.LoadRes<GameObject>(path, false);
            if (prefabRes == null)
            {
                Debug.LogError("你没有这个类型的画布预制体:  " + type1);
                return null;
            }
            GameObject tmp = null;
            if (type1 == CanvasTypeK.POPUP
                || type1 == CanvasTypeK.OFFLINE
                || type1 == CanvasTypeK.SETTING
                )
            {
                 tmp =  GameObject.Instantiate(prefabRes, popupParent);
                tmp.SetActive(true);
                canvasObjDict.Add(type1, tmp);
            }
            else
            {
                 tmp = GameObject.Instantiate(prefabRes, normalParent);
                tmp.SetActive(true);
                canvasObjDict.Add(type1, tmp);
            }
         
            return tmp;
        }
        canvasObjDict[type1].SetActive(true);
        return canvasObjDict[type1];
    }

    public GameObject HideCanvas(CanvasTypeK type1)
    {
        if (!canvasObjDict.ContainsKey(type1))
        {
            Debug.Log("隐藏界面出错 ui字典里面没有这个ui 类型："+type1);
            return null;
        }
        return canvasObjDict[type1];
    }

    public void Show(CanvasTypeK type1)
    {
        if (canvasQueue != null && !canvasQueue.Contains(type1))
        {
            foreach (var item in canvasQueue)
            {
                Hide(item, false,0.4f);
            }
            canvasQueue.Clear();
            canvasQueue.Enqueue(type1);
        }

        cam1 = this.GetShowCanvas(type1);
        CanvasAnimationManager script = cam1.GetComponent<CanvasAnimationManager>();
        if (type1==CanvasTypeK.DATAGET)
        {
            if (Canvas_DataGetUI.Instance)
            {
                Canvas_DataGetUI.Instance.Init();
            }
        }
        var temp1 = cam1.GetComponent<EnableDisableK>();
        if (temp1!=null)
        {
            temp1.EnableK();
        }
       
        if (script != null)
        {
            script.Show();
            script.ShowK();
        }
    }

    public void Hide(CanvasTypeK type1, bool canRemove = true
        , float waitTime = 0.4f)
    {
        if (canvasQueue != null
            && canvasQueue.Contains(type1)
            && canRemove)
        {
       
            canvasQueue.Dequeue();
        }

        cam1 = EZSingletonMono<UIManagerK>.Instance.HideCanvas(type1);
        if (cam1!=null)
        {
            EZSingletonMono<AnimationManagerK>.Instance.needHideObj = cam1.gameObject;
            CanvasAnimationManager script = cam1.GetComponent<CanvasAnimationManager>();
            if (script != null)
            {
                script.Show();
                script.HideK();
            }
            else
            {
                cam1.SetActive(false);
            }
           
        }
        Canvas_TopUI.InstanceK.ShowWithBg(true);
       
    }
}
