/*
 * Talks to the game server over HTTP using Unity's WWW and coroutines, and links ShareSDK login
 * callbacks into that traffic. Most request methods build a URL or WWWForm from the platform and
 * user data on the UserManage singleton, start a WWW, and pass it to a matching coroutine. That
 * coroutine yields until the download ends, decodes the JSON reply with MiniJSON into Hashtables,
 * and writes the results into the singletons (UserManage, UserData, SingInData, DailyTaskInfo),
 * PlayerPrefs and NGUI widgets. Login is chained: successful auth asks for user info, whose
 * handler fills gRankInfo and calls XTLogin, and its reply starts the config fetch that sets
 * gConfDataReady.
 */
using UnityEngine;
using System.Collections;
using System.Security.Cryptography;
using System.IO;
using cn.sharesdk.unity3d;

/// <summary>
/// Registers itself on UserManage in Awake so other scripts can reach it through gNetController,
/// and wires the ShareSDK callbacks in Start.
/// </summary>
public class NetController : MonoBehaviour 
{
	/// <summary>
	/// Shared slot for the latest request, reassigned by several request methods; each coroutine
	/// works on the WWW passed to it as a parameter, not on this field.
	/// </summary>
	private WWW www;
	/// <summary>
	/// Form shared by PostHighScore and XTLogin; each of them creates a new one before adding
	/// fields.
	/// </summary>
	private WWWForm form;

	/// <summary>
	/// Parent for the instantiated rank rows; ShowRankList sets it to the RankListParent child of
	/// the rank screen before each fetch.
	/// </summary>
	public Transform RankParent;
	public GameObject mUIRoot;
	void Awake()
	{
		// Unity runs Awake on scene objects before any Start, so this reference is already set
		// when other scripts' Start methods run.
		UserManage.GetInstance ().gNetController = this;
	}
	
