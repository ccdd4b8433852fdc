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
