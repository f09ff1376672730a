/*
 * Base for panels: Start caches the child named Root, and SetRootHeight changes only Root's
 * height.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using MelroNia;
using UnityEngine.SceneManagement;


public class UIBaseK : MonoBehaviour
{
    private GameObject root;

    public virtual void Start()
    {
        // Subclasses that override Start must call this. Without a child named Root, Find returns
        // null and this line throws.
        root = transform.Find("Root").gameObject;
    }

    public void SetRootHeight(float h)
    {
        RectTransform rect = root.GetComponent<RectTransform>();
        if (rect != null)
        {
            // Keeps the width and stores the negated height, so h = 100 gives a sizeDelta.y of
            // -100.
            rect.sizeDelta = new Vector2(rect.sizeDelta.x, -h);
        }
        else
        {
            Debug.Log("没有root身上没有 RectTransform ");
        }
    }

}
