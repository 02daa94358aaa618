/*
 * Shows three daily tasks in fixed slots. Start hides every slot widget, installs UpdateTaskScreen
 * as UserManage's gTaskDel and asks gNetController for the daily tasks. UpdateTaskScreen reads
 * DailyTaskInfo's DaliyTaskDic and the Task1Pro to Task3Pro counters, and fills slot N from the
 * entry keyed N. Each slot gets a reward sprite and count, a progress label, a claim button that
 * is clickable only when progress equals the target, and either plain text or text plus a type
 * sprite. OnDestroy stops gNetController's coroutines and clears gTaskDel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Task : MonoBehaviour {

    /// <summary>
    /// Reward icon for each slot. The widgets numbered N are filled from the DaliyTaskDic entry
    /// whose key is N.
    /// </summary>
    public UISprite gift1;
    public UISprite gift2;
    public UISprite gift3;

    public UILabel taskstr1;
    public UILabel taskstr2;
    public UILabel taskstr3;

    /// <summary>
    /// Type icon beside the task text. Start disables it, and UpdateTaskScreen only ever enables
    /// it, for types not starting with "3".
    /// </summary>
    public UISprite task1sprite;
    public UISprite task2sprite;
    public UISprite task3sprite;

    public UILabel gift1num;
    public UILabel gift2num;
    public UILabel gift3num;

    public UILabel progress1str;
    public UILabel progress2str;
    public UILabel progress3str;

    /// <summary>
    /// Claim buttons. Only their BoxCollider is toggled; the GameObjects themselves are never
    /// deactivated here.
    /// </summary>
    public GameObject GetButton1;
    public GameObject GetButton2;
    public GameObject GetButton3;

    /// <summary>
    /// Button label translators. SetIndex(34) is used when a task is complete and SetIndex(35)
    /// otherwise.
    /// </summary>
    public Translate GetButton1Tran;
    public Translate GetButton2Tran;
    public Translate GetButton3Tran;
	// Use this for initialization
	void Start () {
        // Every widget starts hidden. The type sprites stay hidden even after UpdateTaskScreen
        // runs, unless a task's type calls for them.
        gift1.enabled = false;
        gift2.enabled = false;
        gift3.enabled = false;
        task1sprite.enabled = false;
        task2sprite.enabled = false;
        task3sprite.enabled = false;
        taskstr1.enabled = false;
        taskstr2.enabled = false;
        taskstr3.enabled = false;
        gift1num.enabled = false;
        gift2num.enabled = false;
        gift3num.enabled = false;
        progress1str.enabled = false;
        progress2str.enabled = false;
        progress3str.enabled = false;

        // The callback is set before GetDailyTask is called. The screen is filled in that
        // callback, not here.
        UserManage.GetInstance().gTaskDel = this.UpdateTaskScreen;
        UserManage.GetInstance().gNetController.GetDailyTask();
	}

    public void UpdateTaskScreen()
    {
        // Exactly three entries are required. Any other count leaves every widget hidden and
        // unchanged, so a dictionary holding two tasks shows nothing.
        if (DailyTaskInfo.GetInstance().DaliyTaskDic.Count == 3)
        {
            gift1.enabled = true;
            gift2.enabled = true;
            gift3.enabled = true;
            taskstr1.enabled = true;
            taskstr2.enabled = true;
            taskstr3.enabled = true;
         
            gift1num.enabled = true;
            gift2num.enabled = true;
            gift3num.enabled = true;
            progress1str.enabled = true;
            progress2str.enabled = true;
            progress3str.enabled = true;
            
            // Keys 1 to 3 choose the slot and other keys fall to default. If three entries do not
            // cover all of keys 1 to 3, some slot is enabled but keeps whatever text it already
            // had.
            foreach (KeyValuePair<int,DailyTask> dailytask in DailyTaskInfo.GetInstance().DaliyTaskDic)
            {
                switch (dailytask.Key)
                {
                    case 1:
                        // Reward codes 1 to 5 pick the icon. Any other code keeps the sprite's
                        // current name.
                        switch (dailytask.Value.Reward)
                        {
                            case 1: gift1.spriteName = "diamond"; break;
                            case 2: gift1.spriteName = "time"; break;
                            case 3: gift1.spriteName = "bomb"; break;
                            case 4: gift1.spriteName = "cut"; break;
                            case 5: gift1.spriteName = "finger";break;
                        }
                        
                        gift1num.text = dailytask.Value.RewardNum.ToString();                      
                        // The progress text reads like "2/5": the slot's counter from
                        // DailyTaskInfo, then TaskNum.
                        progress1str.text = DailyTaskInfo.GetInstance().Task1Pro + "/" + dailytask.Value.TaskNum;

                        // Only exact equality counts as complete. Progress above the target, such
                        // as 6/5, keeps the button disabled and uses index 35.
                        if (DailyTaskInfo.GetInstance().Task1Pro == dailytask.Value.TaskNum)
                        {
                            GetButton1.GetComponent<BoxCollider>().enabled = true;
                            GetButton1Tran.SetIndex(34);
                        }
                        else
                        {
                            GetButton1.GetComponent<BoxCollider>().enabled = false;
                            GetButton1Tran.SetIndex(35);
                        }

                        // Type must be non-empty, or Substring throws. A first character of "3"
                        // gives text only. Otherwise the last character picks the sprite, so type
                        // "12" gives ten_bk_2.
                        if(dailytask.Value.Type.Substring(0,1)=="3")
                        {
                            taskstr1.text = dailytask.Value.TaskStr;
                        }
                        else
                        {
                            task1sprite.enabled = true;
                            // The three appended spaces occur only in the branch that also shows
                            // the type sprite.
                            taskstr1.text = dailytask.Value.TaskStr+"   ";
                            task1sprite.spriteName = "ten_bk_" + dailytask.Value.Type.Substring(dailytask.Value.Type.Length-1, 1);
                        }
                        break;

                    case 2:
                        // Same steps as slot 1, using Task2Pro and the slot 2 widgets.
                        switch (dailytask.Value.Reward)
                        {
                            case 1: gift2.spriteName = "diamond"; break;
                            case 2: gift2.spriteName = "time"; break;
                            case 3: gift2.spriteName = "bomb"; break;
                            case 4: gift2.spriteName = "cut"; break;
                            case 5: gift2.spriteName = "finger";break;
                        }
                        gift2num.text = dailytask.Value.RewardNum.ToString();
                        progress2str.text = DailyTaskInfo.GetInstance().Task2Pro + "/" + dailytask.Value.TaskNum;

                        if (DailyTaskInfo.GetInstance().Task2Pro == dailytask.Value.TaskNum)
                        {
                            GetButton2.GetComponent<BoxCollider>().enabled = true;
                            GetButton2Tran.SetIndex(34);
                        }
                        else
                        {
                            GetButton2.GetComponent<BoxCollider>().enabled = false;
                            GetButton2Tran.SetIndex(35);
                        }

                        if (dailytask.Value.Type.Substring(0, 1) == "3")
                        {
                            taskstr2.text = dailytask.Value.TaskStr;
                        }
                        else
                        {
                            task2sprite.enabled = true;
                            taskstr2.text = dailytask.Value.TaskStr + "   ";
                            task2sprite.spriteName = "ten_bk_" + dailytask.Value.Type.Substring(dailytask.Value.Type.Length-1  , 1);
                        }
                        break;

                    case 3:
                        // Same steps as slot 1, using Task3Pro and the slot 3 widgets.
                        switch (dailytask.Value.Reward)
                        {
                            case 1: gift3.spriteName = "diamond"; break;
                            case 2: gift3.spriteName = "time"; break;
                            case 3: gift3.spriteName = "bomb"; break;
                            case 4: gift3.spriteName = "cut"; break;
                            case 5: gift3.spriteName = "finger";break;
                        }
                        gift3num.text = dailytask.Value.RewardNum.ToString();
                        progress3str.text = DailyTaskInfo.GetInstance().Task3Pro + "/" + dailytask.Value.TaskNum;

                        if (DailyTaskInfo.GetInstance().Task3Pro == dailytask.Value.TaskNum)
                        {
                            GetButton3.GetComponent<BoxCollider>().enabled = true;
                            GetButton3Tran.SetIndex(34);
                        }
                        else
                        {
                            GetButton3.GetComponent<BoxCollider>().enabled = false;
                            GetButton3Tran.SetIndex(35);
                        }

                        if (dailytask.Value.Type.Substring(0, 1) == "3")
                        {
                            taskstr3.text = dailytask.Value.TaskStr;
                        }
                        else
                        {
                            task3sprite.enabled = true;
                            taskstr3.text = dailytask.Value.TaskStr + "   ";
                            task3sprite.spriteName = "ten_bk_" + dailytask.Value.Type.Substring(dailytask.Value.Type.Length - 1, 1);
                        }
                        break;
                    default:break;
                }
            }
        }
    }

	// Update is called once per frame
	void Update () {
	
	}

    void OnDestroy()
    {
        // This stops every coroutine on the shared gNetController, not only the task request, so
        // any other request running on it ends here too.
        UserManage.GetInstance().gNetController.StopAllCoroutines();
        // Clearing the callback means UserManage no longer refers to this component's method.
        UserManage.GetInstance().gTaskDel = null;
    }
}
