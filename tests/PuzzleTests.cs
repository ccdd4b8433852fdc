using UnityEngine;
using Xunit;

public class PuzzleTests : GameTest
{
	GameObject OpenPuzzle(string name)
	{
		GameObject spot = GameObject.Find("spot_numl_" + name);
		Manager.SendMessage("puzzlego", spot);
		Player.Frames(1);
		return spot;
	}

	// Clicks each digit's up button until it shows the puzzle's own password.
	static void Dial(object puzzle, int digits)
	{
		int[] password = Field<int[]>(puzzle, "password");
		for (int i = 0; i < digits; i++)
			for (int n = 0; n < 10 && Field<int[]>(puzzle, "localword")[i] != password[i]; n++) Player.Click("up" + i + "btn");
	}

	[Fact]
	public void TemproomTakesAWrongCodeThenTheRightOneAndUnlocksItsSpot()
	{
		Start(1);
		Player.Wait(1);
		GameObject spot = OpenPuzzle("temproom");
		var puzzle = spot.transform.FindChild("puzzle").GetComponent<uicamera_numl_temproom>();
		int[] password = Field<int[]>(puzzle, "password");
		Assert.Equal(-0.0172f * password[0], GameObject.Find("name0").transform.localPosition.x, 4);
		Assert.True(Seen("num0clip"));
		int before = Clip("num0clip").currentFrame;
		Player.Click("up0btn");
		Assert.NotEqual(before, Clip("num0clip").currentFrame);
		if (System.Linq.Enumerable.SequenceEqual(password, Field<int[]>(puzzle, "localword"))) Player.Click("up0btn");
		Player.Click("unpackbtn");
		Assert.Equal(1, Field<int>(puzzle, "missnumber"));
		Assert.False(spot.GetComponent<spot_numlcommon>().isunlock);
		Dial(puzzle, 4);
		Player.Click("unpackbtn");
		Assert.True(spot.GetComponent<spot_numlcommon>().isunlock);
		Player.Wait(1);
		Assert.False(spot.transform.FindChild("puzzle").camera.enabled);
		NoErrors();
	}
}

public class PuzzleSaveTests : GameTest
{
	[Fact]
	public void APuzzleSavedToASlotComesBackWithTheSameCodeOnLoad()
	{
		Start(1);
		Player.Wait(1);
		var puzzle = GameObject.Find("spot_numl_temproom").transform.FindChild("puzzle").GetComponent<uicamera_numl_temproom>();
		string saved = string.Join("", Field<int[]>(puzzle, "password"));
		Get<uicamera_save>("ui_save").savego(2);
		puzzle.passwordinit();
		Get<uicamera_save>("ui_save").loadgo(2);
		Assert.Equal(saved, string.Join("", Field<int[]>(puzzle, "password")));
	}

	[Fact]
	public void RearcarShowsEachDigitOnItsOwnClip()
	{
		Start(1);
		Player.Wait(1);
		GameObject spot = GameObject.Find("spot_numl_rearcar");
		var puzzle = spot.transform.FindChild("puzzle").GetComponent<uicamera_numl_rearcar>();
		PlayerPrefs.SetString("3slotpass_6", "1234");
		PlayerPrefs.SetString("3slotlocal_6", "5000");
		puzzle.puzzleload(3);
		Manager.SendMessage("puzzlego", spot);
		Player.Frames(1);
		Assert.Equal(5, Clip("num0clip").currentFrame);
		for (int i = 1; i < 4; i++) Assert.Equal(10, Clip("num" + i + "clip").currentFrame);
	}
}
