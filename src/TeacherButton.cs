/*
 * Runs the copied button's original click handler, then advances the tutorial through the game
 * manager and removes the teacher.
 */
using UnityEngine;

public class TeacherButton : MonoBehaviour
{
	public TouchDel del;

	private void OnClick()
	{
		Debug.Log("teacherbutton onclick()");
		if (this.del != null)
		{
			this.del();
		}
		UserManage.GetInstance().gGameManage.ManageTeachFunc();
		TeacherManage.GetInstance().DelTeacher();
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
