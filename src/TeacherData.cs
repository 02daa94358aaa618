/*
 * Caches the five tutorial-completed flags in one shared instance; the fields stay 0 until
 * InitData copies them from PlayerPrefs.
 */
using UnityEngine;

public class TeacherData
{
    public int PlayTeachOver;
    public int BombTeachOver;
    public int TimeTeachOver;
    public int CutColorTeachOver;
    public int FingerTeachOver;
    static TeacherData Instance;
    public static TeacherData GetInstance()
    {
        if (Instance == null)
        {
            Instance = new TeacherData();
        }
        return Instance;
    }
    /// <summary>
    /// A key that was never written reads as 0, so on a first run every tutorial counts as not
    /// finished.
    /// </summary>
    public void InitData()
    {
        PlayTeachOver = PlayerPrefs.GetInt("PlayTeachOver", 0);
        BombTeachOver = PlayerPrefs.GetInt("BombTeachOver", 0);
        TimeTeachOver = PlayerPrefs.GetInt("TimeTeachOver", 0);
        CutColorTeachOver = PlayerPrefs.GetInt("CutColorTeachOver", 0);
        FingerTeachOver = PlayerPrefs.GetInt("FingerTeachOver", 0);
    }
}
