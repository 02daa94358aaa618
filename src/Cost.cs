/*
 * Displays lost-block and lost-score values with restarted scale tweens; EndCost blinks the score
 * label and attaches DestoryMeOnDelay, and OnDestroy credits any pending gCostReward to CurScore.
 */
using UnityEngine;

public class Cost : MonoBehaviour {
	
	public UILabel LostBlockLabel;
	public UILabel LostScoreLabel;

    public TweenScale scale1;
    public TweenScale scale2;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void UpdateContent(string LostBlock,string LostScore)
	{
                Debug.Log("111111111");
		LostBlockLabel.text = LostBlock;
		LostScoreLabel.text = LostScore;

        // Resetting before Play restarts both tweens from their start, even if an earlier run is
        // still mid-way.
        scale1.ResetToBeginning();
        scale2.ResetToBeginning();

        scale1.Play();
        scale2.Play();
    }

	public void EndCost() {

		// Toggles the score label every 0.3 seconds until the object is destroyed.
		InvokeRepeating("Sharning",0.3f,0.3f);
		gameObject.AddComponent<DestoryMeOnDelay>().time = 2.5f;
	}
	private void Sharning () {

		if(LostScoreLabel.enabled)
		{
			LostScoreLabel.enabled = false;
		}
		else
			LostScoreLabel.enabled = true;
	}
	void OnDestroy () {

		if (UserManage.GetInstance ().gCostReward > 0) {
			UserManage.GetInstance().gGameManage.LoadAddScoreEffect(new Vector3(1087,-616,0),UserManage.GetInstance().gCostReward);
			UserManage.GetInstance ().CurScore += UserManage.GetInstance ().gCostReward;
			// Zeroing the reward stops it from being credited a second time.
			UserManage.GetInstance ().gCostReward = 0;
		}
	}
}
