using UnityEngine;

public class Money : MonoBehaviour 
{
    UILabel MoneyString;

    // Use this for initialization
    void Start()
    {
        MoneyString = GetComponent<UILabel>();
        MoneyString.text = UserData.GetInstance().Money.ToString();
        // Keeps this label current whenever money strings are refreshed.
        UserManage.GetInstance().UpdateMoneyDelegateList.Add(UpdateMyMoney);
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void UpdateMyMoney()
    {
        MoneyString.text = UserData.GetInstance().Money.ToString();
    }
}
