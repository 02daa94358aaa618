/*
 * Handles purchase outcome callbacks keyed by an item ID string. Cancel and failure are only
 * recorded with the network controller. Success looks up the matching product, reports the deal,
 * then adds its diamonds and props to the user's data and refreshes the displays. Each call builds
 * a fresh order ID from the current UTC second, so two calls within the same second get identical
 * IDs.
 */
using UnityEngine;

public class Message : MonoBehaviour 
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 取消购买事件 
    /// </summary>
    public void buyCancel(string itemID)
    {
        string gOrder = getOrderID();
        UserManage.GetInstance().gNetController.transactionRecord(itemID, gOrder, "Cancel");
    }

    /// <summary>
    /// 购买失败事件
    /// </summary>
    public void buyFailed(string itemID)
    {
        string gOrder = getOrderID();
        UserManage.GetInstance().gNetController.transactionRecord(itemID, gOrder, "Failed");
    }

    /// <summary>
    /// 购买成功，做出货处理
    /// </summary>
    public void buySuccess(string itemID)
    {
        // int.Parse throws on an ID that is not a whole number.
        int pid = int.Parse(itemID);
        // If no entry matches, this newly constructed ShopData is what gets reported and granted.
        ShopData buyShopData = new ShopData();

        foreach (ShopData shopData in UserManage.GetInstance().gShopDataList)
        {
            if (shopData.productID == pid)
            {
                buyShopData = shopData;
                break;
            }
        }

        string order = getOrderID();

        UserManage.GetInstance().gNetController.sendDealToSever(buyShopData, order);//监控

        // Props are granted only after the deal has been sent for recording.
        updateUserProps(buyShopData);
    }

    public void updateUserProps(ShopData buyItem)
    {
        Debug.Log(UserData.GetInstance().Money);
        // Money grows by both the bought and the bonus diamonds of the item.
        UserData.GetInstance().SetMoney(UserData.GetInstance().Money + buyItem.buyDiamondNum + buyItem.propsDiamondNum);
        UserData.GetInstance().SetToolBomb(UserData.GetInstance().ToolBomb + buyItem.propsBombNum);
        UserData.GetInstance().SetToolCutColor(UserData.GetInstance().ToolCutColor + buyItem.propsColorNum);
        UserData.GetInstance().SetToolFinger(UserData.GetInstance().ToolFinger + buyItem.propsHandNum);
        UserData.GetInstance().SetToolTime(UserData.GetInstance().ToolTime + buyItem.propsTimeNum);
        Debug.Log(UserData.GetInstance().Money);
        // Refreshing after all the setters means the displays see the final values.
        UserManage.GetInstance().UpdateAllToolNumberString();
        UserManage.GetInstance().UpdateAllMoneyString();
    }

    /// <summary>
    /// 获取订单 ID
    /// </summary>
    private string getOrderID()
    {
        string gOrder = GetTimeStamp() +
            "mivonia_" +
            "CrossClear";

        return gOrder;
    }
    /// <summary>
    /// 获取时间戳
    /// </summary>
    public static string GetTimeStamp()
    {
        // Whole seconds since the Unix epoch; Convert.ToInt64 rounds the fractional seconds to the
        // nearest integer.
        return System.Convert.ToInt64((System.DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
    }
}
