/*
 * NewGame starts level 0, waits three seconds and clicks new game, easy and yes to begin the intro
 * cinema. The first test lets the cinema run on its own timing, and the second clicks skip
 * repeatedly. Both end once level 1 loads.
 */
using UnityEngine;
using Xunit;

public class IntroTests : GameTest
{
	void NewGame()
	{
		Start(0);
		Player.Wait(3);
		Player.Click("frame_newgame");
		Player.Click("frame_easy");
		Player.Click("text_yesbutton");
	}

	[Fact]
	public void TheCinemaStepsOnItsDelaysThenTheArrowsThenLevelOne()
	{
		NewGame();
		introviewcamera view = Get<introviewcamera>("viewcamera");
		Assert.Equal(1, view.cinemastep);
		Assert.Equal(GameObject.Find("ca1m"), view.targetcamera);
		Assert.EndsWith("intro_america", Clip("smiswf").symbol);
		Player.Wait(6);
		Assert.Equal(1, view.cinemastep);
		// Step 1 lasts more than six seconds but no more than seven.
		Player.Wait(1);
		Assert.Equal(2, view.cinemastep);
		Assert.Equal(GameObject.Find("ca2m"), view.targetcamera);
		// the road piece scrolls back and wraps to the front; gain's eyes follow her clip's events
		Transform road = GameObject.Find("roadpcs").transform;
		bool wrapped = false;
		// Runs up to 3000 frames (100 seconds) and stops at step 15. wrapped records any frame in
		// which the road moved forward in z.
		for (int i = 0; i < 3000 && view.cinemastep < 15; i++)
		{
			float z = road.position.z;
			Player.Frames(1);
			wrapped |= road.position.z > z;
		}
		Assert.True(wrapped);
		Assert.Equal("eyes/gaineyes_left", GameObject.Find("gaineyeleft").renderer.material.mainTexture.name);
		Assert.Equal("eyes/gaineyes_right", GameObject.Find("gaineyeright").renderer.material.mainTexture.name);
		Assert.True(Seen("arrow1tuto"));
		Player.Wait(1);
		Assert.Equal(1, Engine.loadedLevel);
	}

	[Fact]
	public void SkipJumpsAheadAsItsStepSays()
	{
		NewGame();
		// Each skip jumps to a set step: first 5, then 11, then 13, and the fourth shows the arrow
		// text.
		Player.Click("skipbutton");
		Assert.Equal(5, Get<introviewcamera>("viewcamera").cinemastep);
		Assert.True(GameObject.Find("semi").activeSelf);
		Player.Click("skipbutton");
		Assert.Equal(11, Get<introviewcamera>("viewcamera").cinemastep);
		Player.Click("skipbutton");
		Assert.Equal(13, Get<introviewcamera>("viewcamera").cinemastep);
		Player.Click("skipbutton");
		Assert.True(Seen("arrow1text"));
		Player.Click("arrow1text");
		Player.Frames(1);
		Assert.Equal(1, Engine.loadedLevel);
	}
}
