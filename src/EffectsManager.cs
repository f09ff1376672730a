/*
 * Central entry for visual effects, reached through the static Instance set in Awake. Awake
 * registers a pool entry for every EffectEnum value, loaded from Resources by enum name, and
 * registers the Spine click, level-up and icon effects. World effects come from the pool and
 * follow or sit at a transform. UI Spine effects are parented under a RectTransform, play one
 * animation and return to the pool after half a second. The money/diamond boom is instantiated,
 * not pooled.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using MelroNia;

public class EffectsManager : MonoBehaviour
{
    /// <summary>
    /// Assigned with no duplicate check, so with several instances, the last one to wake is used.
    /// </summary>
    public static EffectsManager Instance;

    public RectTransform UIRoot;

    public RectTransform coinCollectPos;
    public RectTransform diaCollectPos;

    private string effectPrefabPath = "Prefabs/Effects/";

    // 爆炸特效预制体
    public GameObject effectBoom;

    // UI控件点击特效
    [HideInInspector]
    public GameObject clickEF;

    [HideInInspector]
    public GameObject clickEFBuild;
    // UI数值提升特效
    private GameObject propertyLvUpEF;
    // UI图标激活特效
    private GameObject iconLvUpEF;
    // 爆炸特效的父对象
    public RectTransform rectBoomParent;
    // 钻石的爆炸终点
    public Transform diaTrans;

    public Transform moneyTrans;


    void Awake() {
        Instance = this;
        RegistAllEffects();
        GetKingEffects();
    }

    /// <summary>
    /// 显示金币文字
    /// </summary>
    /// <param name="followTransform"></param>
    public void ShowMoneyText(Transform followTransform, string moneyString) {
        // Unlike ActionEffectMoneyText, the string is shown as given, with no "+" added.
        Instance.ShowWorldUIEffect(followTransform, EffectEnum.MoneyText).GetComponent<UIEffectMoneyText>().StartMoneyText(moneyString);
    }

    void RegistAllEffects() {
        // The enum name is both the pool key and the prefab name, e.g. EffectEnum.MoneyBlast loads
        // Prefabs/Effects/MoneyBlast under key "MoneyBlast".
        foreach (var effect in System.Enum.GetValues(typeof(EffectEnum))) {
            EZSingletonMono<EZPool>.Instance.Regist(effect.ToString(), Resources.Load(effectPrefabPath + effect.ToString()) as GameObject, 2, true);
        }
    }

    /// <summary>
    /// 显示UI物体跟随的特效
    /// </summary>
    /// <returns></returns>
    public GameObject ShowWorldUIEffect(Transform followTransform, EffectEnum effectEnum) {
        // The pooled prefab needs an IFollowTransform component; it tracks followTransform through
        // that rather than being parented.
        GameObject go = EZSingletonMono<EZPool>.Instance.Create(effectEnum.ToString());
        go.GetComponent<IFollowTransform>().SetFollowTransform(followTransform);
        return go;
    }

    /// <summary>
    /// 显示3d粒子特效
    /// </summary>
    /// <param name="followTransform"></param>
    /// <param name="effectEnum"></param>
    /// <param name="isFollow"></param>
    public GameObject ShowWorldParticleEffect(Transform followTransform, EffectEnum effectEnum, bool isFollow = false) {
        GameObject go = EZSingletonMono<EZPool>.Instance.Create(effectEnum.ToString());
        // Only the position is copied; with isFollow, the effect is also parented while keeping
        // its world position, so it moves with the target afterwards.
        go.transform.position = followTransform.position;
        if (isFollow) {
            go.transform.SetParent(followTransform, true);
        }
        return go;
    }

    public void ShowMoneyAndDiaBoom(BoomAwardType typeBoom = BoomAwardType.Money) {
        // 隐藏对应鼠标图标，以显示该图标增减效果
        if (typeBoom == BoomAwardType.Money) {
            // Sets the Canvas_TopUI flag for the matching top-bar icon; any other BoomAwardType
            // changes neither flag.
            Canvas_TopUI.InstanceK.isCanShowCoin = false;
        } else if (typeBoom == BoomAwardType.Diamond) {
            Canvas_TopUI.InstanceK.isCanShowDiamond = false;
        }

        EZAudio.PlayOnShortSound(GlobalData.Instance.dirPathSound + GlobalData.Instance.soundBtnBoom, 1f);

        // Instantiated, not pooled, under rectBoomParent, then reset to the local origin and unit
        // scale before BoomAward.Init takes over.
        var boomObj = GameObject.Instantiate(effectBoom, rectBoomParent);
        boomObj.transform.localPosition = Vector3.zero;
        boomObj.transform.localScale = Vector3.one;
        var boom = boomObj.GetComponent<BoomAward>();
        boom.Init(typeBoom, 8);
    }

    private void GetKingEffects() {
        // UI点击反馈
        clickEF = Resources.Load<GameObject>("Effects/Spine_BtnClickCommon");
        // One click prefab backs separate pool keys for single and repeated clicks, and another
        // key for buildings below.
        EZSingletonMono<EZPool>.Instance.Regist("UIStarEffect_Danji", clickEF, 3, true);
        EZSingletonMono<EZPool>.Instance.Regist("UIStarEffect_Lianji", clickEF, 5, true);

        // 建筑点击反馈
        clickEFBuild = Resources.Load<GameObject>("Effects/Spine_BtnClickCommon");
        EZSingletonMono<EZPool>.Instance.Regist("UIStarEffect_Build", clickEFBuild, 5, true);

        // 数值提升反馈
        propertyLvUpEF = Resources.Load<GameObject>("Effects/Spine_PropertyCircle");
        EZSingletonMono<EZPool>.Instance.Regist("UICircleEffect", propertyLvUpEF, 5, true);

        // 图标激活反馈
        iconLvUpEF = Resources.Load<GameObject>("Effects/Spine_IconLvUp");
        EZSingletonMono<EZPool>.Instance.Regist("UIIconEffect", iconLvUpEF, 1, true);

    }

    private Vector3 uiStarEffectScale = new Vector3(0.55f, 0.55f, 0.55f);
    private Vector3 uiStarEffectScale_Build = new Vector3(0.55f, 0.55f, 0.55f);


    public void ShowUIStarEffect(RectTransform parent, bool isDanji = true) {
        ShowUIStarEffect_Spine(parent, isDanji);
    }


    // 创建2DSpine特效对象
    SkeletonGraphic _skeletonGraphicStar;
    public void ShowUIStarEffect_Spine(RectTransform parent, bool isDanji) {
        // The branches differ only in pool key, so single and repeated clicks draw from separate
        // pools of the same prefab.
        if (isDanji) {
            GameObject effect = EZSingletonMono<EZPool>.Instance.Create("UIStarEffect_Danji");
            effect.transform.SetParent(parent, false);
            // rect.center is in the parent's local space, so the effect sits at the centre of the
            // parent's rect.
            effect.transform.localPosition = parent.rect.center;
            _skeletonGraphicStar = effect.GetComponent<SkeletonGraphic>();
            // Re-initializing the SkeletonGraphic makes a reused pooled object start from a fresh
            // skeleton.
            _skeletonGraphicStar.Initialize(true);
            effect.transform.localScale = uiStarEffectScale;
            // Plays "dianji" once on track 0, without looping.
            _skeletonGraphicStar.AnimationState.SetAnimation(0, "dianji", false);
            effect.SetActive(true);
            StartCoroutine(ShowUIStarEffect_Complete(effect));
        } else {
            GameObject effect = EZSingletonMono<EZPool>.Instance.Create("UIStarEffect_Lianji");
            effect.transform.SetParent(parent, false);
            effect.transform.localPosition = parent.rect.center;
            _skeletonGraphicStar = effect.GetComponent<SkeletonGraphic>();
            _skeletonGraphicStar.Initialize(true);
            effect.transform.localScale = uiStarEffectScale;
            _skeletonGraphicStar.AnimationState.SetAnimation(0, "dianji", false);
            effect.SetActive(true);
            StartCoroutine(ShowUIStarEffect_Complete(effect));
        }
    }


    // 建筑点击特效的缩放
    public void ShowUIStarEffect_Build(RectTransform parent) {
        GameObject effect = EZSingletonMono<EZPool>.Instance.Create("UIStarEffect_Build");
        effect.transform.SetParent(parent, false);
        effect.transform.localPosition = parent.rect.center;
        _skeletonGraphicBuild = effect.GetComponent<SkeletonGraphic>();
        _skeletonGraphicBuild.Initialize(true);
        effect.transform.localScale = uiStarEffectScale_Build;

        _skeletonGraphicBuild.AnimationState.SetAnimation(0, "dianji", false);
        effect.SetActive(true);
        StartCoroutine(ShowUIStarEffect_Complete(effect));
    }

    /// <summary>
    /// One wait object is shared by every return coroutine.
    /// </summary>
    WaitForSeconds _waitForSeconds_UIStar = new WaitForSeconds(0.5f);

    // 特效播放协程
    IEnumerator ShowUIStarEffect_Complete(GameObject effect) {
        // Every UI effect returns to the pool after 0.5 seconds, whatever its animation length.
        yield return _waitForSeconds_UIStar;
        EZSingletonMono<EZPool>.Instance.Destory(effect);
    }


    Vector3 uiStarEffectScale_Circle = Vector3.one;
    /// <summary>
    /// These fields hold only the last graphic used, and each call overwrites them.
    /// </summary>
    SkeletonGraphic _skeletonGraphicBuild;
    SkeletonGraphic _skeletonGraphicCircle;
    // 数值提升特效添加实现函数
    public void ShowUICircleEffect(RectTransform parent) {
        ShowUICircleEffect_Spine(parent);
    }

    // 2DSpine
    public void ShowUICircleEffect_Spine(RectTransform parent) {
        GameObject effect = EZSingletonMono<EZPool>.Instance.Create("UICircleEffect");
        effect.transform.SetParent(parent, false);
        effect.transform.localPosition = parent.rect.center;
        _skeletonGraphicCircle = effect.GetComponent<SkeletonGraphic>();
        _skeletonGraphicCircle.Initialize(true);
        effect.transform.localScale = uiStarEffectScale_Circle;

        // The circle effect plays "grey" once.
        _skeletonGraphicCircle.AnimationState.SetAnimation(0, "grey", false);
        effect.SetActive(true);
        StartCoroutine(ShowUIStarEffect_Complete(effect));
    }

    // UI图标激活特效实现函数
    public void ShowIconLvUpEffect(RectTransform parent) {
        GameObject effect = EZSingletonMono<EZPool>.Instance.Create("UIIconEffect");
        effect.transform.SetParent(parent, false);
        effect.transform.localPosition = parent.rect.center;
        // The icon effect uses a fixed 0.7 scale and, unlike the other UI effects, is not
        // re-initialized.
        effect.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        effect.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, "animation", false);
        effect.SetActive(true);
        StartCoroutine(ShowUIStarEffect_Complete(effect));
    }
}
