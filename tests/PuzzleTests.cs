/*
 * Checks the number-lock puzzles. Each puzzle is opened by walking to its spot and has one digit
 * changed by its own button. It is then missed repeatedly to earn the hint, dialled to its
 * password and unlocked. Dial and Change are internal so other test classes solve a puzzle the
 * same way. Further tests close a puzzle unsolved and match the world's clue objects to each code.
 * The last test shows that a save keeps the rearcar dial.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PuzzleTests : GameTest
{
	/// <summary>
	/// password is the code and localword the dialled digits; both are read through Field so the
	/// helpers work on a plain Component.
	/// </summary>
	static int[] Password(Component puzzle) { return Field<int[]>(puzzle, "password"); }
	static int[] Local(Component puzzle) { return Field<int[]>(puzzle, "localword"); }

	// What a person does to change a digit: the up button, or for the postbox the number's own button.
	internal static void Change(Component puzzle, int i)
	{
		Player.Click(puzzle is uicamera_numl_postbox ? "num" + (i + 1) + "clip" : "up" + i + "btn");
	}
	/// <summary>
	/// For each position, clicks the digit's button until it matches the code. The cap of 10 clicks
	/// keeps a digit that never matches from looping forever.
	/// </summary>
	internal static void Dial(Component puzzle)
	{
		for (int i = 0; i < Password(puzzle).Length; i++)
			for (int n = 0; n < 10 && Local(puzzle)[i] != Password(puzzle)[i]; n++) Change(puzzle, i);
	}

	Component Open(string name, bool indoors)
	{
		Start(1);
		Player.Wait(1);
		if (indoors)
		{
			WalkUntil(KeyCode.D, () => Seen("inoutcircle"));
			Player.Click("inoutcircle");
			Player.Wait(3);
		}
		GameObject spot = Spot("spot_numl_" + name);
		WalkToSpot(spot);
		Player.Click("activecircle");
		Player.Wait(3);
		Assert.Equal("puzzle", Manager.playerstate);
		Assert.True(spot.transform.FindChild("puzzle").camera.enabled);
		Assert.True(Seen("puzzleback"));
		// GetComponent by string lets one helper return any of the uicamera_numl_ puzzle types.
		return spot.transform.FindChild("puzzle").GetComponent("uicamera_numl_" + name);
	}

	[Theory]
	[InlineData("temproom", true, false)]
	[InlineData("rearcar", false, true)]
	[InlineData("sickroom", true, true)]
	[InlineData("bedroom", true, true)]
	[InlineData("shutter", true, false)]
	[InlineData("postbox", false, true)]
	public void EachPuzzleTakesItsButtonsMissesAndHintThenItsOwnCodeUnlocksItsSpot(string name, bool indoors, bool flashes)
	{
		Component puzzle = Open(name, indoors);
		GameObject spot = puzzle.transform.parent.gameObject;
		int before = Local(puzzle)[0];
		Change(puzzle, 0);
		Assert.NotEqual(before, Local(puzzle)[0]);
		// If that one change happened to make the dial equal the code, another change breaks it,
		// so all seven unpack presses are misses.
		if (Local(puzzle).SequenceEqual(Password(puzzle))) Change(puzzle, 0);
		for (int miss = 0; miss < 7; miss++) Player.Click("unpackbtn");
		// Seven misses are expected to leave missnumber at 5 and offer the hint clip.
		Assert.Equal(5, Field<int>(puzzle, "missnumber"));
		Assert.True(Seen("hintclip"));
		Player.Click("hintclip");
		Player.Wait(6);
		Assert.False(Seen("hintclip"));
		Assert.False(spot.GetComponent<spot_numlcommon>().isunlock);
		Dial(puzzle);
		Player.Click("unpackbtn");
		Assert.True(spot.GetComponent<spot_numlcommon>().isunlock);
		Assert.True(Seen("successclip"));
		// After success none of num0clip to num8clip remain. Within 30 frames the success clip
		// clears, the stage empties and the player is free again. flashes says whether this puzzle
		// shows flashimage.
		for (int i = 0; i < 9; i++) Assert.False(Seen("num" + i + "clip"));
		for (int i = 0; i < 30 && Seen("successclip"); i++) Player.Frames(1);
		Assert.Equal(0, puzzle.GetComponent<MovieClipOverlayCameraBehaviour>().stage.numChildren);
		Assert.Equal("freeact", Manager.playerstate);
		Assert.False(spot.transform.FindChild("puzzle").camera.enabled);
		Assert.Equal(flashes, Seen("flashimage"));
		Player.Wait(1);
		// A second later the hand circle must no longer hold the solved spot.
		Assert.NotEqual(spot, Get<uicamera_handcircle>("ui_hand").localspot);
		NoErrors();
	}

	[Fact]
	public void ReturnClosesAPuzzleUnsolvedAndAnUnlockShowsItsObjectOrItem()
	{
		Component puzzle = Open("rearcar", false);
		Player.Click("returnbtn");
		Assert.Equal("freeact", Manager.playerstate);
		Assert.False(puzzle.camera.enabled);
		Assert.False(Seen("puzzleback"));
		Assert.False(puzzle.transform.parent.GetComponent<spot_numlcommon>().isunlock);
		// successarrange is sent directly to check the unlock result alone: the hoe appears on
		// road__land at the rearcar's x.
		puzzle.SendMessage("successarrange");
		Assert.Equal("road__land", Spot("spot_geti_hoe").transform.parent.name);
		Assert.Equal(puzzle.transform.parent.position.x, Spot("spot_geti_hoe").transform.position.x, 3);
	}

	[Fact]
	public void HintObjectsInTheWorldShowEachCode()
	{
		Start(1);
		Player.Wait(1);
		Component Puzzle(string name) { return Spot("spot_numl_" + name).transform.FindChild("puzzle").GetComponent("uicamera_numl_" + name); }
		int[] temproom = Password(Puzzle("temproom"));
		// Each temproom name object is shifted by -0.0172 per unit of its digit, so a digit of 5
		// gives -0.086. Rearcar shelf i holds as many children as digit i. Sickroom hint letters
		// sit at the space positions.
		for (int i = 0; i < 4; i++) Assert.Equal(-0.0172f * temproom[i], GameObject.Find("name" + i).transform.localPosition.x, 4);
		int[] rearcar = Password(Puzzle("rearcar"));
		for (int i = 0; i < 4; i++) Assert.Equal(rearcar[i], GameObject.Find("shelf" + i).transform.childCount);
		int[] sickroom = Password(Puzzle("sickroom"));
		for (int i = 0; i < 3; i++) Assert.Equal(GameObject.Find("space" + i).transform.localPosition, GameObject.Find("hint_alphabet_" + sickroom[i]).transform.localPosition);
		Component bedroom = Puzzle("bedroom");
		string word = Field<string>(bedroom, "targetword");
		// Bedroom digit 1 is a 1-based index into targetword, shown on boatword1.
		Assert.Equal("pixel/" + word[Password(bedroom)[1] - 1], GameObject.Find("boatword1").renderer.material.mainTexture.name);
		Assert.Equal("pixel/" + word[4], GameObject.Find("wordpannel4").renderer.material.mainTexture.name);
		Component shutter = Puzzle("shutter");
		string a = Field<string>(shutter, "aanstring"), b = Field<string>(shutter, "banstring");
		// The shutter code is aanstring minus banstring.
		Assert.Equal(int.Parse(a) - int.Parse(b), int.Parse(string.Join("", Password(shutter))));
		Assert.Equal("pixel/hospitalphone" + b[0], GameObject.Find("hospitalphone3").renderer.material.mainTexture.name);
		Component postbox = Puzzle("postbox");
		string open = Field<string>(postbox, "passstring");
		Assert.Equal(4, open.Length);
		// c - '1' turns each passstring character into a 0-based index, so '2' checks entry 1, and
		// each such entry must be 0.
		Assert.All(open, c => Assert.Equal(0, Password(postbox)[c - '1']));
		Assert.Equal("pixel/hand" + open[2], GameObject.Find("hintnum2").renderer.material.mainTexture.name);
	}
}

public class PuzzleSaveTests : GameTest
{
	[Fact]
	public void RearcarShowsEachDigitOnItsOwnClipAndASaveKeepsAZeroDial()
	{
		Start(1);
		Player.Wait(1);
		GameObject spot = GameObject.Find("spot_numl_rearcar");
		var puzzle = spot.transform.FindChild("puzzle").GetComponent<uicamera_numl_rearcar>();
		// Slot 3 is seeded with code 1234 and dial 5000, then loaded and opened. Dial digit 5
		// shows on frame 5 and the 0 digits on frame 10.
		PlayerPrefs.SetString("3slotpass_6", "1234");
		PlayerPrefs.SetString("3slotlocal_6", "5000");
		puzzle.puzzleload(3);
		Manager.SendMessage("puzzlego", spot);
		Player.Frames(1);
		Assert.Equal(5, Clip("num0clip").currentFrame);
		for (int i = 1; i < 4; i++) Assert.Equal(10, Clip("num" + i + "clip").currentFrame);
		// Clicks down on digit 0, at most 10 times, until it holds 10. statesave must still write
		// exactly four characters, and stateload must restore the same array.
		for (int n = 0; n < 10 && puzzle.localword[0] != 10; n++) Player.Click("down0btn");
		int[] dials = (int[])puzzle.localword.Clone();
		spot.SendMessage("statesave", 3f);
		Assert.Equal(4, PlayerPrefs.GetString("3slotlocal_6").Length);
		spot.SendMessage("stateload", 3f);
		Assert.Equal(dials, puzzle.localword);
	}
}
