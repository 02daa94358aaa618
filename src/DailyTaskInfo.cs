/*
 * Keeps the player's progress on up to three daily tasks in one shared instance and writes every
 * change to PlayerPrefs. InitTaskPro loads the saved counters and claim flags. AddProgress
 * advances the tasks in DaliyTaskDic that match a game event. ResetTaskPro zeroes the counters,
 * the flags and the task table. The dictionary is never loaded or saved here, so it must be filled
 * elsewhere before AddProgress can count anything.
 */
using UnityEngine;
using System.Collections.Generic;

public class DailyTaskInfo
{
    /// <summary>
    /// Keys 1, 2 and 3 pair a task with the Task1, Task2 and Task3 fields; AddProgress ignores
    /// entries under any other key.
    /// </summary>
    public Dictionary<int, DailyTask> DaliyTaskDic = new Dictionary<int,DailyTask>();
    private static DailyTaskInfo instance = null;
    public string TimeStr;
    public int Task3Pro;
    public int Task2Pro;
    public int Task1Pro;

    public int Task1CanGive;
    public int Task2CanGive;
    public int Task3CanGive;
    public static DailyTaskInfo GetInstance()
    {
        if (instance == null)
        {
            instance = new DailyTaskInfo();
        }
        return instance;
    }
    public void InitTaskPro()
    {
        // Absent keys give an empty date string and zero counters and flags, which is the state on
        // a first run.
        TimeStr = PlayerPrefs.GetString("missionDate", string.Empty);
        Task3Pro = PlayerPrefs.GetInt("Task3Pro", 0);
        Task2Pro = PlayerPrefs.GetInt("Task2Pro", 0);
        Task1Pro = PlayerPrefs.GetInt("Task1Pro", 0);
        Task1CanGive = PlayerPrefs.GetInt("Task1CanGive", 0);
        Task2CanGive = PlayerPrefs.GetInt("Task2CanGive", 0);
        Task3CanGive = PlayerPrefs.GetInt("Task3CanGive", 0);
        
    }
    /// <summary>
    /// Each call adds at most one step to each matching task. A task matches when the last
    /// character of its Type equals index. When the first character is 3, only events with type 3
    /// count. Example: Type "32" advances on (2, 3) but not on (2, 1).
    /// </summary>
    public void AddProgress(int index, int type)
    {
        foreach (var item in DaliyTaskDic)
        {
            // A Type whose first or last character is not a digit makes int.Parse throw.
            if (int.Parse(item.Value.Type.Substring(item.Value.Type.Length - 1, 1)) == index)
            {
                if (type != 3 && int.Parse(item.Value.Type.Substring(0, 1)) == 3)
                {
                    continue;
                }
                else
                {
                    if (item.Key == 1)
                    {
                        // Progress stops at TaskNum; the event that reaches it sets the claim flag.
                        if (Task1Pro < item.Value.TaskNum)
                        {
                            Task1Pro++;
                            PlayerPrefs.SetInt("Task1Pro", Task1Pro);
                        }
                        if (Task1Pro >= item.Value.TaskNum)
                        {
                            Task1CanGive = 1;
                            PlayerPrefs.SetInt("Task1CanGive", 1);
                        }
                    }
                    if (item.Key == 2)
                    {
                        if (Task2Pro < item.Value.TaskNum)
                        {
                            Task2Pro++;
                            PlayerPrefs.SetInt("Task2Pro", Task2Pro);
                        }
                        if (Task2Pro >= item.Value.TaskNum)
                        {
                            Task2CanGive = 1;
                            PlayerPrefs.SetInt("Task2CanGive", 1);
                        }
                    }
                    if (item.Key == 3)
                    {
                        if (Task3Pro < item.Value.TaskNum)
                        {
                            Task3Pro++;
                            PlayerPrefs.SetInt("Task3Pro", Task3Pro);
                        }
                        if (Task3Pro >= item.Value.TaskNum)
                        {
                            Task3CanGive = 1;
                            PlayerPrefs.SetInt("Task3CanGive", 1);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// TimeStr and the missionDate key are left as they are; only the counters, the claim flags and
    /// the task table are reset.
    /// </summary>
    public void ResetTaskPro()
    {
        Task3Pro = 0;
        Task2Pro = 0;
        Task1Pro = 0;
        DaliyTaskDic.Clear();
        PlayerPrefs.SetInt("Task3Pro", 0);
        PlayerPrefs.SetInt("Task2Pro", 0);
        PlayerPrefs.SetInt("Task1Pro", 0);
        Task1CanGive = 0;
        Task2CanGive = 0;
        Task3CanGive = 0;
        PlayerPrefs.SetInt("Task3CanGive", 0);
        PlayerPrefs.SetInt("Task2CanGive", 0);
        PlayerPrefs.SetInt("Task1CanGive", 0);
    }
}