	// Use this for initialization
	void Start () 
	{
		// These three handlers form the login chain: AuthResultHandler asks for user info,
		// GetUserInfoResultHandler fills gRankInfo and calls XTLogin.
		UserManage.GetInstance().gShareSdk.authHandler = AuthResultHandler;
		UserManage.GetInstance().gShareSdk.shareHandler  = ShareResultHandler;
		UserManage.GetInstance().gShareSdk.showUserHandler = GetUserInfoResultHandler;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public void GetRankList()
	{
			
		// A rank list is only requested for QQ or WeChat users who are still authorized; any other
		// platform, or lost authorization, returns with no request.
		string platform = "QQ";
		if(UserManage.GetInstance().gPlatform == PLATFORM.QQ)
		{
			platform = "QQ";
			if(!UserManage.GetInstance().gShareSdk.HasAuthorized(PlatformType.QQ))
				return;
		}else if(UserManage.GetInstance().gPlatform == PLATFORM.WECHAT)
		{
			platform = "WeChat";
			if(!UserManage.GetInstance().gShareSdk.HasAuthorized(PlatformType.WeChat))
				return;
		}else
			return;
		
		string url = "http://game-server.example/Cross/getRankList?userID=" 
			+ UserManage.GetInstance().gRankInfo.userID
			+ "&gameName=CrossClear&platform="
			+ platform
			+ "&versionCode=" + UserManage.GetInstance ().getVersionCode();
		www = new WWW(url);
		
		// Started through the string overload, the only coroutine here that can also be stopped
		// with StopCoroutine by name.
		StartCoroutine("WaitForRequestGetRankList",www);
	}

	public void StopAllCoroutineInNetController()
	{
		// Stops every coroutine started on this component, including pending reply handlers and
		// image loads; their replies are then never processed.
		StopAllCoroutines ();
	}

	public void PostHighScore()
	{
		
		// Unlike GetRankList, authorization is not checked; only the platform has to be QQ or
		// WeChat.
		form = new WWWForm();
		
		string platform = "QQ";
		if(UserManage.GetInstance().gPlatform == PLATFORM.QQ)
		{
			platform = "QQ";
		}else if(UserManage.GetInstance().gPlatform == PLATFORM.WECHAT)
		{
			platform = "WeChat";
		}else
			return;
		
		form.AddField("userID",UserManage.GetInstance().gRankInfo.userID);
		form.AddField("platform",platform);
		form.AddField("gameName","CrossClear");
		// The local BestScore is sent as highScore; the reply is only logged.
		form.AddField("highScore",UserManage.GetInstance().BestScore);
		form.AddField("versionCode",UserManage.GetInstance().getVersionCode());

		string url = "http://game-server.example/Cross/updateHighScore";

		www = new WWW(url,form);

		StartCoroutine(WaitForRequestPostHighScore(www));
	}

	public void XTLogin()
	{
		// Sign-in data is cleared before login; the reply chain later fills SignInDayList and Days
		// again.
		SingInData.GetInstance().ClearData();
		string platform = "QQ";
		// The device identifier is the default ID and is kept for every platform except QQ and
		// WeChat, which use the social userID and must still be authorized.
		string userid = SystemInfo.deviceUniqueIdentifier;
		if(UserManage.GetInstance().gPlatform == PLATFORM.QQ)
		{
			platform = "QQ";
			userid = UserManage.GetInstance().gRankInfo.userID;

			if(!UserManage.GetInstance().gShareSdk.HasAuthorized(PlatformType.QQ))
				return;
		}else if(UserManage.GetInstance().gPlatform == PLATFORM.WECHAT)
		{
			userid = UserManage.GetInstance().gRankInfo.userID;
			platform = "WeChat";
			
			if(!UserManage.GetInstance().gShareSdk.HasAuthorized(PlatformType.WeChat))
				return;
		}else
		{
			userid = SystemInfo.deviceUniqueIdentifier;
			platform = "None";
		}
		       
		string data;

		// YOUKE logins send the literal None for nickname and picture URL; every other platform,
		// NULL included, sends the gRankInfo fields.
		if(UserManage.GetInstance().gPlatform == PLATFORM.YOUKE)
		{
			// Fields are joined with ## in a fixed order: user ID, platform, game name, nickname,
			// picture URL, package name, the constant 3, version name, channel and a trailing 1,
			// e.g. id##QQ##CrossClear##nick##pic##pkg##3##ver##chan##1.
			data = userid + "##" + platform + "##CrossClear##" 
				+ "None##None##"+ 
					UserManage.GetInstance().getPackageName()  + "##"
					+ 3 + "##"
					+  UserManage.GetInstance().getVersionName() + "##"
					+ UserManage.GetInstance().gGameManage.Channel +"##1";
		}
		else
		{
			data = userid + "##" + platform + "##CrossClear##" 
				+ UserManage.GetInstance().gRankInfo.nickName  + "##"
					+ UserManage.GetInstance().gRankInfo.pictureUrl+ "##"+ 
					UserManage.GetInstance().getPackageName()  + "##"
					+ 3 + "##"
					+  UserManage.GetInstance().getVersionName() + "##"
					+ UserManage.GetInstance().gGameManage.Channel +"##1";
		}
		
		// The whole record is DES-encrypted with UserManage.securitykey and sent as the single
		// userInfo field, so the server has to use the same key and field order.
		string userInfo = Security.EncryptDES(data,UserManage.GetInstance().securitykey);
		
		form = new WWWForm();
		form.AddField("userInfo",userInfo);
		
		string url = "http://game-server.example/Cross/loginEncrypt";
		
		www = new WWW(url, form);

		StartCoroutine(WaitForRequestUserNameLogin(www));
	}

	IEnumerator WaitForRequestUserNameLogin (WWW www)
	{
		// Yielding a WWW suspends the coroutine until the download finishes, so the isDone branch
		// is taken whenever error is null.
		yield return www;
		if(www.error != null) 
		{
			Debug.Log("fail to request..." + www.error);
		}else if(www.isDone)
		{
			// Expects a JSON object whose data holds isSignIn and highScore; a reply of any other
			// shape throws inside the coroutine, which ends it before the config fetch starts.
			Hashtable table = (Hashtable)MiniJSON.jsonDecode(www.text);
			Hashtable usertable = (Hashtable)table["data"];
			Debug.Log("hashtable info = " + table["info"]);
			Debug.Log ("getdata dev =" + www.text);

			SingInData.GetInstance().Signed = int.Parse(usertable["isSignIn"].ToString());

			// The server's high score replaces the local BestScore outright.
			UserManage.GetInstance().BestScore = int.Parse(usertable["highScore"].ToString()); 

			// Any info other than 0 ends the game and shows the warning screen, and the config
			// fetch below still runs.
			if(table["info"].ToString() != "0")
			{
				UserManage.GetInstance().gGameOver = true;
				UserManage.GetInstance().mSoundManage = null;
				UserManage.GetInstance().gGameManage.mXOffset = 100;
				UserManage.GetInstance().gGameManage.mUnitWidth = 200;
				UserManage.GetInstance().gGameManage.MapPosList.Clear();
				UserManage.GetInstance().gGameManage.ShowWarningGameScreen();
			}

			// Same platform and user ID choice as XTLogin, without the authorization check.
			string platform ="None";
			string userid = SystemInfo.deviceUniqueIdentifier;
			if(UserManage.GetInstance().gPlatform == PLATFORM.QQ)
			{
				platform = "QQ";
				userid = UserManage.GetInstance().gRankInfo.userID;
			}else if(UserManage.GetInstance().gPlatform == PLATFORM.WECHAT)
			{
				platform ="WeChat";
				userid = UserManage.GetInstance().gRankInfo.userID;
			}else
			{
				userid = SystemInfo.deviceUniqueIdentifier;
				platform = "None";
			}
			
			// Money and the four tool counts are joined with semicolons, e.g. 120;3;2;0;5, in the
			// same order WaitForRequestGetConfData reads userProps back.
			string propstr = UserData.GetInstance().Money   + ";" 
				+ UserData.GetInstance().ToolTime   + ";" 
					+ UserData.GetInstance().ToolBomb + ";"
					+ UserData.GetInstance().ToolCutColor+ ";"
					+ UserData.GetInstance().ToolFinger;

			Debug.Log ("1111111111111" + propstr);

			// versionCode is the literal 3 here, not getVersionCode().
			string url = "http://game-server.example/Cross/getConfData?userID=" 
				+ userid
				+ "&platform=" + platform 
				+ "&versionCode=" + 3 +
				"&userProps=" + propstr;
			
			Debug.Log ("222222222url" + url);

			www = new WWW(url);
			
			// Configuration is fetched only after a login reply has been parsed without error.
			StartCoroutine(WaitForRequestGetConfData(www));

		}
	
	}


	IEnumerator WaitForRequestGetConfData (WWW www)
	{
		yield return www;
		if(www.error != null) 
		{
			Debug.Log("fail to request..." + www.error);
		}else if(www.isDone)
		{
			Debug.Log(www.text);
			Hashtable table = (Hashtable)MiniJSON.jsonDecode(www.text);
			Hashtable usertable = (Hashtable)table["data"];

			// signInConf, userProps and shopConf arrive as strings holding lists that are split on
			// ; and , below.
			string SignInStr = usertable["signInConf"].ToString();
			SingInData.GetInstance().DaysToUpdate = int.Parse(usertable["daysToUpdate"].ToString()); 

			string ToolStr = usertable["userProps"].ToString();
			string ShopStr = usertable["shopConf"].ToString();
				// userProps needs at least five ;-separated integers in the order money, time,
				// bomb, cut-color, finger; fewer throws and ends the coroutine before
				// gConfDataReady is set.
				string[] ToolStrList = ToolStr.Split(new char[]{';'});
				UserData.GetInstance().Money = int.Parse(ToolStrList[0]);
				UserData.GetInstance().ToolTime = int.Parse(ToolStrList[1]);
				UserData.GetInstance().ToolBomb = int.Parse(ToolStrList[2]);
				UserData.GetInstance().ToolCutColor = int.Parse(ToolStrList[3]);
				UserData.GetInstance().ToolFinger = int.Parse(ToolStrList[4]);

				// The server values become the stored local counts, so later launches read them
				// from PlayerPrefs.
				PlayerPrefs.SetInt("Money", UserData.GetInstance().Money);
				PlayerPrefs.SetInt("ToolTime",UserData.GetInstance().ToolTime);
				PlayerPrefs.SetInt("ToolBomb",UserData.GetInstance().ToolBomb);
				PlayerPrefs.SetInt("ToolCutColor",UserData.GetInstance().ToolCutColor);
				PlayerPrefs.SetInt("ToolFinger",UserData.GetInstance().ToolFinger);
				
				UserManage.GetInstance().UpdateAllMoneyString();
				UserManage.GetInstance().UpdateAllToolNumberString();

			// Each shop item must be eight comma-separated integers, passed to ShopData in that
			// order; an empty segment, such as one after a trailing ;, makes int.Parse throw.
			string[] shopItemList = ShopStr.Split(new char[]{';'});
			
			foreach(string itemStr in shopItemList)
			{
				Debug.Log("shopData = " + itemStr);
				string[] strTemp = itemStr.Split(new char[]{','});
			
				UserManage.GetInstance().gShopDataList.Add(new ShopData(int.Parse(strTemp[0]),
				                                                        int.Parse(strTemp[1]),
				                                                        int.Parse(strTemp[2]),
				                                                        int.Parse(strTemp[3]),
				                                                        int.Parse(strTemp[4]),
				                                                        int.Parse(strTemp[5]),
				                                                        int.Parse(strTemp[6]),
				                                                        int.Parse(strTemp[7])));
			}

			// Each sign-in day is a pair such as 1,50 given to SignInDay; its list position is the
			// index WaitForRequestSignIn reads as Days-1.
			string[] strlist = SignInStr.Split(new char[]{';'});
			foreach(string str in strlist)
			{
				string[] strsp = str.Split(new char[]{','});
				SingInData.GetInstance().SignInDayList.Add(new SignInDay(int.Parse(strsp[0]),int.Parse(strsp[1])));
			}

			// signInNum becomes Days, the number of days already signed.
			SingInData.GetInstance().Days = int.Parse(usertable["signInNum"].ToString());
			// set sigin days and signined

			UserManage.GetInstance().GetConfDataSucess = true;
			// These run only after every parse above succeeded; gConfDataReady is set to 1 before
			// UpdatePlayScreenState is called, so the play screen refresh sees the config as
			// ready.
			UserManage.GetInstance().UpdateAllSignDayData();
			UserManage.GetInstance().gConfDataReady = 1;
			UserManage.GetInstance().gGameManage.UpdatePlayScreenState();

		}

	}

	IEnumerator WaitForRequestGetRankList (WWW www)
	{
		yield return www; 
		// Errors are dropped without logging, and the rank screen stays as it was.
		if(www.error != null) {

		}else if(www.isDone)
		{
			Debug.Log("getdata dev =" + www.text);
			Hashtable table = (Hashtable)MiniJSON.jsonDecode(www.text);
			Hashtable usertable = (Hashtable)table["data"];
			// data holds curUserInfo plus one row per rank, keyed by the strings 1, 2, 3 and so
			// on; curUserInfo may be missing or empty.
			Hashtable mydata = (Hashtable)usertable["curUserInfo"];

			// set ranknum
			UILabel myscore = 
				UserManage.GetInstance().FindChildWithName(UserManage.GetInstance().gGameManage.RankScreen.transform
			                                           ,"myscore").GetComponent<UILabel>();

			UILabel mynickname = 
				UserManage.GetInstance().FindChildWithName(UserManage.GetInstance().gGameManage.RankScreen.transform
				                                           ,"mynickname").GetComponent<UILabel>();

			UILabel myranknum = 
				UserManage.GetInstance().FindChildWithName(UserManage.GetInstance().gGameManage.RankScreen.transform
				                                           ,"myranknum").GetComponent<UILabel>();
			UITexture mypicture =
				UserManage.GetInstance().FindChildWithName(UserManage.GetInstance().gGameManage.RankScreen.transform
				                                           ,"mypicture").GetComponent<UITexture>();

			// Without a current-user entry only score and rank are set to 0; nickname and picture
			// keep what they showed.
			if(mydata != null && mydata.Count > 0)
			{
				myscore.text = mydata["highScore"].ToString();
				mynickname.text = UrlCode.UrlDecode(mydata["nickName"].ToString());
				myranknum.text = mydata["rankNum"].ToString();
				
				SetAsyncImage(mydata["picUrl"].ToString(),mypicture);
			}else
			{
				myscore.text = "0";
				myranknum.text = "0";
			}
			
			
			
			// Count - 1 leaves out the curUserInfo key, e.g. Count 4 reads rows 1, 2, 3 placed at
			// y 0, -100, -200; the keys must be contiguous, since a missing key casts to null and
			// the data lookup then throws.
			for(int index = 0;index < usertable.Count - 1;++index)
			{		
				Hashtable data = (Hashtable)usertable[(index + 1).ToString()];
				
				// Each row is instantiated from the RankList prefab under Resources and parented
				// to RankParent with unit scale.
				GameObject list = (GameObject)Instantiate(Resources.Load("RankList"));
				list.transform.parent = RankParent;
				list.transform.localScale = Vector3.one;
				
				list.transform.localPosition = new Vector3(0,-100*index,0);
				
				list.transform.FindChild ("nickname").GetComponent<UILabel> ().text 
					= UrlCode.UrlDecode(data["nickName"].ToString()); 
				
				SetAsyncImage(data["picUrl"].ToString(),
				              list.transform.FindChild ("picture").GetComponent<UITexture> ());
				
				// The rank shown is the row position in the loop, not a field from the server.
				list.transform.FindChild ("ranknum").GetComponent<UILabel> ().text 
					= (index + 1).ToString(); 
				
				
				list.transform.FindChild ("score").GetComponent<UILabel> ().text 
					= data["highScore"].ToString();
					
			}
		}
	}

	/// <summary>
	/// QQ and WeChat use the stored social userID; any other platform, YOUKE and NULL included,
	/// falls back to the device identifier.
	/// </summary>
	public string GetUserIdString()
	{
		
		string userid = SystemInfo.deviceUniqueIdentifier;
		if(UserManage.GetInstance().gPlatform == PLATFORM.QQ)
		{
			userid = UserManage.GetInstance().gRankInfo.userID;
		}else if(UserManage.GetInstance().gPlatform == PLATFORM.WECHAT)
		{
			userid = UserManage.GetInstance().gRankInfo.userID;
		}else
		{
			userid = SystemInfo.deviceUniqueIdentifier;
		}

		return userid;
	}


	/// <summary>
	/// Maps QQ and WeChat to their server names and every other platform to None, matching the
	/// strings sent elsewhere in this class.
	/// </summary>
	public string GetPlatformString()
	{
		string platform = "None";
		if(UserManage.GetInstance().gPlatform == PLATFORM.QQ)
		{
			platform = "QQ";
		}else if(UserManage.GetInstance().gPlatform == PLATFORM.WECHAT)
		{
			platform = "WeChat";
		}else
			platform = "None";

		return platform;
	}

	/// <summary>
	/// Always 3, the same literal several URLs here use, independent of
	/// UserManage.getVersionCode().
	/// </summary>
	public string GetVersionCodeString()
	{
		return  "3";
	}

	/// <summary>
	/// The WWW is created but neither kept nor awaited, so the reply and any error are never read.
	/// </summary>
	public void transactionRecord(string itemID,string orderID,string result)
	{
		string platform = GetPlatformString();
		string userid = GetUserIdString();
		string versionCode = GetVersionCodeString();

		string url = "http://game-server.example/Cross/transactionRecord?userID=" 
					+ userid
					+ "&platform=" + platform 
					+ "&versionCode=" + versionCode +
						"&orderID="+ orderID + 
						"&itemID="+ itemID +
						"&result="+ result;

		new WWW (url);
	}

	public void sendDealToSever(ShopData dealItem,string orderID)
	{
		string platform = GetPlatformString();
		string userid = GetUserIdString();
		string versionCode = GetVersionCodeString();

		// diamond is the sum of both diamond counts, e.g. buyDiamondNum 60 and propsDiamondNum 6
		// send diamond=66; the prop counts are sent unchanged.
		string url = "http://game-server.example/Cross/buyDiamond?userID=" 
			+ userid
			+ "&platform=" + platform 
			+ "&versionCode=" + versionCode +
			"&diamond=" + (dealItem.buyDiamondNum + dealItem.propsDiamondNum) 
			+ "&bomb=" + dealItem.propsBombNum 
			+ "&time=" + dealItem.propsTimeNum
			+ "&hand=" + dealItem.propsHandNum
			+ "&color=" + dealItem.propsColorNum
			+ "&orderID=" + orderID;
		
		WWW www = new WWW (url);

		StartCoroutine(WaitForSendDealToServer(www));
	}

	/// <summary>
	/// Only logs the outcome, with info 1 counted as success; local data is not changed.
	/// </summary>
	IEnumerator WaitForSendDealToServer(WWW www)
	{
		yield return www;
		if(www.error != null) 
		{
			Debug.Log("fail to request... Error info:" + www.error);
		}else if(www.isDone)
		{
			Hashtable table = (Hashtable)MiniJSON.jsonDecode(www.text);
			if(table["info"].ToString() == "1")
			{
				Debug.Log("request success!");
			}else
			{
				Debug.Log("request failed!");
			}
		}
	}

	/// <summary>
	/// Reports a tool use by ID and count; the local tool counts are not changed here.
	/// </summary>
	public void PostUseTool(int id,int num)
	{
		string url = "http://game-server.example/Cross/propsExpend?userID=" 
			+ GetUserIdString()
			+ "&platform=" + GetPlatformString()
			+ "&versionCode=" + 3 +"&propsID="+
				id +"&propsNum="+ num;
		
		WWW www = new WWW(url);
		
		StartCoroutine(WaitForRequestUseTool(www));
	}

	IEnumerator WaitForRequestUseTool(WWW www)
	{
		yield return www;
		if(www.error != null) 
		{
			Debug.Log("fail to request..." + www.error);
		}else if(www.isDone)
		{
			Debug.Log("PostUseTool done" + www.text);

			Hashtable table = (Hashtable)MiniJSON.jsonDecode(www.text);
			
			if(table["info"].ToString() == "1")
			{
			}

		}

	}
	
	/// <summary>
	/// The server decides whether today's sign-in counts; local state only changes in
	/// WaitForRequestSignIn.
	/// </summary>
	public void SendSignIn()
	{
		
		string url = "http://game-server.example/Cross/signIn?userID=" 
			+ GetUserIdString()
			+ "&platform=" + GetPlatformString()
			+ "&versionCode=" + 3 ;
		
		WWW www = new WWW(url);

		StartCoroutine(WaitForRequestSignIn(www));

	}


	IEnumerator WaitForRequestSignIn (WWW www)
	{
		yield return www;
		if(www.error != null) 
		{
			Debug.Log("fail to request..." + www.error);
		}else if(www.isDone)
		{
			Hashtable table = (Hashtable)MiniJSON.jsonDecode(www.text);
			Debug.Log("hashtable info = " + table["info"]);
			// On info 1 the day is marked signed and Days grows by one; the reward is the
			// SignInDayList entry at the new Days-1, e.g. Days going from 2 to 3 reads index 2,
			// the third configured day. The list must already be filled by the config fetch, or
			// the index throws.
			if(table["info"].ToString() == "1")
			{
				SingInData.GetInstance().Signed = 1;
				SingInData.GetInstance().Days++;
				Debug.Log("type = " + SingInData.GetInstance().SignInDayList[SingInData.GetInstance().Days-1].ToolType);
				
				// ToolType 1 to 5 select money, time, bomb, cut-color and finger; any other type
				// awards nothing, but the UI is still refreshed below.
				switch(SingInData.GetInstance().SignInDayList[SingInData.GetInstance().Days-1].ToolType)
				{
					case 1:
					{
						UserData.GetInstance().Money += SingInData.GetInstance().SignInDayList[SingInData.GetInstance().Days-1].Number;
						PlayerPrefs.SetInt("Money",UserData.GetInstance().Money);
					}break;
					
					case 2:
					{
						UserData.GetInstance().ToolTime += SingInData.GetInstance().SignInDayList[SingInData.GetInstance().Days-1].Number;
						PlayerPrefs.SetInt("ToolTime",UserData.GetInstance().ToolTime);
					}break;
					
					case 3:
					{
						UserData.GetInstance().ToolBomb += SingInData.GetInstance().SignInDayList[SingInData.GetInstance().Days-1].Number;
						PlayerPrefs.SetInt("ToolBomb",UserData.GetInstance().ToolBomb);
					}break;
					
					case 4:
					{
						UserData.GetInstance().ToolCutColor += SingInData.GetInstance().SignInDayList[SingInData.GetInstance().Days-1].Number;
						PlayerPrefs.SetInt("ToolCutColor",UserData.GetInstance().ToolCutColor);
						
					}break;
					
					case 5:
					{
						UserData.GetInstance().ToolFinger += SingInData.GetInstance().SignInDayList[SingInData.GetInstance().Days-1].Number;
						PlayerPrefs.SetInt("ToolFinger",UserData.GetInstance().ToolFinger);
					}break;
				}
				
				// Labels and sign-in widgets are refreshed after the award so they show the new
				// totals.
				UserManage.GetInstance().UpdateAllMoneyString();
				UserManage.GetInstance().UpdateAllToolNumberString();
				
				UserManage.GetInstance().UpdateAllSignDayData();
				
			}
			
		}

	}

	IEnumerator WaitForRequestPostHighScore(WWW www)
	{
		yield return www; 
		// The result is only logged, and errors are dropped.
		if(www.error != null) {
		}else if(www.isDone)
		{
			Debug.Log("postHighScore done" + www.text);
		}
	}


	/// <summary>
	/// Only QQ stores gAuthInfo, because GetUserInfoResultHandler reads the QQ user ID from it;
	/// WeChat takes its unionid from the user info instead.
	/// </summary>
	void AuthResultHandler(ResponseState state,PlatformType type,Hashtable result) 
	{
		
		if(state == ResponseState.Success)
		{
			if(type == PlatformType.QQ)
			{	
				UserManage.GetInstance().gAuthInfo = 
					UserManage.GetInstance().gShareSdk.GetAuthInfo(PlatformType.QQ);
				
				print(MiniJSON.jsonEncode(UserManage.GetInstance().gAuthInfo));
				UserManage.GetInstance().gShareSdk.GetUserInfo(PlatformType.QQ);
			}else if(type == PlatformType.WeChat)
			{
				UserManage.GetInstance().gShareSdk.GetUserInfo(PlatformType.WeChat);
			}
			
			// Runs on every successful auth, before the user info callback has arrived.
			UserManage.GetInstance().gGameManage.UpdatePlayScreenState();
		}
		else if (state == ResponseState.Fail)
		{
			print("fail! error code = " + result["error_code"] + "; error msg = " + result["error_msg"]);
		}
		else if (state == ResponseState.Cancel) 
		{
			print ("cancel !");
		}
	}
	
	/// <summary>
	/// Sets gPlatform and rebuilds gRankInfo with a URL-encoded nickname, then logs in to the game
	/// server; the rank list decodes nicknames again before showing them.
	/// </summary>
	void GetUserInfoResultHandler(ResponseState state,PlatformType type,Hashtable result) 
	{
		if(state == ResponseState.Success)
		{
			if(type == PlatformType.QQ)
			{
				UserManage.GetInstance().gPlatform = PLATFORM.QQ;
				
				print(MiniJSON.jsonEncode(result));
				
				UserManage.GetInstance().gRankInfo 
					= new RankInfo(UserManage.GetInstance().gAuthInfo["userID"].ToString(),
					               "QQ","CrossClear",
					               UrlCode.UrlEncode2(result["nickname"].ToString()),
					               result["figureurl_qq_2"].ToString());
				
				XTLogin();
			}else if(type == PlatformType.WeChat)
			{
				UserManage.GetInstance().gPlatform = PLATFORM.WECHAT;
				UserManage.GetInstance().gRankInfo 
					= new RankInfo(result["unionid"].ToString(),
					               "WeChat","CrossClear",
					               UrlCode.UrlEncode2(result["nickname"].ToString()),
					               result["headimgurl"].ToString());
				
				XTLogin();
			}else if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) 
			{

					XTLogin();
					
			}
		}
		else if (state == ResponseState.Fail)
		{
			print("fail! error code = " + result["error_code"] + "; error msg = " + result["error_msg"]);
		}
		else if (state == ResponseState.Cancel) 
		{
			print ("cancel !");
		}
	}

