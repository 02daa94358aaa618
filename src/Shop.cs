/*
 * Fills the six shop pack rows once, when the shop starts: the diamond amount, bonus amount and
 * price label for each row, plus the player's current diamond total. Values come from UserManage's
 * shop list when it is loaded, and from fixed fallback values otherwise. Nothing here refreshes
 * the labels after Start.
 */
using UnityEngine;

public class Shop : MonoBehaviour
{
	public UISprite buyButton1;

	public UISprite buyButton2;

	public UISprite buyButton3;

	public UISprite buyButton4;

	public UISprite buyButton5;

	public UISprite buyButton6;

	public UILabel buyDiamondNum1;

	public UILabel buyDiamondNum2;

	public UILabel buyDiamondNum3;

	public UILabel buyDiamondNum4;

	public UILabel buyDiamondNum5;

	public UILabel buyDiamondNum6;

	public UILabel presentNum1;

	public UILabel presentNum2;

	public UILabel presentNum3;

	public UILabel presentNum4;

	public UILabel presentNum5;

	public UILabel presentNum6;

	public UILabel rmbLabel1;

	public UILabel rmbLabel2;

	public UILabel rmbLabel3;

	public UILabel rmbLabel4;

	public UILabel rmbLabel5;

	public UILabel rmbLabel6;

	public UILabel totalDiamondNum;

	public UILabel warningLabel;

	private void Start()
	{
		// The list must hold at least six entries, and entry 0 to 5 fills row 1 to 6; indexing
		// past its end throws. Example: an entry with buyDiamondNum 60, propsDiamondNum 8 and rmb
		// 4 shows "60" plus the diamond suffix, the bonus prefix plus "8" plus the suffix, and
		// "￥4".
		if (UserManage.GetInstance().gShopDataList != null)
		{
			Debug.Log("propsDiamongNum:");
			Debug.Log(UserManage.GetInstance().gShopDataList[4].propsDiamondNum);
			this.buyDiamondNum1.text = UserManage.GetInstance().gShopDataList[0].buyDiamondNum + "钻石";
			this.buyDiamondNum2.text = UserManage.GetInstance().gShopDataList[1].buyDiamondNum + "钻石";
			this.buyDiamondNum3.text = UserManage.GetInstance().gShopDataList[2].buyDiamondNum + "钻石";
			this.buyDiamondNum4.text = UserManage.GetInstance().gShopDataList[3].buyDiamondNum + "钻石";
			this.buyDiamondNum5.text = UserManage.GetInstance().gShopDataList[4].buyDiamondNum + "钻石";
			this.buyDiamondNum6.text = UserManage.GetInstance().gShopDataList[5].buyDiamondNum + "钻石";
			this.presentNum1.text = "另赠送" + UserManage.GetInstance().gShopDataList[0].propsDiamondNum + "钻石";
			this.presentNum2.text = "另赠送" + UserManage.GetInstance().gShopDataList[1].propsDiamondNum + "钻石";
			this.presentNum3.text = "另赠送" + UserManage.GetInstance().gShopDataList[2].propsDiamondNum + "钻石";
			this.presentNum4.text = "另赠送" + UserManage.GetInstance().gShopDataList[3].propsDiamondNum + "钻石";
			this.presentNum5.text = "另赠送" + UserManage.GetInstance().gShopDataList[4].propsDiamondNum + "钻石";
			this.presentNum6.text = "另赠送" + UserManage.GetInstance().gShopDataList[5].propsDiamondNum + "钻石";
			this.rmbLabel1.text = "￥" + UserManage.GetInstance().gShopDataList[0].rmb;
			this.rmbLabel2.text = "￥" + UserManage.GetInstance().gShopDataList[1].rmb;
			this.rmbLabel3.text = "￥" + UserManage.GetInstance().gShopDataList[2].rmb;
			this.rmbLabel4.text = "￥" + UserManage.GetInstance().gShopDataList[3].rmb;
			this.rmbLabel5.text = "￥" + UserManage.GetInstance().gShopDataList[4].rmb;
			this.rmbLabel6.text = "￥" + UserManage.GetInstance().gShopDataList[5].rmb;
			// The balance comes from UserData rather than the shop list, so both branches show the
			// same total.
			this.totalDiamondNum.text = UserData.GetInstance().Money.ToString();
		}
		else
		{
			// Fallback rows shown when no shop list is loaded; as in the list branch, row n uses
			// the nth set of labels.
			this.buyDiamondNum1.text = "30钻石";
			this.buyDiamondNum2.text = "60钻石";
			this.buyDiamondNum3.text = "90钻石";
			this.buyDiamondNum4.text = "150钻石";
			this.buyDiamondNum5.text = "300钻石";
			this.buyDiamondNum6.text = "450钻石";
			this.presentNum1.text = "另赠送0钻石";
			this.presentNum2.text = "另赠送8钻石";
			this.presentNum3.text = "另赠送28钻石";
			this.presentNum4.text = "另赠送78钻石";
			this.presentNum5.text = "另赠送200钻石";
			this.presentNum6.text = "另赠送450钻石";
			this.rmbLabel1.text = "￥2";
			this.rmbLabel2.text = "￥4";
			this.rmbLabel3.text = "￥6";
			this.rmbLabel4.text = "￥10";
			this.rmbLabel5.text = "￥20";
			this.rmbLabel6.text = "￥30";
			this.totalDiamondNum.text = UserData.GetInstance().Money.ToString();
		}
	}

	private void Update()
	{
	}
}
