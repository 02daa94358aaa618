using UnityEngine;

/// <summary>
/// Target-score banner: slides to (842, -540), blinks itself and both labels, then heads up to
/// y 1200 and is destroyed there.
/// </summary>
public class MiddleTargetScore : MonoBehaviour {

	public UILabel label1;
	public UILabel label2;
	
	private UILabel label0;

	private int state = 0;
	private int index;

	private Vector3 cameraVelocity = Vector3.zero;
	private float smoothTime = 0.3f;
	/// <summary>
	/// Starts true, so the first toggle hides the labels, unlike MiddleLevel.
	/// </summary>
	private bool show = true;

	// Use this for initialization
	void Start () {
		label0 = GetComponent<UILabel> ();
		label0.text = UserManage.GetInstance ().gLevelScoreList[UserManage.GetInstance ().gCurLevel].ToString();
	}

	// Update is called once per frame
	void Update () {
		if (state == 0) {
			transform.localPosition = Vector3.SmoothDamp (transform.localPosition, new Vector3 (842f, -540f, 1f), ref cameraVelocity, smoothTime);
			if (Vector3.Distance (transform.localPosition, new Vector3 (842f, -540f, 1f)) < 0.1f)
				state = 1;
		} else if (state == 1) {
			// Counted in frames. Toggles at 0, 20 … 100 (six times), so the labels are shown again
			// when index reaches 120.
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
			if(index >= 120)
			{
				state = 2;
			}
		} else {
			transform.localPosition = Vector3.SmoothDamp (transform.localPosition, new Vector3 (842f, 1200f, 1f), ref cameraVelocity, smoothTime);
			if (Vector3.Distance (transform.localPosition, new Vector3 (842f, 1200f, 1f)) < 0.1f)
				Destroy(this.gameObject);
		}
	}
}
