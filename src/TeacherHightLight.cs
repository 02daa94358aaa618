/*
 * On each click it clears the teacher overlay, then steps TeachTouchTimes: from 0 or 1 it
 * increments and calls AddAllTeachPlayer, and from 2 it increments, hides the hand and shows help
 * string 39. At 3 or more it only clears.
 */
using UnityEngine;

public class TeacherHightLight : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    void OnClick()
    {
        TeacherManage.GetInstance().ClearTeacher();
        if (UserManage.GetInstance().TeachTouchTimes < 2)
        {
            UserManage.GetInstance().TeachTouchTimes += 1;
            UserManage.GetInstance().gGameManage.AddAllTeachPlayer();
        }
        else if (UserManage.GetInstance().TeachTouchTimes < 3)
        {
            UserManage.GetInstance().TeachTouchTimes += 1;
            TeacherManage.GetInstance().HideHand();
            TeacherManage.GetInstance().SetHelpStr(39, new Vector3(960, -540, 0));
        }
    }

	// Update is called once per frame
	void Update () {
	
	}
}
