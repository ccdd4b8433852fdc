/*
 * Walks the player with keys in level one and checks which circle lights, with its icon, colour
 * and target spot or path.
 */
using UnityEngine;
using Xunit;

public class WalkTests : GameTest
{
	[Fact]
	public void KeysWalkThePlayerIntoReachOfASpotAndTheHandCircleLights()
	{
		Start(1);
		Player.Wait(1);
		// Nothing is within reach right after the start, so the hand circle stays hidden.
		Assert.False(Seen("activecircle"));
		Player.KeyDown(KeyCode.D);
		Player.Wait(0.8f);
		Player.KeyUp(KeyCode.D);
		Player.Frames(2);
		Assert.True(PlayerSpot.position.x > 0.5f);
		// Walking right turns the figure to face 90 degrees, compared to one decimal place.
		Assert.Equal(90, GameObject.FindGameObjectWithTag("playerfigure").transform.eulerAngles.y, 1);
		Assert.True(Seen("activecircle"));
		Assert.Equal("Flashs/handcircle.swf:geti_icon", Clip("activeicon").symbol);
		Assert.Equal(new Color(0.8f, 0, 0, 1), Clip("activecircle").colorTransform);
		Assert.Equal(Spot("spot_geti_key"), Get<uicamera_handcircle>("ui_hand").localspot);
		NoErrors();
	}

	[Fact]
	public void EachKindLightsItsOwnIconAndColourAndADoorLightsTheFootCircle()
	{
		Start(1);
		Player.Wait(1);
		WalkToSpot("spot_view_window");
		Assert.Equal("Flashs/handcircle.swf:view_icon", Clip("activeicon").symbol);
		Assert.Equal(new Color(0, 0, 0.8f, 1), Clip("activecircle").colorTransform);
		// Keeps walking right until the foot circle appears, which means a door path is in reach.
		WalkUntil(KeyCode.D, () => Seen("inoutcircle"));
		Assert.Equal("Flashs/footcircle.swf:doorin_active", Clip("inoutcircle").symbol);
		Assert.Equal(Spot("path_int_house"), Get<uicamera_footcircle>("ui_foot").localpath);
		WalkToSpot("spot_numl_rearcar");
		Assert.Equal(new Color(0.7f, 0.7f, 0, 1), Clip("activecircle").colorTransform);
		// Walking back left ends only once the foot circle is hidden again.
		WalkUntil(KeyCode.A, () => !Seen("inoutcircle"));
	}
}
