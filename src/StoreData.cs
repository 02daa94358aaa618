using UnityEngine;

public class StoreData
{
    /// <summary>
    /// Fixed board-sized grid; nothing here saves it to PlayerPrefs.
    /// </summary>
    public int[,] MapDateStore=new int[GameManage.ROW,GameManage.COLUMN];
    public bool HasData = false;
    public float time;
    public int score;
    public int level;
    static StoreData Instance;
    public static StoreData GetInstance()
    {
        if (Instance == null)
        {
            Instance = new StoreData();
        }
        return Instance;
    }
}
