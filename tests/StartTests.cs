/*
 * Covers the first screens: the logo and login buttons, the settings screen with sound and about,
 * the back key's exit dialog, the more-games call to the Android side, and a toast. Each test
 * starts on a new device, with no login and 50 coins.
 */
using UnityEngine;
using Xunit;

public class StartTests : Game
{
	[Fact]
	public void StartShowsLogoThenTheLoginButtons()
	{
		Assert.NotNull(Find("Logo"));
		// Five seconds (300 frames) take the logo away and bring the three login buttons.
		Do("wait 5");
		Assert.Null(Find("Logo"));
		Assert.NotNull(Find("PlayScreen/LoginButtonParent/YouKe"));
		Assert.NotNull(Find("QQ"));
		Assert.NotNull(Find("WeChat"));
		Assert.Null(Find("ButtonObjParent"));
		Assert.Equal("50", Text("Money"));
	}

	[Fact]
	public void SettingSwitchesTheSoundAndClosesBack()
	{
		Do("click Setting", "click SoundOnOff");
		// The settings screen stops game time, and the sound switch mutes the shared AudioSource
		// on GameManage.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("ten_music_off", Sprite("sound"));
		Assert.True(Find("GameManage").GetComponent<AudioSource>().mute);
		Do("click AboutLink");
		Assert.NotNull(Find("About"));
		Do("click IKnow", "click CloseSetting");
		Assert.Null(Find("About"));
		Assert.Null(Find("PauseScreen"));
		Assert.Equal(1, Time.timeScale);
		// Opened again, the screen shows the sound off, and a click turns it back on.
		Do("click Setting");
		Assert.Equal("ten_music_off", Sprite("sound"));
		Do("click SoundOnOff");
		Assert.Equal("ten_music_on", Sprite("sound"));
		Assert.False(Find("GameManage").GetComponent<AudioSource>().mute);
	}

	[Fact]
	public void BackKeyOpensTheExitDialog()
	{
		// The key command holds Escape down for one frame only.
		Do("key escape");
		Assert.NotNull(Find("Exit"));
		Do("click ExitCancel");
		Assert.Null(Find("Exit"));
		Assert.False(Application.isQuitting);
		Do("key escape", "click ExitShure");
		Assert.True(Application.isQuitting);
	}

	[Fact]
	public void MoreGamesReachesTheAndroidSide()
	{
		Do("click MoreGames");
		Assert.Contains("Android: moreGames", output.ToString());
	}

	[Fact]
	public void ToastShowsItsTextThenGoes()
	{
		// A toast called in code shows its string after a second and is gone after a further 1.5
		// s.
		Manage.ShowToast(33);
		Do("wait 1");
		Assert.Equal(User.gStringList[33], Text("Toast/text"));
		Do("wait 1.5");
		Assert.Null(Find("Toast"));
	}
}
