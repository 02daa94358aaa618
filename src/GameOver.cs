/*
 * When the scene starts, compares the current score with the stored best, saves any new best
 * locally or posts it, toggles the new-record marker and fills both score labels.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{
    public UILabel bestscore;
    public UILabel curscore;
    public GameObject newrecord;

    private void Start()
    {

        // Strictly greater only: tying the best is not a record.
        if (UserManage.GetInstance ().BestScore < UserManage.GetInstance().CurScore)
        {
            UserManage.GetInstance().BestScore = UserManage.GetInstance().CurScore;
            // On the YOUKE platform the best score is kept in PlayerPrefs; other platforms post it
            // through the network controller.
            if (UserManage.GetInstance().gPlatform == PLATFORM.YOUKE)
            {

                PlayerPrefs.SetInt("BestScore", UserManage.GetInstance().BestScore);

            }
            else
            {
                UserManage.GetInstance().gNetController.PostHighScore();
            }
            newrecord.SetActive(true);
        }
        else
        {
            newrecord.SetActive(false);
        }

        // Set after the update, so a new record shows here.
        bestscore.text = UserManage.GetInstance().BestScore.ToString();
        curscore.text = UserManage.GetInstance().CurScore.ToString();

    }

    private void Update()
    {

    }
}
