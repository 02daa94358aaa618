/*
 * UserData keeps the player's coins and four tool counts in one shared instance, loads them from
 * PlayerPrefs in ReadData and writes them back in each setter; XmlInit is an empty component.
 */
using UnityEngine;

public class UserData
{
	public int Money;

	public int ToolTime;
	public int ToolBomb;
	public int ToolCutColor;
	public int ToolFinger;
	static UserData Instance;
	public UserData()
	{

	}
	public static UserData GetInstance()
	{
		if (Instance == null) {
			Instance = new UserData ();
		}
		return Instance;
	}
	public void ReadData()
	{
		// On a first run the player starts with 50 coins and 5 of each tool.
		Money = PlayerPrefs.GetInt ("Money", 50);
		ToolTime = PlayerPrefs.GetInt ("ToolTime", 5);
		ToolBomb = PlayerPrefs.GetInt ("ToolBomb",5);
		ToolCutColor = PlayerPrefs.GetInt ("ToolCutColor", 5);
		ToolFinger = PlayerPrefs.GetInt ("ToolFinger",5);

	}
	/// <summary>
	/// Each setter replaces the stored value rather than adding to it, so callers pass the new
	/// total.
	/// </summary>
	public void SetMoney(int money)
	{
		this.Money = money;
		PlayerPrefs.SetInt ("Money", this.Money);
	}
	public void SetToolTime(int tooltime)
	{
		this.ToolTime = tooltime;
		PlayerPrefs.SetInt ("ToolTime", tooltime);
		
	}
	public void SetToolBomb(int toolbomb)
	{
		this.ToolBomb = toolbomb;
		PlayerPrefs.SetInt ("ToolBomb", this.ToolBomb);
		
	}
	public void SetToolCutColor(int toolcutcolor)
	{
		this.ToolCutColor = toolcutcolor;
		PlayerPrefs.SetInt ("ToolCutColor", this.ToolCutColor);
	}
	public void SetToolFinger(int toolfinger)
	{
		this.ToolFinger = toolfinger;
		PlayerPrefs.SetInt ("ToolFinger",this.ToolFinger);

	}
}
public class XmlInit:MonoBehaviour {
	void Start () {    
	}

	void Update () {
	
	}
}
