using UnityEngine;

public class TeacherBackGround : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    void OnClick()
    {
       Debug.Log("TeacherBackGround|OnClick()!");
       // Only the fourth tutorial tap (count 3) advances past the final prompt and resumes the
       // game timer.
       if(UserManage.GetInstance().TeachTouchTimes == 3)
       {
            Debug.Log("TeacherBackGround|OnClick()! TeachTouchTimes==3");
            UserManage.GetInstance().TeachTouchTimes += 1;//teach index + 1
            TeacherManage.GetInstance().DelTeacher();
            UserManage.GetInstance().gGameManage.teachTime();
       }
    }

	// Update is called once per frame
	void Update () {
	
	}
}
