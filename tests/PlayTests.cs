/*
 * Plays the board through clicks on cells and blocks, mostly from boards that Continue stores and
 * resumes. Continue marks every tutorial as done and fills MapDateStore with the given
 * "row,column,colour" cells. The tests follow score, the level clock, the level end bonus, game
 * over with its record, and storing a game from the pause menu.
 */
using UnityEngine;
using Xunit;

public class PlayTests : Game
{
	// An empty cell 5,5 whose cross finds colour 2 twice (left and right) and 3 and 4 once.
	static readonly string[] Cross = { "5,2,2", "5,8,2", "2,5,3", "8,5,4" };

	[Fact]
	public void NewGameFillsTheBoardAndRunsTheClock()
	{
		Menu();
		TeacherData.GetInstance().PlayTeachOver = 1;
		Do("click NewGame", "wait 3");
		Assert.Null(Find("PlayScreen"));
		// A new level fills the board with between 100 and 220 blocks, each one of five colours.
		Assert.InRange(Blocks(), 100, 220);
		foreach (UISprite b in Find("Board").GetComponentsInChildren<UISprite>())
			Assert.Matches("^ten_bk_[1-5]$", b.spriteName);
		Assert.Equal(Manage.MapPosList[0].x, Find("block_0_0") != null ? Find("block_0_0").transform.localPosition.x : 72);
		Assert.Equal("1", Text("MiddleLevel/level"));
		Assert.Equal("300", Text("MiddleLevel/label1"));
		Assert.Equal("300", Text("MiddleTargetScore"));
		// The clock starts at 120 and three seconds have passed.
		Assert.Equal("117", Text("timestr"));
	}

	[Fact]
	public void TapClearsTheColoursItsCrossFindsTwice()
	{
		Continue(0, 0, 100, Cross);
		// A click on an empty cell whose cross finds no colour twice, and a click on a block,
		// clear nothing, so all four blocks remain.
		Do("click cell_0_0", "click block_2_5");
		Assert.Equal(4, Blocks());
		Do("click cell_5_5");
		Assert.Null(Find("block_5_2"));
		Assert.Null(Find("block_5_8"));
		Assert.NotNull(Find("block_2_5"));
		// Two blocks cleared give 20, ten each.
		Assert.Equal(20, User.CurScore);
		Assert.Equal("+20", Find("AddScore").GetComponent<UILabel>().text);
		Assert.Equal(2, DailyTaskInfo.GetInstance().Task1Pro);
		Do("wait 3");
		Assert.Equal("20", Text("scorestr"));
		Assert.Null(Find("AddScore"));
	}

	[Fact]
	public void LevelEndPaysTheBonusAndStartsTheNextLevel()
	{
		// Starts at 290 against level 0's target of 300.
		Continue(290, 0, 100, "5,2,2", "5,8,2", "2,5,3", "8,5,4", "0,0,1", "0,2,1");
		Do("click cell_5_5");
		// 290 + 20 = 310 passes the target, but the level goes on while moves remain.
		Assert.NotNull(Find("PassToNextLevel"));
		Assert.False(Manage.mLevelOver);
		// Clearing the colour-1 pair gives 330. That leaves one block each of colours 3 and 4, so
		// no tap can find a colour twice and the level ends with 2 blocks and 40 points lost.
		Do("click cell_0_1");
		Assert.True(Manage.mLevelOver);
		Assert.Equal("2", Text("LostBlockLabel"));
		Assert.Equal("40", Text("LostScoreLabel"));
		Do("wait 5");
		Assert.Equal(330 + 1960, User.CurScore);
		Assert.Equal(1, User.gCurLevel);
		Assert.Equal("2", Text("levelstr"));
		Assert.InRange(Blocks(), 100, 220);
	}

	[Fact]
	public void ClockOutBelowTheTargetIsGameOverWithANewRecord()
	{
		// Level 9 with two seconds left and nothing cleared, so the clock runs out below the
		// target.
		Continue(0, 9, 2, Cross);
		Do("wait 3");
		Assert.NotNull(Find("Cost"));
		Do("wait 5");
		Assert.True(User.gGameOver);
		Assert.Equal("1920", Text("curscore"));
		Assert.Equal("1920", Text("bestscore"));
		Assert.NotNull(Find("newrecord"));
		Assert.Equal(1920, PlayerPrefs.GetInt("BestScore"));
		Do("click CloseGameOver");
		Assert.NotNull(Find("GameOver1"));
		Do("click CloseGameOver1");
		Assert.NotNull(Find("PlayScreen"));
		// A second game under the best: no record, and "again" starts a new game.
		Continue(0, 9, 1, Cross);
		Do("wait 7");
		Assert.Null(Find("newrecord"));
		Assert.Equal("1920", Text("bestscore"));
		Do("click again", "wait 1");
		Assert.Null(Find("GameOver"));
		Assert.Equal(0, User.gCurLevel);
		Assert.InRange(Blocks(), 100, 220);
	}

	[Fact]
	public void QQGameOverPostsTheHighScore()
	{
		Menu("QQ");
		Continue(0, 9, 1, Cross);
		// The extra half second leaves time for the high score post to be answered.
		Do("wait 7", "wait 0.5");
		Assert.Contains("postHighScore done", output.ToString());
		Do("click CloseGameOver", "click CloseGameOver1", "click Rank", "wait 1");
		Assert.Equal("1920", Text("myscore"));
	}

	[Fact]
	public void MainMenuStoresTheGameAndContinueResumesIt()
	{
		Menu();
		Do("click ContinueGame");
		// With no stored game, ContinueGame only prints toast 27.
		Assert.Contains("toast 27", output.ToString());
		Continue(150, 2, 50, Cross);
		Do("click cell_5_5", "click Pause", "click MainMenu");
		Assert.NotNull(Find("PlayScreen"));
		// Going back to the main menu stores the game and empties the board and the current score.
		Assert.Equal(0, User.CurScore);
		Assert.Equal(0, Blocks());
		Do("wait 2", "click ContinueGame", "wait 1");
		// The stored game holds 150 + 20 = 170 and the two blocks that the clear left.
		Assert.Equal(170, User.CurScore);
		Assert.Equal(2, User.gCurLevel);
		Assert.Equal(2, Blocks());
		Assert.Equal("48", Text("timestr"));
	}

	[Fact]
	public void ResumeRestartsTheLevelForTenCoins()
	{
		Continue(150, 2, 50, Cross);
		Do("click cell_5_5", "click Pause", "click Resume", "wait 1.5");
		// Resume costs 10 of the 50 coins and restarts level 2 at its starting score of 150, with
		// the clock back near 120.
		Assert.Equal(40, UserData.GetInstance().Money);
		Assert.Equal("40", Text("Money"));
		Assert.Equal(1, DailyTaskInfo.GetInstance().Task3Pro);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(150, User.CurScore);
		Assert.Equal("119", Text("timestr"));
		Assert.Null(Find("PauseScreen"));
		UserData.GetInstance().Money = 9;
		Do("click Pause", "click Resume");
		// With 9 coins, Resume only prints toast 33, takes nothing and leaves the pause screen
		// open.
		Assert.Contains("toast 33", output.ToString());
		Assert.Equal(9, UserData.GetInstance().Money);
		Assert.NotNull(Find("PauseScreen"));
	}
}
