/*
 * Counts a UILabel up toward UserManage's CurScore each frame, stepping faster while the gap is
 * large, and snaps straight to the score when it is reached or drops.
 */
using UnityEngine;

public class ScoreEffect : MonoBehaviour {

    public int LocalScore = 0;
    UILabel label;

	// Use this for initialization
	void Start () {
        LocalScore = UserManage.GetInstance().CurScore;
        label = GetComponent<UILabel>();
	}


    int index = 0;
	// Update is called once per frame
	void Update () {
        // Example: a gap of 250 adds 50 every other frame, 30 adds 5 every other frame, and 10 or
        // less adds 1 every sixth frame.
        if (LocalScore < UserManage.GetInstance().CurScore)
        {
            if ((UserManage.GetInstance().CurScore - LocalScore) > 100)
            {
                if (index++ % 2 == 0)
                {
                    LocalScore += 50;
                }
            }
            else if ((UserManage.GetInstance().CurScore - LocalScore) > 10)
            {
                if (index++ % 2 == 0)
                {
                    LocalScore += 5;
                }
            }
            else if (index++ % 6 == 0)
            {
                LocalScore++;
            }

            label.text = LocalScore.ToString() ;
        }

        else
        {
            LocalScore = UserManage.GetInstance().CurScore;
            label.text = LocalScore.ToString();
        }
	}
}
