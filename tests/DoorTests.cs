/*
 * Walks right from the start of level 1 until the door's foot circle shows. It then checks that
 * clicking the circle takes the player to the house road and back. It also checks that releasing
 * on the move-back clip before the move ends cancels it.
 */
using UnityEngine;
using Xunit;

public class DoorTests : GameTest
{
	void ToDoor()
	{
		Start(1);
		Player.Wait(1);
		WalkUntil(KeyCode.D, () => Seen("inoutcircle"));
	}

	[Fact]
	public void TheFootCircleTakesThePlayerToTheOtherRoadAndBack()
	{
		ToDoor();
		Player.Click("inoutcircle");
		Assert.Equal("move", Manager.playerstate);
		Player.Wait(3);
		Assert.Equal("freeact", Manager.playerstate);
		Assert.Equal("road_house", Manager.localroad.name);
		Assert.Equal(Spot("path_out_house").transform.FindChild("_pathmark").position, PlayerSpot.position);
		// Indoors, the screen filter switches to its indoor clip and the rain clip is gone.
		Assert.Equal("Flashs/screenfilter.swf:screen_indoor", Clip("darkclip").symbol);
		Assert.False(Seen("rainclip"));
		Assert.Equal("Flashs/footcircle.swf:doorou_active", Clip("inoutcircle").symbol);
		Player.Click("inoutcircle");
		Player.Wait(3);
		Assert.Equal("road__land", Manager.localroad.name);
		Assert.True(Seen("rainclip"));
		NoErrors();
	}

	[Fact]
	public void ReleasingBeforeTheMoveEndsCancelsIt()
	{
		ToDoor();
		Player.Press("inoutcircle");
		Player.Wait(1);
		Player.Release("movebackclip");
		Assert.Equal("freeact", Manager.playerstate);
		Player.Wait(3);
		Assert.Equal("road__land", Manager.localroad.name);
		Assert.False(Seen("movebackclip"));
	}
}
