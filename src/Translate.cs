/*
 * Shows on its UILabel the string at TranslateIndex in UserManage's string list. The label is
 * filled in Awake and again on each SetIndex, so the index must lie within that list.
 */
using UnityEngine;

public class Translate : MonoBehaviour
{
	public int TranslateIndex;

	private UILabel label;

	private void Awake()
	{
		this.label = GetComponent<UILabel>();
		this.label.text = UserManage.GetInstance().gStringList[this.TranslateIndex];
	}

	public void SetIndex(int index)
	{
		this.TranslateIndex = index;
		this.label.text = UserManage.GetInstance().gStringList[this.TranslateIndex];
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
