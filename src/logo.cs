/*
 * Shows a logo screen once per run by fading two textures in and then out before removing itself.
 * Awake lets only the first instance live. Start makes both textures transparent and starts a 3.8
 * second timer. FixedUpdate drives the fades until the timer sets isdestroy.
 */
using UnityEngine;
using System.Collections;

public class logo : MonoBehaviour {
    private float a;
    public UITexture logoanim;
    private bool isstart = true;
    private float ixtevioRate;
    private bool ixtevioStart = true;
    public UITexture logoixtevio;
    private bool isdestroy;
	void Awake () {
        isstart = true;
        // UserManage outlives scene loads, so this flag stays false after the first logo and any
        // later instance destroys itself here.
        if (UserManage.GetInstance().LogoDisplay)
        {
            UserManage.GetInstance().LogoDisplay = false;
        }
        else
            Destroy(gameObject);
    }
    void Start()
    {
        Color temp = logoanim.color;
        temp.a = 0;
        logoanim.color = temp;
        Color temp1 = logoixtevio.color;
        temp1.a = 0;
        logoixtevio.color = temp1;
        StartCoroutine(DelayDestroy());
    }
    IEnumerator DelayDestroy()
    {
        yield return new WaitForSeconds(3.8f);
        isdestroy = true;
    }
	void Update () {
	
	}
    /// <summary>
    /// Alpha changes by 0.01 per fixed update. The counter climbs to 101, flips the direction flag
    /// without drawing, then counts down. Each texture is therefore fully opaque at step 100 and
    /// again one step after the flip.
    /// </summary>
    void FixedUpdate()
    {
        if (!isdestroy)
        {
            if (ixtevioStart)
            {
                ixtevioRate++;
                if (ixtevioRate <= 100)
                {
                    Color temp = logoixtevio.color;
                    temp.a = ixtevioRate / 100;
                    logoixtevio.color = temp;
                }
                else
                    ixtevioStart = false;
            }
            else
            {
                ixtevioRate--;
                if (ixtevioRate >= 0)
                {
                    Color temp = logoixtevio.color;
                    temp.a = ixtevioRate / 100;
                    logoixtevio.color = temp;
                }
            }
            if (isstart)
            {
                a++;
                if (a <= 100)
                {
                    Color temp = logoanim.color;
                    temp.a = a / 100;
                    logoanim.color = temp;
                }
                else
                    isstart = false;
            }
            else
            {
                a--;
                if (a >= 0)
                {
                    Color temp = logoanim.color;
                    temp.a = a / 100;
                    logoanim.color = temp;
                }
            }
        }
        else
            Destroy(gameObject);
    }
    void OnDestroy()
    {
    }
}
