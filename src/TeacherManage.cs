/*
 * Holds the newest tutorial overlay, loaded from the Teacher prefab under UI Root; the other calls
 * pass on to it, and DelTeacher destroys it and clears the reference.
 */
using UnityEngine;

/// <summary>
/// Holds the tutorial overlay (the "Teacher" prefab) while a tutorial shows.
/// </summary>
public class TeacherManage
{
	public Teacher mTeacher;
	static TeacherManage Instance;

	public static TeacherManage GetInstance()
	{
		if (Instance == null)
		{
			Instance = new TeacherManage();
		}
		return Instance;
	}

	public Teacher CreateTeacher()
	{
		Transform root = GameObject.Find("UI Root").transform;
		mTeacher = UserManage.GetInstance().LoadGameObject("Teacher", root, Vector3.zero, Vector3.one).GetComponent<Teacher>();
		return mTeacher;
	}

	public void DelTeacher()
	{
		if (mTeacher != null)
		{
			Object.Destroy(mTeacher.gameObject);
		}
		mTeacher = null;
	}

	/// <summary>
	/// After DelTeacher, mTeacher is null, so this, HideHand and SetHelpStr throw.
	/// </summary>
	public void ClearTeacher()
	{
		mTeacher.ClearObjects();
	}

	public void HideHand()
	{
		mTeacher.HideHand();
	}

	public void SetHelpStr(int id, Vector3 pos)
	{
		mTeacher.SetHelpStr(id, pos);
	}
}
