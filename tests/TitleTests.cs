/*
 * Checks the title scene, level 0. The company splash gives way to the main menu, and the flag
 * frame cycles the language. It also covers the tutorial pages, the new game difficulty screen,
 * closing and the store link. ToMenu waits three seconds, past the splash, before each menu test.
 */
using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
	void ToMenu()
	{
		Start(0);
		Player.Wait(3);
	}

	[Fact]
	public void TitleShowsCompanyThenTitleThenMainMenu()
	{
		Start(0);
		Player.Frames(2);
		Assert.True(Seen("company"));
		Player.Wait(3);
		foreach (string clip in new[] { "gametitle", "flags", "flagframe", "launchedbox", "frame_tuto", "text_tuto", "frame_newgame", "text_newgame", "frame_close", "text_close", "frame_load", "text_load" })
			Assert.True(Seen(clip), clip);
		Assert.False(Seen("company"));
		NoErrors();
	}

	[Fact]
	public void FlagframeStepsTheLanguageAndTenWrapsToOne()
	{
		ToMenu();
		// langnumber starts at 3, and each click adds one with 10 wrapping to 1. The language
		// string and text clips follow, so 4 is spain and 1 is korea.
		Assert.Equal(3, PlayerPrefs.GetInt("langnumber"));
		Player.Click("flagframe");
		Assert.Equal(4, PlayerPrefs.GetInt("langnumber"));
		Assert.Equal("spain", PlayerPrefs.GetString("language"));
		Assert.Equal(4, Clip("flags").currentFrame);
		Assert.Equal(4, Clip("text_newgame").currentFrame);
		for (int i = 0; i < 6; i++) Player.Click("flagframe");
		Assert.Equal(10, PlayerPrefs.GetInt("langnumber"));
		Player.Click("flagframe");
		Assert.Equal(1, PlayerPrefs.GetInt("langnumber"));
		Assert.Equal("korea", PlayerPrefs.GetString("language"));
		Assert.Equal(1, Clip("text_load").currentFrame);
	}

	[Fact]
	public void TutorialPagesGoBothWaysBackToTheMenu()
	{
		ToMenu();
		Player.Click("frame_tuto");
		Assert.Equal(1, Clip("tutoclip").currentFrame);
		Assert.EndsWith(":backicon", Clip("arrowleft").symbol);
		Assert.False(Seen("frame_newgame"));
		// The tutorial has four pages. The right arrow on page 4 is a finish icon and the left
		// arrow on page 1 a back icon, and both return to the menu.
		for (int i = 0; i < 3; i++) Player.Click("arrowright");
		Assert.Equal(4, Clip("tutoclip").currentFrame);
		Assert.EndsWith(":finishicon", Clip("arrowright").symbol);
		Player.Click("arrowright");
		Assert.False(Seen("tutoclip"));
		Assert.True(Seen("frame_newgame"));
		Player.Click("frame_tuto");
		Player.Click("arrowleft");
		Assert.False(Seen("tutoclip"));
		Assert.True(Seen("frame_tuto"));
	}

	[Fact]
	public void NewGameOnThePcGreysZeroAndHardAndEasyAsksBeforeTheIntro()
	{
		ToMenu();
		Player.Click("frame_newgame");
		// Zero and hard are drawn with a zeroed colour channel, and clicking them opens no
		// confirmation. Easy asks first, and only Yes stores difficult 1 and starts the intro at
		// cinema step 1.
		Assert.Equal(0f, Clip("text_zero").colorTransform.r);
		Assert.Equal(0f, Clip("text_hard").colorTransform.g);
		Player.Click("frame_zero");
		Player.Click("frame_hard");
		Assert.False(Seen("text_yesbutton"));
		Player.Click("text_lastback");
		Assert.True(Seen("frame_newgame"));
		Player.Click("frame_newgame");
		Player.Click("frame_easy");
		Assert.True(Seen("text_askeasyok"));
		Player.Click("text_nobutton");
		Assert.False(Seen("text_askeasyok"));
		Player.Click("frame_easy");
		Player.Click("text_yesbutton");
		Assert.Equal(1, PlayerPrefs.GetInt("difficult"));
		Assert.Equal(1, Get<introviewcamera>("viewcamera").cinemastep);
		Assert.False(Seen("frame_easy"));
		Assert.True(Seen("smiswf"));
	}

	[Fact]
	public void CloseAsksAndYesEndsThePlayer()
	{
		ToMenu();
		Player.Click("frame_close");
		Player.Click("text_nobutton");
		Assert.False(Engine.quit);
		Assert.True(Seen("frame_close"));
		Player.Click("frame_close");
		Player.Click("text_yesbutton");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LaunchedBoxOpensTheStorePage()
	{
		ToMenu();
		Player.Click("launchedbox");
		// The click is expected to log an OpenURL call to the Google Play store.
		Assert.Contains(log, l => l.StartsWith("OpenURL") && l.Contains("play.google.com"));
	}
}
