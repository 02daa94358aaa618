using UnityEngine;
using Xunit;

public class ShopTests : Game
{
	void OpenShop()
	{
		Menu();
		Do("click Shop");
	}

	[Fact]
	public void ShopShowsTheServersPacksAndClosesBack()
	{
		OpenShop();
		Assert.Equal("90钻石", Text("buyDiamondNum3"));
		Assert.Equal("另赠送28钻石", Text("presentNum3"));
		Assert.Equal("￥30", Text("rmbLabel6"));
		Assert.Equal("50", Text("totalDiamondNum"));
		// Game time stops while the shop is open and runs again once it closes.
		Assert.Equal(0, Time.timeScale);
		Do("click Close");
		Assert.Null(Find("ShopScreen"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void UnpaidBuyRecordsTheFailedOrderAndCreditsNothing()
	{
		OpenShop();
		Do("click Buy3", "wait 0.1");
		// The failed payment is still reported, with item 3 and result Failed.
		WaitForServer("itemID=3&result=Failed");
		Assert.Equal(50, UserData.GetInstance().Money);
		Assert.Equal("50", Text("totalDiamondNum"));
	}

	[Fact]
	public void PaidBuySendsTheDiamondSumAndCredits()
	{
		OpenShop();
		AndroidJavaObject.PayAnswer = "buySuccess";
		Do("click Buy3", "wait 0.1");
		// Pack 3 gives 90 diamonds plus 28 extra, which makes 118, and 50 + 118 = 168 is credited,
		// saved and shown on both labels.
		WaitForServer("diamond=118&");
		Assert.Equal(168, UserData.GetInstance().Money);
		Assert.Equal(168, PlayerPrefs.GetInt("Money"));
		Assert.Equal("168", Text("totalDiamondNum"));
		Assert.Equal("168", Text("Game/Money"));
	}

	[Fact]
	public void CancelledBuyIsRecorded()
	{
		OpenShop();
		AndroidJavaObject.PayAnswer = "buyCancel";
		Do("click Buy1", "wait 0.1");
		WaitForServer("itemID=1&result=Cancel");
		Assert.Equal(50, UserData.GetInstance().Money);
	}

	[Fact]
	public void GiftShopShowsProductSevenAndBuysIt()
	{
		Menu();
		Do("click Gift");
		Assert.Equal("90", Text("GiftShop/Panel/Content/buyDiamondNum"));
		Assert.Equal("3", Text("buyBombNum"));
		AndroidJavaObject.PayAnswer = "buySuccess";
		Do("click Buy7", "wait 0.1");
		// The gift pack adds its bombs to the tools.
		Assert.Equal(8, UserData.GetInstance().ToolBomb);
		Do("click CloseGiftShop");
		Assert.Null(Find("GiftShop"));
		Assert.Equal(1, Time.timeScale);
	}
}