	void ShareResultHandler(ResponseState state,PlatformType type,Hashtable result) 
	{
		if(state == ResponseState.Success)
		{
			print("share result :");
			print (MiniJSON.jsonEncode(result));
			
			// A successful share stores ShowShareWarning as 1 in PlayerPrefs.
			PlayerPrefs.SetInt("ShowShareWarning",1);
		}else if (state == ResponseState.Fail)
		{
			print("fail! error code = " + result["error_code"] + "; error msg = " + result["error_msg"]);
		}else if (state == ResponseState.Cancel) 
		{
			print ("cancel !");
		}
	}

	public void ShowRankList()
	{

		// YOUKE and NULL users get toast 28 and no request.
		if(UserManage.GetInstance().gPlatform == PLATFORM.YOUKE || UserManage.GetInstance().gPlatform == PLATFORM.NULL)
		{
			UserManage.GetInstance().gGameManage.ShowToast(28);
		}else
		{
			UserManage.GetInstance().gGameManage.ShowRankScreen();

			// Looked up again on each call, after the screen is shown, and then used by
			// WaitForRequestGetRankList as the parent for the rows.
			RankParent = 
				UserManage.GetInstance().FindChildWithName(UserManage.GetInstance().gGameManage.RankScreen.transform
				                                           ,"RankListParent");
			GetRankList();
		}


	}

