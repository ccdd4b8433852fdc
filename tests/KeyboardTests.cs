/*
 * Checks the keyboard bindings and the ending. F1, F2 and F3 force and end struggles. A and D
 * flash the left and right buttons during the repeat struggle. W and S take a door only while
 * held, and Space holds a try that stops on release. The second class checks that carrying the
 * screw to the end loads level 2 and raises the clearnumber pref without lowering it. It also
 * steps level 2's ending cinema through to the title scene.
 */
using UnityEngine;
using Xunit;

public class KeyboardTests : GameTest
{
	[Fact]
	public void FunctionKeysStartAndEndStrugglesAndAdWalkOrRepeat()
	{
		Start(1, seed: 2);
		Player.Wait(1);
		Player.Key(KeyCode.F2);
		Assert.Equal("repeat", Manager.playerstate);
		Assert.True(GameObject.FindGameObjectWithTag("semi").animation.IsPlaying("struggle_a"));
		Player.Key(KeyCode.A);
		Assert.True(Seen("btnflash_left"));
		Player.Key(KeyCode.D);
		Assert.True(Seen("btnflash_right"));
		// During repeat, the A and D presses only flash the buttons, so the player spot must stay
		// at x = 0.
		Assert.Equal(0f, PlayerSpot.position.x);
		Player.Key(KeyCode.F3);
		Assert.Equal("escape", Manager.playerstate);
		Assert.False(Seen("closingtop"));
		// After F3, the escape state is expected to give way to freeact within four seconds.
		Player.Wait(4);
		Assert.Equal("freeact", Manager.playerstate);
		Player.Key(KeyCode.F1);
		Assert.True(GameObject.FindGameObjectWithTag("heri").animation.IsPlaying("struggle_a"));
	}

	[Fact]
	public void WsTakeTheDoorAndReleaseCancelsAndSpaceTriesAndReleaseStops()
	{
		Start(1);
		Player.Wait(1);
		// Releasing W before the move ends must cancel back to freeact, while holding S for three
		// seconds must reach road_house.
		WalkUntil(KeyCode.D, () => Seen("inoutcircle"));
		Player.KeyDown(KeyCode.W);
		Assert.Equal("move", Manager.playerstate);
		Player.KeyUp(KeyCode.W);
		Assert.Equal("freeact", Manager.playerstate);
		Player.KeyDown(KeyCode.S);
		Player.Wait(3);
		Assert.Equal("road_house", Manager.localroad.name);
		Player.KeyUp(KeyCode.S);
		WalkToSpot("spot_numl_temproom");
		Player.KeyDown(KeyCode.Space);
		Assert.Equal("try", Manager.playerstate);
		Player.KeyUp(KeyCode.Space);
		Assert.Equal("freeact", Manager.playerstate);
		Assert.False(Seen("tryingcircle"));
	}
}

public class EndingTests : GameTest
{
	[Fact]
	public void ReachingTheEndWithTheScrewRaisesClearnumberAndLoadsTheEnding()
	{
		Start(1, difficult: 1);
		Player.Wait(1);
		TakeItem("key");
		// The screw is behind the locker, so the key is taken and the locker tried and released
		// before the screw can be taken.
		WalkToSpot(Spot("spot_bloc_locker"));
		Player.Click("activecircle");
		Player.Wait(4.5f);
		Player.Release("trybackclip");
		TakeItem("screw");
		Assert.Contains("spot_geti_screw", new[] { Held("north"), Held("south") });
		// The x < -4 condition ends the walk if the ending never loads, so a failure shows on the
		// next assertion.
		WalkUntil(KeyCode.A, () => Engine.loadedLevel == 2 || PlayerSpot.position.x < -4, 20);
		Assert.Equal(2, Engine.loadedLevel);
		// With difficult 1 the stored clearnumber is expected to be 2. The next test shows a
		// higher stored value surviving a clear at difficult 0.
		Assert.Equal(2, PlayerPrefs.GetInt("clearnumber"));
	}

	[Fact]
	public void ClearnumberIsNeverLowered()
	{
		PlayerPrefs.SetInt("clearnumber", 3);
		PlayerPrefs.SetInt("difficult", 0);
		Start(1);
		Player.Wait(1);
		Get<endgocollider>("endgocollider").clearlogic();
		Assert.Equal(3, PlayerPrefs.GetInt("clearnumber"));
	}

	[Fact]
	public void TheEndingCinemaStepsThroughFlashDarkAndTitleThenTheTitleMenu()
	{
		Start(2);
		Player.Frames(1);
		endingviewcamera view = Get<endingviewcamera>("viewcamera");
		Assert.Equal(1, view.cinemastep);
		Assert.False(GameObject.Find("heri") != null);
		// Each loop advances frame by frame, at most 900 frames, until the cinema reaches the
		// checked step, so a stalled cinema fails an assertion instead of hanging.
		for (int i = 0; i < 900 && view.cinemastep < 3; i++) Player.Frames(1);
		Assert.True(Seen("endingflash0"));
		for (int i = 0; i < 900 && view.cinemastep < 6; i++) Player.Frames(1);
		Assert.True(Seen("lastdark"));
		Assert.Equal("eyes/gaineyes_right", GameObject.Find("gaineyeleft").renderer.material.mainTexture.name);
		for (int i = 0; i < 900 && view.cinemastep < 7; i++) Player.Frames(1);
		Assert.True(Seen("endtitle"));
		for (int i = 0; i < 900 && Engine.loadedLevel == 2; i++) Player.Frames(1);
		Assert.Equal(0, Engine.loadedLevel);
	}
}
