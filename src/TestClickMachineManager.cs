/*
 * When canBorn is set at Awake, instantiates each clickObj prefab under the child named add of
 * scene object level followed by its index plus one. For example, index 0 goes under level1.
 * Missing objects are skipped.
 */
using UnityEngine;

public class TestClickMachineManager : MonoBehaviour
{
    public GameObject[] clickObj;
    public bool canBorn = false;
    
    void Awake()
    {
        AddMachineClick();
    }
    private void AddMachineClick()
    {
        if (!canBorn) return;
        for (int i = 0; i < clickObj.Length; i++)
        {
            GameObject levelObj = GameObject.Find("level" + (i + 1));
            if (levelObj == null) continue;
            Transform clickTran = levelObj.transform.Find("add");
            if (clickTran == null) continue;
            GameObject.Instantiate(clickObj[i], clickTran);
        }
    }
}
