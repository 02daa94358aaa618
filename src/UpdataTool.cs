/*
 * Keeps a UILabel showing the player's count of one tool kind. Start fills the label and adds
 * UpdateToolString to UserManage's shared delegate list so other code can trigger a refresh.
 * OnDestroy removes that delegate again.
 */
using System.Collections.Generic;
using UnityEngine;

public class UpdataTool : MonoBehaviour
{
	public TOOLKIND ToolKind;

	private UILabel label;

	private UpdateToolDel del;

	private void OnDestroy()
	{
		// del is null if Start never ran, so in that case there is nothing to remove.
		if (this.del != null)
		{
			UserManage.GetInstance().UpdateToolDelegateList.Remove(this.del);
		}
	}

	private void Start()
	{
		this.label = GetComponent<UILabel>();
		if (this.ToolKind == TOOLKIND.TIME)
		{
			this.label.text = UserData.GetInstance().ToolTime.ToString();
		}
		else if (this.ToolKind == TOOLKIND.BOMB)
		{
			this.label.text = UserData.GetInstance().ToolBomb.ToString();
		}
		else if (this.ToolKind == TOOLKIND.CUTCOLOR)
		{
			this.label.text = UserData.GetInstance().ToolCutColor.ToString();
		}
		else if (this.ToolKind == TOOLKIND.FINGER)
		{
			this.label.text = UserData.GetInstance().ToolFinger.ToString();
		}
		// The delegate is kept in a field so that OnDestroy can remove it. A ToolKind outside
		// these four cases leaves the label text unchanged.
		this.del = this.UpdateToolString;
		UserManage.GetInstance().UpdateToolDelegateList.Add(this.del);
	}

	private void Update()
	{
	}

	private void UpdateToolString()
	{
		if (this.ToolKind == TOOLKIND.TIME)
		{
			this.label.text = UserData.GetInstance().ToolTime.ToString();
		}
		else if (this.ToolKind == TOOLKIND.BOMB)
		{
			this.label.text = UserData.GetInstance().ToolBomb.ToString();
		}
		else if (this.ToolKind == TOOLKIND.CUTCOLOR)
		{
			this.label.text = UserData.GetInstance().ToolCutColor.ToString();
		}
		else if (this.ToolKind == TOOLKIND.FINGER)
		{
			this.label.text = UserData.GetInstance().ToolFinger.ToString();
		}
	}
}
