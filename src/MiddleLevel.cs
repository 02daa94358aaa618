/*
 * Level banner showing the level number and the current level's target score. Each Update advances
 * one step of a state machine held in state: slide to local origin, blink the three labels, slide
 * down to y -1200, then destroy itself.
 */
using UnityEngine;

public class MiddleLevel : MonoBehaviour {

	public UILabel level;
	public UILabel label0;
	public UILabel label1;
	public UILabel label2;

	private int state = 0;
	private int index;
	private bool show = false;

	private Vector3 cameraVelocity = Vector3.zero;
	private float smoothTime = 0.3f;

	// Use this for initialization
	void Start () {
		index = 0;
		// gCurLevel is zero-based, so index 0 displays as 1.
		level.text = (UserManage.GetInstance ().gCurLevel + 1).ToString ();
		label1.text = UserManage.GetInstance ().gLevelScoreList[UserManage.GetInstance ().gCurLevel].ToString();
	}
	
	// Update is called once per frame
	void Update () {
		if (state == 0) {
			transform.localPosition = Vector3.SmoothDamp (transform.localPosition, new Vector3 (0f, 0f, 1f), ref cameraVelocity, smoothTime);
			if (Vector3.Distance (transform.localPosition, new Vector3 (0f, 0f, 1f)) < 0.1f)
				state = 1;
		} else if (state == 1) {
			// Toggles when the pre-increment index is 0, 20, …, 120, which is 7 toggles before
			// index reaches 140, so starting from show false the labels end shown.
			if (index++ % 20 == 0) {
				if(show)
				{
					show = false;
					label0.enabled = false;
					label1.enabled = false;
					label2.enabled = false;
				}
				else
				{
					show = true;
					label0.enabled = true;
					label1.enabled = true;
					label2.enabled = true;
				}
			}
			if(index >= 140)
			{
				state = 2;
			}
		} else if (state == 2) {
			transform.localPosition = Vector3.SmoothDamp (transform.localPosition, new Vector3 (0f, -1200f, 1f), ref cameraVelocity, smoothTime);
			if (Vector3.Distance (transform.localPosition, new Vector3 (0f, -1200f, 1f)) < 0.1f)
				state = 3;
		} else {
			Destroy(this.gameObject);
		}

	}
}
