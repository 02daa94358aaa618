/*
 * Handles taps on the shop buy buttons and applies bought packs to the player's stock. OnClick
 * plays a button sound and then, based on the GameObject's name, starts a billing request with a
 * billing code, a description and a product ID string. updateUserProps adds a pack's diamonds and
 * tools to UserData and then has UserManage refresh the money and tool labels.
 */
using UnityEngine;

public class ShopButton : MonoBehaviour
{
	/// <summary>
	/// Looks up the pack whose productID equals itemID; when none matches, buyShopData stays a fresh
	/// ShopData, and the result is not applied here.
	/// </summary>
	public void buySuccess(int itemID)
	{
		ShopData buyShopData = new ShopData();
		foreach (ShopData shopItem in UserManage.GetInstance().gShopDataList)
		{
			if (shopItem.productID != itemID)
			{
				continue;
			}
			buyShopData = shopItem;
			break;
		}
	}

	private void OnClick()
	{
		UserManage.GetInstance().mSoundManage.PlaySound(2f, "button");
		// Each name is checked on its own. A name other than Buy1 to Buy7 still plays the sound
		// but sends no billing request.
		if (gameObject.name == "Buy1")
		{
			UserManage.GetInstance().sdkInterface.telecomBillInterface("TOOL2", "2元钻石礼包", "1");
			Debug.Log("Buy item 1 in shop success!");
		}
		if (gameObject.name == "Buy2")
		{
			UserManage.GetInstance().sdkInterface.telecomBillInterface("TOOL3", "4元钻石礼包", "2");
			Debug.Log("Buy item 1 in shop success!");
		}
		if (gameObject.name == "Buy3")
		{
			UserManage.GetInstance().sdkInterface.telecomBillInterface("TOOL4", "6元钻石礼包", "3");
			Debug.Log("Buy item 1 in shop success!");
		}
		if (gameObject.name == "Buy4")
		{
			UserManage.GetInstance().sdkInterface.telecomBillInterface("TOOL5", "10元钻石礼包", "4");
			Debug.Log("Buy item 1 in shop success!");
		}
		if (gameObject.name == "Buy5")
		{
			UserManage.GetInstance().sdkInterface.telecomBillInterface("TOOL6", "20元钻石礼包", "5");
			Debug.Log("Buy item 1 in shop success!");
		}
		if (gameObject.name == "Buy6")
		{
			UserManage.GetInstance().sdkInterface.telecomBillInterface("TOOL1", "6666", "6");
			Debug.Log("Buy item 1 in shop success!");
		}
		if (gameObject.name == "Buy7")
		{
			UserManage.GetInstance().sdkInterface.telecomBillInterface("TOOL7", "首充礼包", "7");
			Debug.Log("Buy item 1 in shop success!");
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void updateUserProps(ShopData buyItem)
	{
		Debug.Log(UserData.GetInstance().Money);
		// Diamonds granted are the bought amount plus the bonus: a pack with buyDiamondNum 60 and
		// propsDiamondNum 8 raises Money from 100 to 168.
		UserData.GetInstance().SetMoney(UserData.GetInstance().Money + buyItem.buyDiamondNum + buyItem.propsDiamondNum);
		UserData.GetInstance().SetToolBomb(UserData.GetInstance().ToolBomb + buyItem.propsBombNum);
		UserData.GetInstance().SetToolCutColor(UserData.GetInstance().ToolCutColor + buyItem.propsColorNum);
		UserData.GetInstance().SetToolFinger(UserData.GetInstance().ToolFinger + buyItem.propsHandNum);
		UserData.GetInstance().SetToolTime(UserData.GetInstance().ToolTime + buyItem.propsTimeNum);
		Debug.Log(UserData.GetInstance().Money);
		// The labels are refreshed only after all the setters have run, so they read the final
		// values.
		UserManage.GetInstance().UpdateAllToolNumberString();
		UserManage.GetInstance().UpdateAllMoneyString();
	}
}
