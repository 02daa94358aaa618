/*
 * Keeps the sign-in calendar state in one shared instance: the list of SignInDay entries and three
 * counters, which ClearData empties to zero while setting DaysToUpdate to 31.
 */
using UnityEngine;
using System.Collections.Generic;

public class SingInData
{
    public List<SignInDay> SignInDayList = new List<SignInDay>();
    public int Days;
    public int Signed;
    public int DaysToUpdate;
    static SingInData Instance;
    public SingInData()
    {

    }
    public static SingInData GetInstance()
    {
        if (Instance == null)
        {
            Instance = new SingInData();
        }
        return Instance;
    }
    public void ClearData()
    {
        SignInDayList.Clear();
        Days = 0;
        Signed = 0;
        DaysToUpdate = 31; 
    }
}
