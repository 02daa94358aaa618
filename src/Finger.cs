/*
 * Shows a countdown overlay: a positive time shows truncated seconds plus one (2.5 gives 3) and a
 * cover filled by time over 8; otherwise both are hidden.
 */
using UnityEngine;

public class Finger : MonoBehaviour {

	public UILabel TimeStr;
	public UISprite Cover;

	public void SetTime (float time)
	{
		if (time > 0) {
			TimeStr.gameObject.SetActive(true);
			Cover.gameObject.SetActive(true);
			TimeStr.text = ((int)time + 1).ToString ();
			Cover.fillAmount = time/8f;
		} else {
			TimeStr.text = "0";
			TimeStr.gameObject.SetActive(false);
			Cover.gameObject.SetActive(false);
			Cover.fillAmount = 0;
		}
	}


	void Start () {
	}

	void Update () {
		
	}
}
