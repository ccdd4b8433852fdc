/*
 * Presses the developer-only menu buttons by label and checks what each one changes: the loaded
 * level, PlayerPrefs, held items, the player's position and the game state. Each test runs its
 * presses in sequence, so later checks rely on the state that earlier presses left. The first test
 * restarts level 0 each time a press has moved on to level 1.
 */
using UnityEngine;
using Xunit;

public class DevelopTests : GameTest
{
	[Fact]
	public void IntroguiButtonsStartLoadStepAndDeleteAndEscapeQuits()
	{
		Start(0, develop: true);
		Player.Wait(1);
		Assert.Contains("button newgame h", GUI.drawn);
		// The menu shows today's date as month/day/year, so this check reads the clock when the
		// test runs.
		Assert.Contains("label " + System.DateTime.Now.ToString("MM/dd/yyyy"), GUI.drawn);
		Player.Gui("cinemastart");
		Assert.Equal(1, Get<introviewcamera>("viewcamera").cinemastep);
		Player.Gui("nextcinema");
		Assert.Equal(2, Get<introviewcamera>("viewcamera").cinemastep);
		Player.Gui("newgame m");
		Assert.Equal(1, Engine.loadedLevel);
		Assert.Equal(0, PlayerPrefs.GetInt("difficult"));
		Player.Wait(1);
		// Saving to slot 2 directly through the ui_save component gives the next start of level 0
		// something to load.
		Get<uicamera_save>("ui_save").savego(2);
		Start(0, develop: true);
		Player.Wait(1);
		Player.Gui("slot2load");
		Assert.Equal(2, PlayerPrefs.GetInt("startstate"));
		Player.Wait(1);
		Assert.Equal(1, Engine.loadedLevel);
		Start(0, develop: true);
		Player.Wait(1);
		Player.Gui("deletedata");
		Assert.False(PlayerPrefs.HasKey("2_savecount"));
		Player.Key(KeyCode.Escape);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void DevelopguiButtonsSaveLoadSetAndMoveAndItsKeysRepeat()
	{
		Start(1, develop: true, seed: 4);
		Player.Wait(1);
		Player.Gui("work++");
		Assert.Equal(10f, Manager.workprocess);
		Player.Gui("difficult2");
		Assert.Equal(2, PlayerPrefs.GetInt("difficult"));
		Player.Gui("normalclear");
		Assert.Equal(2, PlayerPrefs.GetInt("clearnumber"));
		Player.Gui("savegame3");
		Assert.Equal(1, PlayerPrefs.GetInt("3_savecount"));
		Player.Gui("key");
		// The key may land in either held slot, so the test accepts it in north or in south.
		Assert.Contains("spot_geti_key", new[] { Held("north"), Held("south") });
		Player.Gui("locker");
		Assert.Equal(Spot("spot_bloc_locker").transform.FindChild("_spotmark").position, PlayerSpot.position);
		Player.Gui("loadgame3");
		// Slot 3 was saved before the key was taken, so loading it leaves both slots empty.
		Assert.Null(Held("north") ?? Held("south"));
		Player.Gui("figure2");
		Assert.Equal(2, PlayerPrefs.GetInt("currentcostume"));
		Player.Gui("c4");
		Assert.Equal(4, PlayerPrefs.GetInt("currentcostume"));
		Player.Gui("ouse");
		Assert.Equal("road__land", Manager.localroad.name);
		Assert.Equal(8f, PlayerSpot.position.x);
		// The second button labelled ouse leads to road_house, while the first led to road__land.
		Player.Gui("ouse", 2);
		Assert.Equal("road_house", Manager.localroad.name);
		Player.Gui("shutter");
		Assert.Equal(Spot("spot_numl_shutter").transform.FindChild("_spotmark").position, PlayerSpot.position);
		Assert.NotEqual("puzzle", Manager.playerstate);
		Player.Gui("shutter", 2);
		Assert.Equal("puzzle", Manager.playerstate);
		Player.Click("returnbtn");
		Player.Gui("heriappear");
		Assert.NotNull(GameObject.Find("appear_heri(Clone)"));
		Player.Wait(3);
		Assert.Equal("repeat", Manager.playerstate);
		Player.Key(KeyCode.Z);
		Assert.True(Seen("btnflash_left"));
		Player.Key(KeyCode.X);
		Assert.True(Seen("btnflash_right"));
		Player.Gui("gameover");
		Assert.True(Seen("gameovertext"));
	}
}
