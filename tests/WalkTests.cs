using UnityEngine;
using Xunit;

public class WalkTests : GameTest
{
	[Fact]
	public void KeysWalkThePlayerIntoReachOfASpotAndTheHandCircleLights()
	{
		Start(1);
		Player.Wait(1);
		Assert.False(Seen("activecircle"));
		Player.KeyDown(KeyCode.D);
		Player.Wait(0.8f);
		Player.KeyUp(KeyCode.D);
		Player.Frames(2);
		Assert.True(GameObject.FindGameObjectWithTag("playerspot").transform.position.x > 0.5f);
		Assert.Equal(90, GameObject.FindGameObjectWithTag("playerfigure").transform.eulerAngles.y, 1);
		Assert.True(Seen("activecircle"));
		Assert.Equal("Flashs/handcircle.swf:geti_icon", Clip("activeicon").symbol);
		Assert.Equal(GameObject.Find("spot_geti_key"), Get<uicamera_handcircle>("ui_hand").localspot);
		NoErrors();
	}
}
