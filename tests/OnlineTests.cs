using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class OnlineTests : Game
{
	[Fact]
	public void GuestLoginBringsPropsShopAndSignIn()
	{
		Login();
		Assert.NotNull(Find("ButtonObjParent"));
		Assert.Null(Find("LoginButtonParent"));
		Assert.Equal(7, User.gShopDataList.Count);
		// The first sign-in day shows its reward from the server: a count of 10 and the sell_8
		// sprite.
		Assert.Equal("10", Text("day0/count"));
		Assert.Equal("sell_8", Sprite("day0/gift"));
		Assert.Equal("50", Text("Money"));
		// The server keeps the props: a later login brings back what it holds, not what the device says.
		PlayerPrefs.SetInt("Money", 7);
		// A second login is called directly, and one second (60 frames) lets its reply replace the
		// 7 written on the device.
		User.gNetController.XTLogin();
		Do("wait 1");
		Assert.Equal(50, UserData.GetInstance().Money);
	}

	[Theory]
	[InlineData("QQ")]
	[InlineData("WeChat")]
	public void QQAndWeChatLoginFillTheRankInfo(string platform)
	{
		Login(platform);
		Assert.Equal(platform, User.gRankInfo.platform);
		// The nickname is kept URL-encoded, so it is compared with the encoded platform name
		// followed by 玩家.
		Assert.StartsWith(UrlCode.UrlEncode2(platform + "玩家"), User.gRankInfo.nickName);
		Assert.NotNull(Find("SignInScreen"));
	}

	[Fact]
	public void SignInCreditsTheDayOnce()
	{
		Login();
		Do("click SignIn");
		Assert.Equal("60", Text("Money"));
		Assert.NotNull(Find("day0/select"));
		Do("click SignIn");
		// A second click on the same day credits nothing and only prints toast 44.
		Assert.Contains("toast 44", output.ToString());
		Assert.Equal("60", Text("Money"));
		Do("click SignClose", "wait 0.5");
		Assert.NotNull(Find("TaskScreen"));
		Do("click Close", "click Check");
		Assert.NotNull(Find("SignInScreen"));
		Do("click SignClose");
		Assert.Null(Find("TaskScreen"));
	}

	[Fact]
	public void TaskRewardIsClaimedOnceWhenDone()
	{
		Login();
		Do("click SignClose", "wait 0.5");
		Assert.Equal("0/1", Text("progress3str"));
		Assert.False(Find("TaskGet3").GetComponent<BoxCollider>().enabled);
		// Progress is added in code, so the task screen must be reopened before its labels show
		// 1/1.
		DailyTaskInfo.GetInstance().AddProgress(2, 3);
		Assert.Equal(1, DailyTaskInfo.GetInstance().Task3CanGive);
		Do("click Close", "click Task", "wait 0.5");
		Assert.Equal("1/1", Text("progress3str"));
		Assert.Equal(User.gStringList[34], Text("TaskGet3/label"));
		Do("click TaskGet3", "wait 0.5");
		Assert.Contains("toast 48", output.ToString());
		// Claiming the reward adds to ToolTime, and the second claim only prints toast 49, leaving
		// 6.
		Assert.Equal(6, UserData.GetInstance().ToolTime);
		Do("click TaskGet3", "wait 0.5");
		Assert.Contains("toast 49", output.ToString());
		Assert.Equal(6, UserData.GetInstance().ToolTime);
	}

	[Fact]
	public void RankListsPlayersByHighScore()
	{
		Login();
		Do("click SignClose", "wait 0.5", "click Close", "click Rank");
		// A guest gets toast 28 instead of the rank screen.
		Assert.Contains("toast 28", output.ToString());
		// Each Restart is a new device, so each QQ login posts as a new player on the shared
		// server.
		Restart();
		Login("QQ");
		User.BestScore = 500;
		User.gNetController.PostHighScore();
		Restart();
		Login("QQ");
		User.BestScore = 900;
		User.gNetController.PostHighScore();
		Do("wait 0.5", "click SignClose", "wait 0.5", "click Close", "click Rank", "wait 1");
		Assert.Equal("900", Text("myscore"));
		// Other tests' players share the server: the list is by score, with this one and the first.
		Transform list = Find("RankListParent").transform;
		List<int> scores = new List<int>();
		foreach (Transform line in list)
			scores.Add(int.Parse(line.FindChild("score").GetComponent<UILabel>().text));
		Assert.Equal(scores.OrderByDescending(x => x), scores);
		Assert.Contains(500, scores);
		// Rank numbers count from 1, so the player's rank is the index of 900 in the ordered list
		// plus one.
		Assert.Equal((scores.IndexOf(900) + 1).ToString(), Text("myranknum"));
		Assert.Equal(Text("myranknum"), list.GetChild(scores.IndexOf(900)).FindChild("ranknum").GetComponent<UILabel>().text);
		Assert.StartsWith("QQ玩家", Text("mynickname"));
		Do("click ExitRank");
		Assert.Null(Find("RankScreen"));
	}

	[Fact]
	public void RefusedLoginEndsInTheWarning()
	{
		// Set before the first login, so the server refuses it and the game ends on the Warning
		// screen.
		User.securitykey = "WrongKey";
		Login();
		Assert.NotNull(Find("Warning"));
	}
}
