/*
 * Shows either the sign-in area or the login button, depending on whether UserManage's platform
 * value equals eUserPlatform.GetUserPlatform. When it does not and config data is ready, it can
 * open one pop-up per call, chosen by flags on UserManage. The sign-in screen has priority.
 * Opening it arms the task flag, so a later UpdatePlayScreen call opens the task screen.
 */
using UnityEngine;

public class PlayScreen : MonoBehaviour {
   
   // sign in button and normal sign area
    public GameObject ButtonObjParent;
    //login button
    public GameObject LoginButtonParent;
    
	
	// Use this for initialization
	void Start () {
		   UpdatePlayScreen();
	}

    public void UpdatePlayScreen() {

        Debug.Log("444444");
     
        if (UserManage.GetInstance().gPlatform == (int)eUserPlatform.GetUserPlatform)
        {
            //islogin
            ButtonObjParent.SetActive(false);
            LoginButtonParent.SetActive(true);
        }
         else
        {
        Debug.Log("5555555");
            //not login
            ButtonObjParent.SetActive(true);
            LoginButtonParent.SetActive(false);

            Debug.Log("signed:" + SingInData.GetInstance().Signed);
            Debug.Log("showSignInWhenOpen:" + UserManage.GetInstance().showSignInWhenOpen);
            // try to show sign in window here
            if (UserManage.GetInstance().gConfDataReady == 1)
            {
                if (SingInData.GetInstance().Signed == (int)eSingInStatus.SignedNotTaked &&
                UserManage.GetInstance().showSignInWhenOpen == 1)
                {
                    Debug.Log(UserManage.GetInstance().showSignInWhenOpen);
                    Debug.Log(SingInData.GetInstance().Signed);
                    // After closing sign in , will show task
                    UserManage.GetInstance().showTaskAfterSign = 1;
                    // Clearing this flag stops the sign-in screen from reopening on later calls
                    // until something sets it again.
                    UserManage.GetInstance().showSignInWhenOpen = 0;
                                        UserManage.GetInstance().gGameManage.ShowSignInScreen();
                }
                else if (UserManage.GetInstance().showTaskAfterSign == 1)
                {
                    // The flag is cleared first, so the task screen opens only once.
                    UserManage.GetInstance().showTaskAfterSign = 0;
                    UserManage.GetInstance().gGameManage.ShowTaskScreen();
                }
            }
 
        }
  
    }

	// Update is called once per frame
	void Update () {
	   
	}
}
