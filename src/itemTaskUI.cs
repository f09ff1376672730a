/*
 * One task row. UpdateUI binds the task text and reward icon. Start and CheckTaskStatus ask
 * TaskManager for completion and progress and enable the claim button only when the task is done.
 * Claiming pays the reward, clears the done ID, asks Canvas_taskUI for a new task and destroys the
 * row.
 */
using MelroNia;
using TabToySpace;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ItemTaskUI : MonoBehaviour
{
	public Button btnGet;
	public TextMeshProUGUI taskName;

	public TextMeshProUGUI taskDes;
	public TextMeshProUGUI txtReward;

	public Slider slider3;
	public TextMeshProUGUI txtSlider;

	public Image imgDia;
	public Image imgCoin;

	TaskData data1;
	private float sVal;
	[System.NonSerialized]
	public bool isDone;
    public void CheckTaskStatus()
    {
        if (data1 is null)
        {
			return;
        }
		// IsDone also writes progress into sVal by ref; it drives the slider and the percent text,
		// so 0.5 shows as 50%.
		isDone = TaskManager.IsDone(data1, ref sVal);
		slider3.value = sVal;
		txtSlider.text = sVal.ToString("P0");
		if (isDone)
		{
			btnGet.GetComponent<Image>().color = EZSingletonMono<UIManagerK>.Instance.red;
			btnGet.enabled = true;
			// Finished tasks are registered with GlobalData here; the same check in Start does not
			// register them.
			GlobalData.Instance.AddTaskDoneID(data1.ID);

		}
		else
		{
			btnGet.GetComponent<Image>().color = EZSingletonMono<UIManagerK>.Instance.gray;
			btnGet.enabled = false;
		}
	}
    // Use this for initialization
    void Start()
	{
		btnGet.onClick.AddListener(Btn_Get_Click);
        if (data1 is null)
        {
			return;
        }
		isDone = TaskManager.IsDone(data1, ref sVal);
		slider3.value = sVal;
		txtSlider.text = sVal.ToString("P0");
		if (isDone)
		{
			btnGet.GetComponent<Image>().color = EZSingletonMono<UIManagerK>.Instance.red;
			btnGet.enabled = true;
		}
		else
		{
			btnGet.GetComponent<Image>().color = EZSingletonMono<UIManagerK>.Instance.gray;
			btnGet.enabled = false;
		}



	}
	public void UpdateUI(TabToySpace.TaskData data)
	{
		data1 = data;
		taskDes.text = EZLocalization.Instance.GetRightLanguage(data1.desKey);
		taskName.text = EZLocalization.Instance.GetRightLanguage(data1.titleKey);
		txtReward.text = EZNumber.serializeNumber((System.Numerics.BigInteger)data1.Reward);


		// MoneyType 1 means coins; any other value is treated as diamonds, both here and in
		// Btn_Get_Click.
		if (data1.MoneyType == 1)
		{
			imgCoin.enabled = true;
			imgDia.enabled = false;
		}
		else
		{
			imgCoin.enabled = false;
			imgDia.enabled = true;
		}

	}
	private void Btn_Get_Click()
	{
		if (data1.MoneyType == 1)
		{
			GlobalData.Instance.AddMoneyK((System.Numerics.BigInteger)data1.Reward);
			EffectsManager.Instance.ShowMoneyAndDiaBoom(BoomAwardType.Money);
		}
		else
		{
			// Diamonds are added as an int, while money uses BigInteger.
			GlobalData.Instance.AddDiamond((int)data1.Reward);
			EffectsManager.Instance.ShowMoneyAndDiaBoom(BoomAwardType.Diamond);
		}
		// Clears the done ID registered in CheckTaskStatus, then requests a follow-up for this
		// task ID and destroys the row; its OnDestroy removes the click listener.
		GlobalData.Instance.RemoveTaskDoneID(data1.ID);
		Canvas_taskUI.Instance.AddNewTask(data1.ID);
		Destroy(gameObject);
	}

	private void OnDestroy()
	{
		btnGet.onClick.RemoveListener(Btn_Get_Click);
	}

	// Update is called once per frame
	void Update()
	{
	}
}
