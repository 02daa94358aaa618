/*
 * Pops the object to 1.5 scale, back to 1, then glides it toward a sibling marker set on the score
 * label, destroying it on arrival.
 */
using UnityEngine;

public class AutoMoveEffect : MonoBehaviour {

	private int state = 0;
	private Transform ScoreToPos;

	private Vector3 cameraVelocity = Vector3.zero;
	private float smoothTime = 0.3f;

	void Start () {
		ScoreToPos = transform.parent.FindChild ("AddScoreToPos");
		// The marker takes the score label's world position once, at start.
		ScoreToPos.transform.position = UserManage.GetInstance ().gGameManage.scorestr.transform.position;
	}
	
	void Update () {
		if (state == 0) {
			transform.localScale = Vector3.SmoothDamp (transform.localScale, new Vector3 (1.5f, 1.5f, 1f), ref cameraVelocity, 0.1f);
			if (Vector3.Distance (transform.localScale, new Vector3 (1.5f, 1.5f, 1f)) < 0.1f)
				state = 1;
		}
		// Separate ifs let a phase change run the next phase in the same frame, and one velocity
		// is shared by all phases.
		if (state == 1) {
			transform.localScale = Vector3.SmoothDamp (transform.localScale, new Vector3 (1f, 1f, 1f), ref cameraVelocity, 0.1f);
			if (Vector3.Distance (transform.localScale, new Vector3 (1f, 1f, 1f)) < 0.1f)
				state = 2;
		}
		if (state == 2) {
			transform.localPosition = Vector3.SmoothDamp (transform.localPosition, ScoreToPos.localPosition, ref cameraVelocity, smoothTime);
			if (Vector3.Distance (transform.localPosition, ScoreToPos.localPosition) < 10f) {
				Destroy(this.gameObject);
			}
		}
	}
}
