/*
 * Saves slot 1 mid-game with the player moved to x = 2 and reloads the title scene. It checks that
 * the load menu shows only that slot and that loading it restores level one at the same x.
 */
using UnityEngine;
using Xunit;

public class LoadFromTitleTests : GameTest
{
	[Fact]
	public void OnlySavedSlotsAnswerAndOneOpensLevelOneAtTheSavedPlace()
	{
		Start(1);
		Player.Wait(1);
		GameObject.FindGameObjectWithTag("playerspot").transform.position = new Vector3(2, 0, 0);
		Get<uicamera_save>("ui_save").savego(1);
		Start(0);
		Player.Wait(3);
		Player.Click("frame_load");
		Assert.Equal(10, Clip("slot1number12").currentFrame);
		Assert.Equal(1, Clip("slot1number13").currentFrame);
		Assert.Equal(System.DateTime.Now.Year % 10, Clip("slot1number5").currentFrame % 10);
		Assert.Equal(PlayerPrefs.GetInt("1_difficult") + 1, Clip("1difficulticon").currentFrame);
		Assert.False(Seen("2difficulticon"));
		// Slot 2 was never saved, so it has no difficulty icon and clicking it must not start the
		// move back.
		Player.Click("slot2window");
		Assert.False(Seen("movebackclip"));
		Player.Click("slot1window");
		Assert.True(Seen("movebackclip"));
		Player.Wait(1);
		Assert.Equal(1, Engine.loadedLevel);
		Assert.Equal(2, GameObject.FindGameObjectWithTag("playerspot").transform.position.x, 3);
		Assert.Equal(0, PlayerPrefs.GetInt("startstate"));
		NoErrors();
	}
}
