/*
 * Walks through two tutorials in play. The first game's tutorial holds the clock and advances on
 * taps of the highlight, and the CutColor tutorial appears at the start of the next level. Each
 * marks itself done in PlayerPrefs so that it does not show again.
 */
using UnityEngine;
using Xunit;

public class TeachTests : Game
{
	[Fact]
	public void FirstGameWalksThroughThePlayTutorialOnce()
	{
		Menu();
		Do("click NewGame", "wait 2");
		Assert.NotNull(Find("Teacher/Hand"));
		Assert.True(Find("Teacher/Widget").transform.childCount >= 3);
		// The clock stays at 120 while the tutorial runs.
		Assert.Equal(120, Manage.time);
		Do("click HightLight", "click HightLight");
		Assert.NotNull(Find("Teacher/Hand"));
		Assert.Equal(2, User.TeachTouchTimes);
		Do("click HightLight");
		Assert.Null(Find("Teacher/Hand"));
		Assert.Equal(User.gStringList[39], Text("Helpstr"));
		Do("click Mask", "wait 2");
		Assert.Null(Find("Teacher"));
		// The clock only starts once the tutorial closes, so two seconds later it reads 118.
		Assert.Equal(118, Manage.time);
		Assert.Equal(1, PlayerPrefs.GetInt("PlayTeachOver"));
		Do("click Pause", "click MainMenu", "click NewGame", "wait 1");
		Assert.Null(Find("Teacher"));
	}

	[Fact]
	public void ToolTutorialRunsTheRealButtonOnce()
	{
		// 300 + 20 clears the board and ends level 0, and the next level opens the CutColor
		// tutorial.
		Continue(300, 0, 100, "5,2,2", "5,8,2");
		TeacherData.GetInstance().CutColorTeachOver = 0;
		Do("click cell_5_5", "wait 5");
		Assert.Equal(1, User.gCurLevel);
		Assert.NotNull(Find("Teacher/Widget/CutColor"));
		float time = Manage.time;
		Do("wait 2");
		// Game time stands still while the tool tutorial is shown.
		Assert.Equal(time, Manage.time);
		Do("click Teacher/Widget/CutColor", "wait 2");
		Assert.Null(Find("Teacher"));
		Assert.Equal(4, UserData.GetInstance().ToolCutColor);
		Assert.Equal(1, PlayerPrefs.GetInt("CutColorTeachOver"));
		// Clicking the tutorial's button really spends a CutColor and starts the clock again.
		Assert.True(Manage.time < time);
	}
}
