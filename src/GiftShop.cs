/*
 * Fills five labels once at start from the shop entry at index 6 of the shared shop data list; if
 * the list is null, the labels keep their existing text.
 */
using UnityEngine;

public class GiftShop : MonoBehaviour
{
    public UILabel buyDiamondNum;

    public UILabel buyTimeNum;

    public UILabel buyBombNum;

    public UILabel buyHandNum;

    public UILabel buyColorNum;

    // Use this for initialization
	void Start () 
    {
        // Only null is checked; the list must still hold at least seven entries, or the indexing
        // below throws.
        if (UserManage.GetInstance().gShopDataList != null)
        {
            // Shows bought plus bonus diamonds as one total, e.g. 100 + 20 displays "120".
            buyDiamondNum.text = (UserManage.GetInstance().gShopDataList[6].buyDiamondNum + UserManage.GetInstance().gShopDataList[6].propsDiamondNum).ToString();
            buyTimeNum.text = UserManage.GetInstance().gShopDataList[6].propsTimeNum.ToString();
            buyBombNum.text = UserManage.GetInstance().gShopDataList[6].propsBombNum.ToString();
            buyHandNum.text = UserManage.GetInstance().gShopDataList[6].propsHandNum.ToString();
            buyColorNum.text = UserManage.GetInstance().gShopDataList[6].propsColorNum.ToString();
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
