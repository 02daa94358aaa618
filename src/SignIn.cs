/*
 * Drives one day cell of a sign-in grid. Start finds the select, gift and count children, hides
 * them, registers UpdateSignInDay in UserManage's UpdateSignInDayDelegateDic under this
 * GameObject, then asks UserManage to refresh all sign-in days. UpdateSignInDay compares this
 * cell's day with SingInData's Days and Signed to choose the check mark and gift alpha, then fills
 * the count and sprite from SignInDayList[day]. OnDestroy removes the registration under the same
 * key.
 */
using UnityEngine;

public class SignIn : MonoBehaviour {

	public int day;
    private GameObject Select;
    private UISprite Gift;
    private UILabel Count; 

	// Use this for initialization
	void Start () {
        Select = this.transform.FindChild("select").gameObject;
        Gift = this.transform.FindChild("gift").GetComponent<UISprite>();
        Count = this.transform.FindChild("count").GetComponent<UILabel>();

        // The children are looked up above before registering, because the callback uses Select,
        // Gift and Count directly.
        UserManage.GetInstance().UpdateSignInDayDelegateDic.Add(this.gameObject,UpdateSignInDay);
        
        Select.gameObject.SetActive(false);
        Count.gameObject.SetActive(false);
        Gift.gameObject.SetActive(false);
        UserManage.GetInstance().UpdateAllSignDayData();
        
	}

    void UpdateSignInDay()
    {
        Count.gameObject.SetActive(true);
        Gift.gameObject.SetActive(true);
        // Full alpha first, so a cell dimmed before the day advanced shows claimable again.
        Gift.color = new Color(Gift.color.r, Gift.color.g, Gift.color.b, 1f);
        // Days past this cell's day show the check mark: Days 3 and day 1 marks the cell. On the
        // current day the gift is dimmed to 0.4 alpha only when Signed is 1, and later days are
        // always dimmed.
        if (SingInData.GetInstance().Days > day)
        {
            Select.SetActive(true);
        }
        else if (SingInData.GetInstance().Days == day)
        {
            Debug.Log("SingInData.GetInstance().Signed" + SingInData.GetInstance().Signed);
            if (SingInData.GetInstance().Signed == 1)
            {
                Color SpriteColor = Gift.color;
                SpriteColor.a = 0.4f;
                Gift.color = SpriteColor;
            }
            Select.SetActive(false);
        }
        else
        {
            Color SpriteColor = Gift.color;
            SpriteColor.a = 0.4f;
            Gift.color = SpriteColor;
            Select.SetActive(false);
        }

        // day indexes SignInDayList directly, so it must be inside the list's range. A ToolType
        // outside 1 to 5 keeps the previous sprite name.
        Count.text = SingInData.GetInstance().SignInDayList[day].Number.ToString();
        switch (SingInData.GetInstance().SignInDayList[day].ToolType)
        {
            case 1: Gift.spriteName = "sell_8"; break;
            case 2: Gift.spriteName = "time"; break;
            case 3: Gift.spriteName = "bomb"; break;
            case 4: Gift.spriteName = "cut"; break;
            case 5: Gift.spriteName = "finger";break;
        }
    }

	// Update is called once per frame
	void Update () {
	
	}

    void OnDestroy()
    {
        UserManage.GetInstance().UpdateSignInDayDelegateDic.Remove(this.gameObject);
    }
}
