/*
 * One component serves many UI buttons: OnClick picks its action by comparing the GameObject's
 * name and works through the UserManage, UserData, DailyTaskInfo, SingInData and StoreData
 * singletons. Most name checks are separate ifs, so one click can run several blocks, such as the
 * tool block and then the sound block for "Bomb". Paid tools take coins or an owned item, save the
 * new count in PlayerPrefs and report it through PostUseTool. Shop, gift and pause set
 * Time.timeScale to 0, and the close buttons set it back to 1. Coroutines delay the disabled
 * overlays and the end of the finger tool.
 */
using UnityEngine;
using System.Collections;

public class ButtonController : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
		// Only the sound button syncs its icon at start, and only toward the off sprite; when
		// sound is on, the sprite stays as the scene set it.
		if (this.gameObject.name == "SoundOnOff") {			
			UISprite u = this.transform.FindChild ("sound").GetComponent<UISprite> ();
			if (UserManage.GetInstance ().gSoundOff) {
				u.spriteName="ten_music_off";
			}
		}
	}

	/// <summary>
	/// Started by the Finger click. WaitForSeconds uses scaled time, so while timeScale is 0 the 8
	/// seconds do not run down.
	/// </summary>
	IEnumerator DelayToResetHandTool(){  //恢复道具可用状态

		yield return new WaitForSeconds(8f);
		UserManage.GetInstance().HandTool=false;
		UserManage.GetInstance().gGameManage.StopHelpPoint();
		// A delay of 0 shows the overlay as soon as the coroutine resumes.
		StartCoroutine(DelayToShowDisable(this.transform.FindChild("disable").gameObject,0f));
	}
	
	public void OnClick(){
		if(this.gameObject.name=="ContinueGame"){   //继续游戏
			// Without saved data, toast 27 is shown and the return skips the rest of OnClick,
			// including the click sound.
			if(!StoreData.GetInstance().HasData){
				UserManage.GetInstance().gGameManage.ShowToast(27);
				return;
			}
			UserManage.GetInstance().gGameManage.mLevelOver=false;
			// The old play screen is destroyed before ResumeGame rebuilds the game state.
			Destroy(UserManage.GetInstance().gGameManage.PlayScreen);

			UserManage.GetInstance().gGameManage.ResumeGame();
		}



		if(this.gameObject.name=="Resume"){  //再来一局
			// A restart costs 10 coins. If Money is below 10, toast 33 is shown and nothing is
			// charged.
			if(UserData.GetInstance().Money<10){
				UserManage.GetInstance().gGameManage.ShowToast(33);
				return;
			}
			UserData.GetInstance().Money-=10;
			// PostUseTool gets 1 and the coin amount when coins are spent, and a tool code with 1
			// when an owned item is used.
			UserManage.GetInstance().gNetController.PostUseTool(1,10);
			PlayerPrefs.SetInt("Money",UserData.GetInstance().Money);
			DailyTaskInfo.GetInstance().AddProgress(2,3);

			UserManage.GetInstance().gGameManage.RestartThisLevel();
			// The restart panel is the button's grandparent.
			Destroy(this.transform.parent.parent.gameObject);
		}

		if(this.gameObject.name=="Shop"){  //商店
			UserManage.GetInstance().gGameManage.ShowShopScreen();
			// Time stops after the shop opens; the shop's close button sets the time scale back.
			Time.timeScale=0;
		}

		if(this.gameObject.name=="Gift"){

			Debug.Log("gggggggift");
			UserManage.GetInstance().gGameManage.ShowGiftShopScreen();
			Time.timeScale=0;
		}



		if(this.gameObject.name=="CutColor"){  //去除颜色道具

			// An owned item is used first. For example, with ToolCutColor 0 and Money 20, Money
			// becomes 12 and PostUseTool(1,8) is sent.
			if(UserData.GetInstance().ToolCutColor<=0){
				if(UserData.GetInstance().Money<8){
					UserManage.GetInstance().gGameManage.ShowToast(33);
					return ;
				}
				UserData.GetInstance().Money-=8;
				UserManage.GetInstance().gNetController.PostUseTool(1,8);
				PlayerPrefs.SetInt("Money", UserData.GetInstance().Money);
			}else{
				UserData.GetInstance().ToolCutColor-=1;
				UserManage.GetInstance().gNetController.PostUseTool(4,1);
				PlayerPrefs.SetInt("ToolCutColor", UserData.GetInstance().ToolCutColor);
			}
			DailyTaskInfo.GetInstance().AddProgress(1,3);

			UserManage.GetInstance().UpdateAllToolNumberString();
			UserManage.GetInstance().gGameManage.DecColorAndResetMapData();
			// The collider is turned off to block repeat use, and the disable overlay appears
			// after 2 seconds.
			this.gameObject.GetComponent<BoxCollider>().enabled=false;
			StartCoroutine(DelayToShowDisable(this.transform.FindChild("disable").gameObject,2f));
			
		}else if(this.gameObject.name=="Time"){   //时间道具

			// Costs one ToolTime, or 6 coins when none are left.
			if(UserData.GetInstance().ToolTime<=0){
				if(UserData.GetInstance().Money<6){
					UserManage.GetInstance().gGameManage.ShowToast(33);
					return ;
				}
				UserData.GetInstance().Money-=6;
				UserManage.GetInstance().gNetController.PostUseTool(1,6);
				PlayerPrefs.SetInt("Money", UserData.GetInstance().Money);
			}else{
				UserData.GetInstance().ToolTime-=1;
				UserManage.GetInstance().gNetController.PostUseTool(2,1);
				PlayerPrefs.SetInt("ToolTime", UserData.GetInstance().ToolTime);
			}
			DailyTaskInfo.GetInstance().AddProgress(1,3);

			UserManage.GetInstance().UpdateAllToolNumberString();
			// Adds 10 to the game manager's time counter.
			UserManage.GetInstance().gGameManage.time+=10;

			this.gameObject.GetComponent<BoxCollider>().enabled=false;
			// Unlike CutColor, the overlay is shown at once.
			this.transform.FindChild("disable").gameObject.SetActive(true);
		}else if(this.gameObject.name=="Bomb"){  //炸弹道具

			// This only checks that the player owns a bomb or has at least 6 coins. Nothing is
			// charged here; it arms BombTool and starts the button's scale tween.
			if(UserData.GetInstance().ToolBomb<=0 && UserData.GetInstance().Money<6){
				UserManage.GetInstance().gGameManage.ShowToast(33);
				return ;
			}

			UserManage.GetInstance().BombTool=true;

			this.gameObject.GetComponent<TweenScale>().enabled=true;
		}else{
			// This else belongs to the CutColor/Time/Bomb chain, so every other button disarms the
			// bomb and resets the Bomb button's tween and scale.
			UserManage.GetInstance().BombTool=false;
			GameObject obj = GameObject.Find("Bomb");
			obj.GetComponent<TweenScale>().enabled=false;
			obj.transform.localScale=Vector3.one;
		}
		// The HandTool check stops a second finger use while one is active.
		if((this.gameObject.name=="Finger")&&(!UserManage.GetInstance().HandTool)){

			if(UserData.GetInstance().ToolFinger<=0){
				if(UserData.GetInstance().Money<8){
					UserManage.GetInstance().gGameManage.ShowToast(33);
					return ;
				}
				UserData.GetInstance().Money-=8;
				UserManage.GetInstance().gNetController.PostUseTool(1,8);
				PlayerPrefs.SetInt("Money", UserData.GetInstance().Money);
			}else{
				UserData.GetInstance().ToolFinger-=1;
				UserManage.GetInstance().gNetController.PostUseTool(5,1);
			}
			DailyTaskInfo.GetInstance().AddProgress(1,3);
			// ToolFinger is saved in both branches, even when only coins were spent.
			PlayerPrefs.SetInt("ToolFinger", UserData.GetInstance().ToolFinger);
			UserManage.GetInstance().UpdateAllToolNumberString();
			UserManage.GetInstance().HandTool=true;	
			// FingerTime of 8 matches the 8 second wait in DelayToResetHandTool.
			UserManage.GetInstance().gGameManage.FingerTime=8f;
			UserManage.GetInstance().gGameManage.JudgeGame();
			this.GetComponent<BoxCollider>().enabled=false;

			StartCoroutine(DelayToResetHandTool());

		}
		
		
		if(this.gameObject.name=="NewGame"){  //重新开始
			
			// The old screen is destroyed before StartPlay builds a new one.
			Destroy(UserManage.GetInstance().gGameManage.PlayScreen);
			
			UserManage.GetInstance().gGameManage.StartPlay();
			UserManage.GetInstance().gGameManage.mLevelOver=false;
		}
		
		// This chain plays exactly one sound per click that got this far; Pause and Setting also
		// freeze time.
		if(this.gameObject.name=="Pause" || this.gameObject.name=="Setting"){  //暂停
			
			
			UIButton u = this.gameObject.GetComponent<UIButton>();
			
			Time.timeScale = 0;
			
			UserManage.GetInstance().gGameManage.PauseGame();

			UserManage.GetInstance().mSoundManage.PlaySound(2,"pause");

		}else if(this.gameObject.name=="Bomb"){

			UserManage.GetInstance().mSoundManage.PlaySound(2,"bombbutton");

		}else if(this.gameObject.name=="Task" || this.gameObject.name=="Check" || this.gameObject.name=="Rank" || this.gameObject.name=="Gift" || this.gameObject.name=="Shop"){
			
			UserManage.GetInstance().mSoundManage.PlaySound(2,"pause");

			
		}else if(this.gameObject.name=="Time"){

			UserManage.GetInstance().mSoundManage.PlaySound(2,"timeadd");

		}else{

			UserManage.GetInstance().mSoundManage.PlaySound(2,"button");

		}

		if (this.gameObject.name == "Rank") {
			UserManage.GetInstance().gNetController.ShowRankList();
		}
		
		if(this.gameObject.name=="ExitRank"){ //退出排行单按钮
			
			// Stops every coroutine running on the net controller before the rank panel is
			// removed.
			UserManage.GetInstance().gNetController.StopAllCoroutines();
			Destroy(this.transform.parent.gameObject);
			
			
		}
		
		if (this.gameObject.name == "ExitShure") {  //退出游戏，确定按钮
			
			UnityEngine.Application.Quit() ;
			
		}
		
		if(this.gameObject.name=="ExitCancel"){  //退出游戏，取消按钮
			Destroy(this.transform.parent.gameObject);
		}
		
		
		// Both buttons close the panel two levels up and start time again.
		if(this.gameObject.name=="CloseSetting" || this.gameObject.name=="IKnow"){  //关闭设置界面
			Destroy(transform.parent.parent.gameObject);
			Time.timeScale=1;
		}
		
		if(this.gameObject.name=="SignClose"){
			Destroy(this.transform.parent.parent.gameObject);
			// The task screen appears once after signing in, when the flag is 1, and the flag is
			// then cleared.
			if(UserManage.GetInstance().showTaskAfterSign==1){
				UserManage.GetInstance().gGameManage.ShowTaskScreen();
				UserManage.GetInstance().showTaskAfterSign=0;
			}
		}
		

		if(this.gameObject.name=="Close"){  //关闭商店
			Destroy(this.transform.parent.parent.gameObject);
			Time.timeScale=1;
		}

		if(this.gameObject.name=="CloseGiftShop"){  //关闭商店
			// The gift shop panel sits three levels above this button.
			Destroy(this.transform.parent.parent.parent.gameObject);
			Time.timeScale=1;
		}

		if(this.gameObject.name=="Task"){
			UserManage.GetInstance().gGameManage.ShowTaskScreen();
		}
		
		if(this.gameObject.name=="SoundOnOff"){
			UISprite u = this.transform.FindChild("sound").GetComponent<UISprite>();
			// Flips the stored sound flag, the sound manager and the icon together, which keeps
			// them in line with Start.
			if(!UserManage.GetInstance().gSoundOff){
				UserManage.GetInstance().gSoundOff=true;
				UserManage.GetInstance().mSoundManage.SoundOn(false);
				u.spriteName="ten_music_off";

			}else{
				UserManage.GetInstance().gSoundOff=false;
				UserManage.GetInstance().mSoundManage.SoundOn(true);
				u.spriteName="ten_music_on";
			}
		}


		//领取任务奖品
		if (this.gameObject.name == "TaskGet1") {
			// Each TaskGet button claims the reward for its own task number.
			UserManage.GetInstance().gNetController.GetTaskGift(1);
		}
		if (this.gameObject.name == "TaskGet2") {
			UserManage.GetInstance().gNetController.GetTaskGift(2);
		}
		if (this.gameObject.name == "TaskGet3") {
			UserManage.GetInstance().gNetController.GetTaskGift(3);
		}
		

		if(this.gameObject.name=="again"){  //再玩一局
			Destroy(this.transform.parent.gameObject);
			UserManage.GetInstance().gGameManage.RestartGame();
		}
		
		if(this.gameObject.name=="share"){
		}

		if(this.gameObject.name=="MoreGames"){  //更多游戏
			
			UserManage.GetInstance().sdkInterface.moreGames();
		}

		if(this.gameObject.name=="MainMenu"){  //回主页
			// Time is restored first. The game is saved only if it is not over; then the panel is
			// removed, data is reset, backgrounds are refreshed and pending Invokes are cancelled
			// before the play screen is shown.
			Time.timeScale=1;
			
			if(!UserManage.GetInstance().gGameOver){
				UserManage.GetInstance().gGameManage.StoreGameData();
			}
			
			Destroy(this.transform.parent.parent.gameObject);
			
			UserManage.GetInstance().ResetData();
			UserManage.GetInstance().gGameManage.UpdateAllBgScreenData();
			UserManage.GetInstance().gGameManage.CancelInvoke();
			UserManage.GetInstance().gGameManage.ShowPlayScreen();
			
		}
		
		if(this.gameObject.name=="QQ"){
			
			// Authorization goes through ShareSDK, and the chosen platform is recorded.
			UserManage.GetInstance().gShareSdk.Authorize(cn.sharesdk.unity3d.PlatformType.QQ);
			UserManage.GetInstance().gPlatform=PLATFORM.QQ;
			
		}
		
		if(this.gameObject.name=="WeChat"){
			
			UserManage.GetInstance().gShareSdk.Authorize(cn.sharesdk.unity3d.PlatformType.WeChat);
			UserManage.GetInstance().gPlatform=PLATFORM.WECHAT;

			
		}
		if(this.gameObject.name=="YouKe"){
			UserManage.GetInstance().gPlatform=PLATFORM.YOUKE;
			// The XTLogin call is made only on Android, but the play screen state is updated on
			// every platform.
			if(Application.platform==RuntimePlatform.Android){
				UserManage.GetInstance().gNetController.XTLogin();
			}
			UserManage.GetInstance().gGameManage.UpdatePlayScreenState();
		}
		
		if(this.gameObject.name=="Check"){
			// Dates are compared as yyyy-MM-dd strings. On a new day, the date is saved under
			// "missionDate" and Signed is reset to 0 so the player can sign in again.
			if(System.DateTime.Now.Date.ToString("yyyy-MM-dd")!=DailyTaskInfo.GetInstance().TimeStr){
				Debug.Log("cellphone time = "+System.DateTime.Now.Date.ToString("yyyy-MM-dd"));
				Debug.Log("server time = "+DailyTaskInfo.GetInstance().TimeStr);
				DailyTaskInfo.GetInstance().TimeStr=System.DateTime.Now.Date.ToString("yyyy-MM-dd");
				PlayerPrefs.SetString("missionDate",DailyTaskInfo.GetInstance().TimeStr);
				SingInData.GetInstance().Signed=0;
			}
			UserManage.GetInstance().gGameManage.ShowSignInScreen();
		}

		if(this.gameObject.name=="AboutLink"){
			UserManage.GetInstance().gGameManage.ShowAboutScreen();
		}

		if(this.gameObject.name=="SignIn"){
			Debug.Log(System.DateTime.Now.Date.ToString("yyyy-MM-dd"));
			// Signed equal to 1 means the player has already signed in today, which shows toast 44
			// and sends no request.
			if(SingInData.GetInstance().Signed==1){
				UserManage.GetInstance().gGameManage.ShowToast(44);
			}else{
				UserManage.GetInstance().gNetController.SendSignIn();
			}
		}

		// Closing the first game-over screen opens the second, and closing that returns to the
		// play screen.
		if(this.gameObject.name=="CloseGameOver"){
			Destroy(this.transform.parent.parent.gameObject);
			UserManage.GetInstance().gGameManage.ShowGameOver1Screen();
		}
		
		if(this.gameObject.name=="CloseGameOver1"){
			Destroy(this.transform.parent.parent.gameObject);
			UserManage.GetInstance().gGameManage.ShowPlayScreen();
		}
	}

	/// <summary>
	/// Waits in scaled time, then turns on the given overlay object.
	/// </summary>
	IEnumerator DelayToShowDisable(GameObject gameobject,float time){
		yield return new WaitForSeconds(time);
		gameobject.SetActive(true);
	}

	// Update is called once per frame
	void Update () {

	}
}
