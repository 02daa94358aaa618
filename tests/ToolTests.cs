/*
 * Uses the four tools (CutColor, Time, Bomb and Finger) on a stored board of eight blocks. Each
 * use takes one from the five held, or coins when none are left, and disables its button for a
 * while. Each test checks the tool's effect on blocks, clock or hint, and the counts left.
 */
using UnityEngine;
using Xunit;

public class ToolTests : Game
{
	// Two pairs to clear, and blocks of colours 1 and 3 around 5,5 for the bomb.
	static readonly string[] Board = { "5,2,2", "5,8,2", "0,0,1", "0,2,1", "5,5,3", "4,4,1", "6,6,3", "7,7,3" };

	[Fact]
	public void CutColorTakesOneColourOutAndIsSpent()
	{
		Continue(0, 0, 100, Board);
		Do("click CutColor");
		Assert.Equal(4, UserData.GetInstance().ToolCutColor);
		Assert.Equal("4", Text("CutColor/count"));
		Assert.Equal(1, DailyTaskInfo.GetInstance().Task2Pro);
		// CutColor removes one colour: colour 1 or 3 (three blocks each) leaves 5 blocks, and
		// colour 2 (two blocks) leaves 6.
		Assert.Contains(Blocks(), new[] { 5, 6 });
		Assert.False(Find("CutColor").GetComponent<BoxCollider>().enabled);
		Assert.Null(Find("CutColor/disable"));
		Do("wait 2.1");
		Assert.NotNull(Find("CutColor/disable"));
	}

	[Fact]
	public void WithoutToolsOrCoinsAToolDoesNothing()
	{
		Continue(0, 0, 100, Board);
		UserData.GetInstance().ToolCutColor = 0;
		// 7 coins are too few, so only toast 33 is printed.
		UserData.GetInstance().Money = 7;
		Do("click CutColor");
		Assert.Contains("toast 33", output.ToString());
		Assert.Equal(8, Blocks());
		Assert.Equal(7, UserData.GetInstance().Money);
		Assert.True(Find("CutColor").GetComponent<BoxCollider>().enabled);
		UserData.GetInstance().Money = 8;
		// With 8 coins the tool runs and takes all of them, since it costs 8.
		Do("click CutColor");
		Assert.Equal(0, UserData.GetInstance().Money);
	}

	[Fact]
	public void TimeAddsTenSecondsAndComesBackInTheNextGame()
	{
		Continue(0, 0, 100, Board);
		Do("click Time", "wait 1");
		// The clock was at 99 after Continue's second. The tool adds 10, and one more second gives
		// 108.
		Assert.Equal(108, Manage.time);
		Assert.Equal(4, UserData.GetInstance().ToolTime);
		Assert.NotNull(Find("Time/disable"));
		Assert.False(Find("Time").GetComponent<BoxCollider>().enabled);
		Do("click CutColor", "click Pause", "click MainMenu", "click NewGame", "wait 2");
		Assert.Null(Find("Time/disable"));
		Assert.Null(Find("CutColor/disable"));
		Do("click Time");
		// A new game starts at 120, two seconds give 118, and Time adds 10.
		Assert.Equal(128, Manage.time);
		Assert.Equal("3", Text("Time/count"));
	}

	[Fact]
	public void BombBlowsUpABlockAndItsNeighbours()
	{
		Continue(0, 0, 100, Board);
		Do("click Bomb", "wait 0.3");
		Assert.True(User.BombTool);
		Assert.NotEqual(Vector3.one, Find("Bomb").transform.localScale);
		// A tap on an empty cell does not use the armed bomb.
		Do("click cell_10_19");
		Assert.True(User.BombTool);
		// The bomb takes the tapped block and the diagonal neighbours 4,4 and 6,6, but not 7,7,
		// which is two cells away.
		Do("click block_5_5");
		Assert.Null(Find("block_5_5"));
		Assert.Null(Find("block_4_4"));
		Assert.Null(Find("block_6_6"));
		Assert.NotNull(Find("block_7_7"));
		Assert.NotNull(Find("BombEffect"));
		Assert.Equal(4, UserData.GetInstance().ToolBomb);
		Assert.False(User.BombTool);
		Assert.Equal(Vector3.one, Find("Bomb").transform.localScale);
		Do("wait 1.1");
		Assert.Null(Find("BombEffect"));
		// Without bombs it costs 6 coins; another button first disarms it, uncharged.
		UserData.GetInstance().ToolBomb = 0;
		// Another button disarms the bomb before it is used, so the tap on 7,7 clears nothing and
		// costs nothing.
		Do("click Bomb", "click Pause", "click CloseSetting", "click block_7_7");
		Assert.NotNull(Find("block_7_7"));
		Do("click Bomb", "click block_7_7");
		Assert.Null(Find("block_7_7"));
		// With no bombs, the one use costs 6 of the 50 coins.
		Assert.Equal(44, UserData.GetInstance().Money);
	}

	[Fact]
	public void FingerPointsAtAMoveForEightSeconds()
	{
		Continue(0, 0, 100, Board);
		Do("click Finger");
		Assert.Equal(4, UserData.GetInstance().ToolFinger);
		Vector3 first = Find("HelpPoint").transform.localPosition;
		// The hint runs for eight seconds, counted down on the label.
		Assert.Equal("8", Text("Finger/fingertime"));
		Do("click cell_0_1");
		// A clear moves the hint to another move.
		Assert.NotEqual(first, Find("HelpPoint").transform.localPosition);
		Do("wait 4");
		Assert.Equal("4", Text("Finger/fingertime"));
		Do("wait 4.1");
		// After 8.1 seconds in all, the hint and its countdown are gone and the button is
		// disabled.
		Assert.Null(Find("HelpPoint"));
		Assert.Null(Find("Finger/fingertime"));
		Assert.NotNull(Find("Finger/disable"));
		Assert.False(User.HandTool);
	}
}