	/// <summary>
	/// A NULL platform keeps the default None.
	/// </summary>
	public void GetDailyTask()
	{
		string platform = "None";
		if(UserManage.GetInstance().gPlatform == PLATFORM.QQ)
		{
			platform = "QQ";
		}else if(UserManage.GetInstance().gPlatform == PLATFORM.WECHAT)
		{
			platform = "WeChat";
		}else if(UserManage.GetInstance().gPlatform == PLATFORM.YOUKE)
		{
			platform = "None";
		}

		string url = "http://game-server.example/Cross/getDailyMission?versionCode="
			+3 + "&platform=" + platform;
		
		www = new WWW(url);
		
		StartCoroutine(WaitForRequestGetDailyTask(www));
	}

	IEnumerator WaitForRequestGetDailyTask (WWW www)
	{
		yield return www;
		if(www.error != null) 
		{
			Debug.Log("fail to request..." + www.error);
		}else if(www.isDone)
		{
			Debug.Log("www.text = " + www.text);
			Hashtable table = (Hashtable)MiniJSON.jsonDecode(www.text);
			Debug.Log("hashtable info = " + table["data"]);
			Hashtable usertable = (Hashtable)table["data"];
			Hashtable configtable = (Hashtable)usertable["missionConf"];
			
			Hashtable tasktable1 = (Hashtable)configtable["1"];
			Hashtable tasktable2 = (Hashtable)configtable["2"];
			Hashtable tasktable3 = (Hashtable)configtable["3"];
			
			Debug.Log("time = " + usertable["missionDate"].ToString());
			
			// A new missionDate is saved and resets task progress; the three tasks are then built
			// only when DaliyTaskDic is empty at this point.
			if(DailyTaskInfo.GetInstance().TimeStr != usertable["missionDate"].ToString())
			{
				DailyTaskInfo.GetInstance().TimeStr = usertable["missionDate"].ToString();
				PlayerPrefs.SetString("missionDate",DailyTaskInfo.GetInstance().TimeStr);

				DailyTaskInfo.GetInstance().ResetTaskPro();
			}
			
			if(DailyTaskInfo.GetInstance().DaliyTaskDic.Count == 0)
			{
				// Config keys 1, 2, 3 must each carry infor, type, task_number, reward and
				// reward_number; the dictionary keys 1 to 3 are the index GetTaskGift expects.
				DailyTask task1 = new DailyTask(tasktable1["infor"].ToString(),
				                                tasktable1["type"].ToString(),
				                                int.Parse(tasktable1["task_number"].ToString()),
				                                int.Parse(tasktable1["reward"].ToString()),
				                                int.Parse(tasktable1["reward_number"].ToString()));
				
				DailyTask task2 = new DailyTask(tasktable2["infor"].ToString(),
				                                tasktable2["type"].ToString(),
				                                int.Parse(tasktable2["task_number"].ToString()),
				                                int.Parse(tasktable2["reward"].ToString()),
				                                int.Parse(tasktable2["reward_number"].ToString()));
				
				DailyTask task3 = new DailyTask(tasktable3["infor"].ToString(),
				                                tasktable3["type"].ToString(),
				                                int.Parse(tasktable3["task_number"].ToString()),
				                                int.Parse(tasktable3["reward"].ToString()),
				                                int.Parse(tasktable3["reward_number"].ToString()));
				
				DailyTaskInfo.GetInstance().DaliyTaskDic.Add(1,task1);
				DailyTaskInfo.GetInstance().DaliyTaskDic.Add(2,task2);
				DailyTaskInfo.GetInstance().DaliyTaskDic.Add(3,task3);
				
			}
			
			
			if(usertable["missionDate"].ToString() == "1")
			{
				SingInData.GetInstance().Days++;
				Debug.Log("type = " + SingInData.GetInstance().SignInDayList[SingInData.GetInstance().Days-1].ToolType);
			}
			// gTaskDel is an optional callback, invoked once the tasks are in place.
			if(UserManage.GetInstance().gTaskDel != null)
			{
				UserManage.GetInstance().gTaskDel();
			}

		}

	}

