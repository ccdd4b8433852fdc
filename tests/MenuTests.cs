/*
 * Exercises the in-game menus of level one. It covers the save menu opened from the point button
 * and what a slot writes to PlayerPrefs. It also covers the pause menu opened by Escape, LeftShift
 * or the pause button, with its language, tutorial, load, main and close entries, and the costume
 * picker. A round trip checks that a slot saved early undoes every later change when loaded. Saved
 * keys start with the slot number, as in 3_savecount or 3playerspot_x.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveTests : GameTest
{
	[Fact]
	public void TheSavePillarsButtonOpensTheSaveMenuAndASlotKeepsTheGame()
	{
		Start(1);
		Player.Wait(1);
		WalkUntil(KeyCode.A, () => Seen("pointbtn"));
		WalkUntil(KeyCode.D, () => !Seen("pointbtn"));
		WalkUntil(KeyCode.A, () => Seen("pointbtn"));
		Player.Click("pointbtn");
		Assert.Equal("save", Manager.playerstate);
		Assert.Equal("Flashs/save.swf:point_bg", Clip("background").symbol);
		Player.Click("frame_save");
		Player.Click("slot3window");
		pumpkin.display.Stage stage = Get<MovieClipOverlayCameraBehaviour>("ui_save").stage;
		// Exactly one slot3blood child on the save stage marks slot 3 as written.
		Assert.Single(Enumerable.Range(0, stage.numChildren), i => stage.getChildAt(i).name == "slot3blood");
		Assert.Equal(1, PlayerPrefs.GetInt("3_savecount"));
		Assert.Equal(System.DateTime.Now.ToString("MM/dd/yyyy"), PlayerPrefs.GetString("3_date"));
		Assert.Equal(10, Clip("slot3number12").currentFrame);
		Assert.Equal(1, Clip("slot3number13").currentFrame);
		Assert.Equal(1, Clip("3difficulticon").currentFrame);
		Assert.Equal("road__land", PlayerPrefs.GetString("3playerspot_localroad"));
		Assert.Equal(PlayerSpot.position.x, PlayerPrefs.GetFloat("3playerspot_x"), 3);
		Assert.Equal("road__land", PlayerPrefs.GetString("3spot_geti_key_parent"));
		Assert.Equal("False", PlayerPrefs.GetString("3locker_isunlock"));
		Assert.Equal("False", PlayerPrefs.GetString("3temproom_isunlock"));
		// Puzzle codes are saved per slot as digit strings, so 3slotpass_2 must hold four
		// characters.
		Assert.Equal(4, PlayerPrefs.GetString("3slotpass_2").Length);
		Assert.Equal(1, PlayerPrefs.GetInt("31_zero"));
		NoErrors();
	}
}

public class PauseMenuTests : GameTest
{
	void OpenWith(KeyCode key)
	{
		// A single press may not open the menu, so the key is pressed up to twice until frame_back
		// shows. The ten frames let the menu settle before any click.
		for (int i = 0; i < 2 && !Seen("frame_back"); i++) Player.Key(key);
		Assert.True(Seen("frame_back"));
		Assert.Equal("save", Manager.playerstate);
		Player.Frames(10);
	}

	[Fact]
	public void EscapeOpensThePauseMenuItsLanguageTutorialAndBack()
	{
		Start(1);
		Player.Wait(1);
		OpenWith(KeyCode.Escape);
		// While paused, the world camera is off, and it must be on again after Back.
		Assert.False(Get<viewcameraact>("viewcamera").camera.enabled);
		Player.Click("frame_language");
		// The language entry steps langnumber from its default 3 to 4, and the text clips follow.
		Assert.Equal(4, PlayerPrefs.GetInt("langnumber"));
		Assert.Equal(4, Clip("text_close").currentFrame);
		Player.Click("frame_tuto");
		Assert.Equal(1, Clip("tutoclip").currentFrame);
		Player.Click("arrowleft");
		Assert.True(Seen("frame_tuto"));
		Player.Click("frame_tuto");
		// Four right arrows page through and finish the tutorial, which returns to the pause
		// frames.
		for (int i = 0; i < 4; i++) Player.Click("arrowright");
		Player.Frames(10);
		Assert.True(Seen("frame_back"));
		Player.Click("frame_load");
		Assert.True(Seen("slot1window"));
		Player.Click("textbtn_lastback");
		Player.Frames(10);
		Player.Click("frame_back");
		Assert.Equal("freeact", Manager.playerstate);
		Assert.False(Seen("frame_back"));
		Assert.True(Seen("footcircle"));
		Assert.True(Get<viewcameraact>("viewcamera").camera.enabled);
	}

	[Fact]
	public void LeftShiftAndThePauseButtonOpenItAndGoToMainOrCloseAsk()
	{
		Start(1);
		Player.Wait(1);
		OpenWith(KeyCode.LeftShift);
		Player.Click("frame_close");
		Player.Click("text_nobutton");
		// No leaves the game running, Yes on main loads level 0, and Yes on close sets
		// Engine.quit.
		Assert.False(Engine.quit);
		Player.Click("frame_back");
		Player.Click("pausebuttonframe");
		Assert.True(Seen("frame_main"));
		Player.Click("frame_main");
		Player.Click("text_yesbutton");
		Assert.Equal(0, Engine.loadedLevel);
		Start(1);
		Player.Wait(1);
		OpenWith(KeyCode.Escape);
		Player.Click("frame_close");
		Player.Click("text_yesbutton");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TheGirlImageCyclesCostumesLockedOnesCannotBeWornAndWearingSwapsTheFigure()
	{
		Start(1);
		Player.Wait(1);
		OpenWith(KeyCode.Escape);
		GameObject before = GameObject.FindGameObjectWithTag("playerfigure");
		Player.Click("wear_girlimage");
		// The second costume can be worn, so its wear button shows frame 2.
		Assert.Equal(2, Clip("wear_girlimage").currentFrame);
		Assert.Equal(2, Clip("wear_wearbutton").currentFrame);
		Player.Click("wear_girlimage");
		// The third costume is locked: its wear button shows frame 1, and wearing it leaves
		// currentcostume at 1.
		Assert.Equal(3, Clip("wear_info").currentFrame);
		Assert.Equal(1, Clip("wear_wearbutton").currentFrame);
		Player.Click("wear_wearbutton");
		Assert.Equal(1, PlayerPrefs.GetInt("currentcostume"));
		// Three more clicks wrap the image back to frame 1, and one more brings frame 2, whose
		// costume can be worn.
		for (int i = 0; i < 3; i++) Player.Click("wear_girlimage");
		Assert.Equal(1, Clip("wear_girlimage").currentFrame);
		Player.Click("wear_girlimage");
		Player.Click("wear_wearbutton");
		Assert.Equal(2, PlayerPrefs.GetInt("currentcostume"));
		Assert.Equal("freeact", Manager.playerstate);
		Player.Frames(1);
		// After a frame the old figure is destroyed, which Unity's overloaded == reports as null.
		// The new figure must be parented to the player spot and walk.
		Assert.True(before == null);
		GameObject figure = GameObject.FindGameObjectWithTag("playerfigure");
		Assert.Equal(PlayerSpot, figure.transform.parent);
		Player.KeyDown(KeyCode.D);
		Assert.True(figure.animation.IsPlaying("walk"));
	}
}

public class LoadInGameTests : GameTest
{
	[Fact]
	public void LoadingASlotRestoresWhatItSaved()
	{
		Start(1, difficult: 1);
		Player.Wait(1);
		TakeItem("key");
		string slot = Held("north") != null ? "north" : "south";
		WalkUntil(KeyCode.A, () => Seen("pointbtn"));
		// workprocess 3 is set before saving so the load can be shown to bring back 3 after it is
		// changed to 7.
		Manager.workprocess = 3;
		Player.Click("pointbtn");
		Player.Click("frame_save");
		Player.Click("slot1window");
		var puzzle = Spot("spot_numl_temproom").transform.FindChild("puzzle").GetComponent<uicamera_numl_temproom>();
		// The saved temproom code is kept as a string to compare after passwordinit re-rolls it.
		string code = string.Join("", Field<int[]>(puzzle, "password"));
		Player.Click("textbtn_lastback");
		Player.Frames(10);
		Player.Click("frame_back");
		// the game goes on: the key is dropped, the code changes, the player walks on and solves the rearcar
		Get<uicamera_item>("ui_item").SendMessage(slot + "itemdrop");
		puzzle.passwordinit();
		Manager.workprocess = 7;
		PlayerPrefs.SetInt("difficult", 2);
		GameObject rearcar = Spot("spot_numl_rearcar");
		WalkToSpot(rearcar);
		Player.Click("activecircle");
		Player.Wait(3);
		PuzzleTests.Dial(rearcar.transform.FindChild("puzzle").GetComponent<uicamera_numl_rearcar>());
		Player.Click("unpackbtn");
		Player.Wait(2);
		Assert.Equal("road__land", Spot("spot_geti_hoe").transform.parent.name);
		// Escape is pressed up to twice to open the pause menu before loading.
		for (int i = 0; i < 2 && !Seen("frame_back"); i++) Player.Key(KeyCode.Escape);
		Player.Frames(10);
		Player.Click("frame_load");
		Player.Click("slot1window");
		Player.Frames(2);
		// the slot screen's digits and difficulty icon go with it
		pumpkin.display.Stage stage = Get<MovieClipOverlayCameraBehaviour>("ui_save").stage;
		// After loading, the slot screen's digit clips and difficulty icon must be gone from the
		// stage.
		Assert.Null(stage.getChildByName("slot1number0"));
		Assert.Null(stage.getChildByName("slot1number13"));
		Assert.Null(stage.getChildByName("1difficulticon"));
		// Every change made after saving must be undone. That means the key back in its slot, the
		// old code, workprocess 3 and difficult 1, and the rearcar locked with its hoe back in
		// sourceready and dials as stored in 1slotlocal_6.
		Assert.Equal("spot_geti_key", Held(slot));
		Assert.Equal(code, string.Join("", Field<int[]>(puzzle, "password")));
		Assert.Equal(3f, Manager.workprocess);
		Assert.Equal(1, PlayerPrefs.GetInt("difficult"));
		Assert.False(rearcar.GetComponent<spot_numlcommon>().isunlock);
		Assert.Equal("sourceready", Spot("spot_geti_hoe").transform.parent.name);
		Assert.Equal(PlayerPrefs.GetString("1slotlocal_6"), string.Join("", Field<int[]>(rearcar.transform.FindChild("puzzle").GetComponent<uicamera_numl_rearcar>(), "localword")));
		NoErrors();
		// The player returns left of x = 0 in freeact, and the last walk checks the rearcar can be
		// reached again.
		Assert.True(PlayerSpot.position.x < 0);
		Assert.Equal("freeact", Manager.playerstate);
		WalkToSpot(rearcar);
	}
}
