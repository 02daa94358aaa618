using UnityEngine;

public class StoreData
{
    /// <summary>
    /// Fixed 11 by 20 grid; nothing here saves it to PlayerPrefs.
    /// </summary>
    public int[,] MapDateStore=new int[11,20];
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
