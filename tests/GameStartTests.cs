/*
 * Starts level 1 and checks the opening fade, the HUD clips, the outdoor filter and that the
 * puzzle hint objects were filled in. A second test stores payment 1 before starting and expects
 * the demo blocker to remain.
 */
using UnityEngine;
using Xunit;

public class GameStartTests : GameTest
{
	[Fact]
	public void ANewGameFadesInSetsEveryPuzzlesCodeAndShowsTheHud()
	{
		Start(1);
		Player.Frames(6);
		Assert.True(Seen("blackout"));
		Player.Wait(1);
		Assert.False(Seen("blackout"));
		foreach (string clip in new[] { "footcircle", "hpcircle", "pausebutton", "pausebuttonframe", "googleplaybtn", "appstorebtn", "north", "south", "rainclip", "darkclip", "deactive" })
			Assert.True(Seen(clip), clip);
		Assert.Equal("Flashs/screenfilter.swf:screen_outdoor", Clip("darkclip").symbol);
		// each puzzle's code shows in its hint objects
		Assert.True(GameObject.Find("shelf0").transform.childCount > 0);
		Assert.StartsWith("pixel/", GameObject.Find("wordpannel0").renderer.material.mainTexture.name);
		Assert.StartsWith("pixel/hospitalphone", GameObject.Find("hospitalphone0").renderer.material.mainTexture.name);
		Assert.StartsWith("pixel/hand", GameObject.Find("hintnum0").renderer.material.mainTexture.name);
		Assert.NotEqual(0f, GameObject.Find("hint_alphabet_1").transform.localPosition.y);
		NoErrors();
	}

	[Fact]
	public void UnpaidTheDemoBlockerStaysEvenWhenAnOldPrefsFileSaysPaid()
	{
		// This goes into the test's own prefs file before the game starts, as a leftover file
		// would hold it.
		PlayerPrefs.SetInt("payment", 1);
		Start(1);
		Player.Wait(1);
		Assert.NotNull(GameObject.Find("demobloc"));
	}
}