	/// <summary>
	/// index must be a key of DaliyTaskDic (1, 2 or 3), or the lookup throws before any request;
	/// the task's Type is sent as missionType.
	/// </summary>
	public void GetTaskGift(int index)
	{
		string platform = "None";
		if(UserManage.GetInstance().gPlatform == PLATFORM.QQ)
		{
			platform = "QQ";
		}else if(UserManage.GetInstance().gPlatform == PLATFORM.WECHAT)
		{
			platform = "WeChat";
		}else if(UserManage.GetInstance().gPlatform == PLATFORM.YOUKE)
		{
			platform = "None";
		}

		string url = "http://game-server.example/Cross/missionComplete?userID=" 
			+ GetUserIdString()
			+ "&platform=" + platform
			+ "&versionCode=" +3
				+ "&missionType=" + DailyTaskInfo.GetInstance().DaliyTaskDic[index].Type;
					
		www = new WWW(url);
		
		StartCoroutine(WaitForRequestGetTaskGift(www,index));
	}

	IEnumerator WaitForRequestGetTaskGift(WWW www,int index)
	{
		yield return www;
		if(www.error != null) {
			Debug.Log("fail to request..." + www.error);
		}else if(www.isDone)
		{
			Debug.Log("www.text = " + www.text);
			Hashtable table = (Hashtable)MiniJSON.jsonDecode(www.text);
			
			Debug.Log("info = " + table["info"]);
			
			if(table["info"].ToString() == "1")
			{
				// Reward 1 to 5 picks the counter; += adds RewardNum to the field and the setter
				// gets the new total, e.g. Money 100 and RewardNum 20 call SetMoney(120). Toast 48
				// follows success, 49 a refusal.
				switch(DailyTaskInfo.GetInstance().DaliyTaskDic[index].Reward)
				{
					case 1:
					{
						UserData.GetInstance().SetMoney(UserData.GetInstance().Money += DailyTaskInfo.GetInstance().DaliyTaskDic[index].RewardNum);
					}break;
					
					case 2:
					{
						UserData.GetInstance().SetToolTime(UserData.GetInstance().ToolTime += DailyTaskInfo.GetInstance().DaliyTaskDic[index].RewardNum);
					}break;
					
					case 3:
					{
						UserData.GetInstance().SetToolBomb(UserData.GetInstance().ToolBomb += DailyTaskInfo.GetInstance().DaliyTaskDic[index].RewardNum);
					}break;
					
					case 4:
					{
						UserData.GetInstance().SetToolCutColor(UserData.GetInstance().ToolCutColor += DailyTaskInfo.GetInstance().DaliyTaskDic[index].RewardNum);
					}break;
					case 5:
					{
						UserData.GetInstance().SetToolFinger(UserData.GetInstance().ToolFinger += DailyTaskInfo.GetInstance().DaliyTaskDic[index].RewardNum);
					}break;
				}
				
				UserManage.GetInstance().UpdateAllToolNumberString();
				UserManage.GetInstance().gGameManage.ShowToast(48);
			}else
			{
				UserManage.GetInstance().gGameManage.ShowToast(49);
			}
			
		}



	}

	/// <summary>
	/// The cache path is persistentDataPath with the URL's hash code appended directly, with no
	/// separator; if that file exists it is loaded locally, otherwise the URL is downloaded.
	/// </summary>
	public void SetAsyncImage(string url, UITexture texture)  
	{
		if (!File.Exists (Application.persistentDataPath + url.GetHashCode ())) {

			StartCoroutine (DownloadImage (url, texture));
		} else {
			StartCoroutine (LoadLocalImage (url,texture));
		}
	}
	
	IEnumerator DownloadImage(string url,UITexture texture)  
	{  
		WWW www = new WWW(url);  
		yield return www;  
		
		Texture2D image = www.texture;  
		
		texture.mainTexture = image;  
	}

	IEnumerator LoadLocalImage(string url,UITexture texture)
	{  

		string filePath = Application.persistentDataPath + url.GetHashCode();
		Debug.Log("getting local image:" + filePath);
	
		
		WWW www = new WWW("file://" + filePath);  
		yield return www;  
		
		texture.mainTexture = www.texture;  
	}  


}
