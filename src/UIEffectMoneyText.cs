/*
 * A floating money label that rises from a world object and fades out, then returns itself to the
 * pool. StartMoneyText sets the text, parents the label under the UI root and shows it. Update
 * animates and repositions it only while the followed point is on screen, and a 3-second timer
 * removes it regardless. OnComplete restores the offset, delay and colour so a pooled instance
 * starts fresh on reuse.
 */
using System.Numerics;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using MelroNia;
using Vector2 = UnityEngine.Vector2;

public class UIEffectMoneyText : UIEffectBase
{
    private TextMeshProUGUI moneyText;
    private BigInteger moneyInt;
    private string moneyString;
    private bool isAnimating;
    private Vector2 offSet;
    private Vector2 offSetOrigin;
    private float delayTime;
    private Color colorOrigin;
    private Color fadeOutColor;
    private float forceRemoveTime = 3f;
    private float addForceRemoveTime;


    void Awake()
    {
        base.Awake();
        moneyText = GetComponent<TextMeshProUGUI>();
        colorOrigin = moneyText.color;
        fadeOutColor = new Color(moneyText.color.r, moneyText.color.g, moneyText.color.b, 0);
        offSetOrigin = new Vector2(0, 0);
    }

    public void StartMoneyText(string money)
    {
        moneyText.text = money;
        isAnimating = true;
        _rectTransform.SetParent(EffectsManager.Instance.UIRoot, false);
        UpdatePosition();
        _gameObject.SetActive(true);
    }

    //class 持续更新
    void Update()
    {
        if (isAnimating)
        {
            //相机中显示时才显示效果
            if (EZSingletonMono<EZCamera>.Instance.IsInMainCamera(followTransform.position))
            {
                AnimateMoneyText();
                UpdatePosition(offSet);
            }

            addForceRemoveTime += Time.deltaTime;
            if (addForceRemoveTime >= forceRemoveTime)
            {
                addForceRemoveTime = 0;
                OnComplete();
            }
        }
    }

    //动画
    private void AnimateMoneyText()
    {
        // Lerping by deltaTime each frame eases the offset toward 80 units up, covering a share of
        // the remaining distance each frame.
        offSet = Vector2.Lerp(offSet, new Vector2(0f, 80), Time.deltaTime);
        delayTime += Time.deltaTime;
        // After half a second of visible time the alpha eases toward zero; once it drops below 0.1
        // the label completes early.
        if (delayTime > 0.5)
        {
            moneyText.color = Color.Lerp(moneyText.color, fadeOutColor, Time.deltaTime * 2);
        }

        if (moneyText.color.a < 0.1)
        {
            OnComplete();
        }
    }

    void OnComplete()
    {
        isAnimating = false;
        addForceRemoveTime = 0;
        offSet = offSetOrigin;
        delayTime = 0;
        moneyText.color = colorOrigin;
        MelroNia.EZSingletonMono<MelroNia.EZPool>.Instance.Destory(_gameObject);
    }
}
