/*
 * Acts as the process-wide hub for shared game state: scores, tool flags, platform and config
 * data, references to managers, and lists of UI refresh callbacks. Screens register delegates in
 * the lists and the dictionary, and the Update methods call them so that money, tool counts and
 * sign-in days redraw together. ResetData prepares a new round by refreshing those displays,
 * reloading daily task progress and asking the network controller for the day's tasks. The other
 * helpers load prefabs, search transform trees and read Android package details.
 */
using UnityEngine;
using System.Collections.Generic;

public class UserManage
{
    public UpdateTaskScreenDel gTaskDel;
    public int EntryGameTimes;
    public List<UpdateMoneyDel> UpdateMoneyDelegateList = new List<UpdateMoneyDel>();
    public List<UpdateToolDel> UpdateToolDelegateList = new List<UpdateToolDel>();
    /// <summary>
    /// Keyed by the listener's GameObject. A destroyed object compares equal to null under Unity's
    /// == and is skipped, but its entry stays in the dictionary.
    /// </summary>
    public Dictionary<GameObject,UpdateSignInDayDel> UpdateSignInDayDelegateDic = new Dictionary<GameObject,UpdateSignInDayDel>();
	static UserManage Instance;
	public List<string> gStringList = new List<string>();
	public CsvReader gStringClass;
	public List<int> gComboList = new List<int>();
	public CsvReader gComboClass;
	public GameManage gGameManage;
    public bool LogoDisplay = true;
	public int gCostReward;
	public bool gGameOver;
	public GameCenter gGameCenter;
	public SoundManage mSoundManage;
	public int CurScore;
	public int BestScore;
	public bool gSoundOff;
	public bool gIsBestScore;
	public NetController gNetController;
	public cn.sharesdk.unity3d.ShareSDK gShareSdk;
    public string securitykey;
	private int versionCode = 0;
	private string packageName = "";
	private string versionName = "";
	public bool HandTool;
	public bool GetConfDataSucess;
	public bool BombTool;
    public int showTaskAfterSign = 1;
    public int showSignInWhenOpen = 1;
	public PLATFORM gPlatform = PLATFORM.NULL;
	public System.Collections.Hashtable gAuthInfo;
    public RankInfo gRankInfo;
    public int gCurLevel;
    public CsvReader gLevelClass;
	public List<int> gLevelScoreList = new List<int>();
	public List<int> gLevelColorList = new List<int>();
	public SdkInterface sdkInterface = new SdkInterface();
	public int gTeachStep=1;
    public bool TeachPlayFlag = false;
    public int TeachTouchTimes;
    public int gConfDataReady;
    public List<ShopData> gShopDataList = new List<ShopData>();
	public static UserManage GetInstance()
	{
		if (Instance == null)
		{
			Instance = new UserManage();
		}
		return Instance;
	}
	/// <summary>
	/// The path is relative to a Resources folder. The parent is set before the local position and
	/// scale, so both are taken in the parent's space.
	/// </summary>
	public GameObject LoadGameObject(string name,Transform parent,Vector3 localpos,Vector3 localscale)
	{
		GameObject obj = (GameObject)Object.Instantiate(Resources.Load(name));
		obj.transform.parent =parent;
		obj.transform.localPosition = localpos;
		obj.transform.localScale = localscale;
		return obj;
	}
    /// <summary>
    /// gNetController must already be assigned. BestScore is reloaded from PlayerPrefs only on the
    /// YOUKE platform; other platforms keep the value they already hold.
    /// </summary>
    public void ResetData()
    {
        UpdateAllToolNumberString();
        UpdateAllMoneyString();
        gGameOver = false;
        DailyTaskInfo.GetInstance().InitTaskPro();
        GetInstance().gNetController.GetDailyTask();
        if (GetInstance().gPlatform == PLATFORM.YOUKE)
        {
            BestScore = PlayerPrefs.GetInt("BestScore", 0);
        }
        gCurLevel = 0;
        CurScore = 0;
        HandTool = false;
        BombTool = false;
    }
    public void UpdateAllSignDayData()
    {
        // Nothing is redrawn until config data has loaded.
        if (GetConfDataSucess)
        {
            foreach (var item in UpdateSignInDayDelegateDic)
            {
                if (item.Key != null)
                {
                    item.Value();
                }
            }
        }
    }
	public void UpdateAllToolNumberString()
	{
		foreach (UpdateToolDel n in UpdateToolDelegateList)
		{
		    if (n != null)
		    n();
		}
		// The tool listeners are followed by the money listeners, so ResetData, which also calls
		// UpdateAllMoneyString itself, runs the money callbacks twice.
		UpdateAllMoneyString();
	}
	public void UpdateAllMoneyString()
	{
		foreach (UpdateMoneyDel n in UpdateMoneyDelegateList)
		{
			if (n != null)
			n();

		} 
	}

	/// <summary>
	/// Searches depth-first in child order: each child is compared and then fully searched before
	/// its next sibling, and root itself is never compared. Example: if root's first child A has a
	/// grandchild named n and a later child B is also named n, the grandchild under A is returned.
	/// </summary>
	public Transform FindChildWithName(Transform root, string name) 
	{
		Transform result = null;
		foreach (Transform child in root)
		{
			// 如果能在下一级找到则返回
			if (child.name == name)
				return child;
			
			// 否则深度优先
			result = this.FindChildWithName(child, name);
			if (null == result)
			{
				continue;
			}
			else
			{
				return result;
			}
		}
		return null;
	}
	/// <summary>
	/// Runs only on Android. On other platforms the fields keep 0 and empty strings, so
	/// getVersionCode returns "0".
	/// </summary>
	public void getPackageInfo()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

			AndroidJavaObject packageNameObject = jo.Call<AndroidJavaObject>("getPackageName");
			packageName = packageNameObject.Call<string>("toString");

			AndroidJavaObject packageManagerObject = jo.Call<AndroidJavaObject>("getPackageManager");
			int GET_SIGNATURES = packageManagerObject.GetStatic<int>("GET_SIGNATURES");
			AndroidJavaObject packageInfoObject = packageManagerObject.Call<AndroidJavaObject>("getPackageInfo", packageName, GET_SIGNATURES);

			versionCode = packageInfoObject.Get<int>("versionCode");

			versionName = packageInfoObject.Get<string>("versionName");

		}
	}

	public string getVersionCode()
	{
		return versionCode.ToString();
	}

	public string getVersionName()
	{
		return versionName;
	}

	public string getPackageName()
	{
		return packageName;
	}
}
