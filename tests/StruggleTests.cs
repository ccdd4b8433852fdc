/*
 * Drives the struggles started by F1 on level one. In the arrow struggle each order box must be
 * matched by a swipe, and in the repeat struggle alternating A and D push bars apart. In these
 * tests seed 1 gives arrows and seed 2 the repeat bars. The second class uses fixed seeds at
 * difficult 2 and checks that jacks, heri or semi appearing near the player start a struggle.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StruggleTests : GameTest
{
	// The drag a person makes for a box: the half of the screen, then the direction.
	static void Swipe(string box)
	{
		// Box names are side_direction, such as L_Left. L starts the drag at x = 300 and any other
		// side at 980, and the direction moves 150 pixels. For example, R_Up drags from (980, 400)
		// to (980, 250).
		float x = box.StartsWith("L_") ? 300 : 980, y = 400;
		string way = box.Substring(2);
		float dx = way == "Left" ? -150 : way == "Right" ? 150 : 0, dy = way == "Up" ? -150 : way == "Down" ? 150 : 0;
		Player.Drag(x, y, x + dx, y + dy);
	}
	/// <summary>
	/// A box's name is its symbol with the struggle_arrow.swf prefix cut off.
	/// </summary>
	static string Box(int k) { return Clip("orderbox" + k).symbol.Substring("Flashs/struggle_arrow.swf:".Length); }

	void Caught(int seed, int difficult = 0)
	{
		Start(1, seed: seed, difficult: difficult);
		Player.Wait(1);
		Player.Key(KeyCode.F1);
	}

	[Fact]
	public void ClearingEveryBoxEscapesTheWraithFadesAndPlayComesBack()
	{
		Caught(1, 2);
		for (int k = 0; k < 4; k++)
		{
			// Waits up to 90 frames for box k to appear before swiping.
			for (int i = 0; i < 90 && !Seen("orderbox" + k); i++) Player.Frames(1);
			if (k == 0)
			{
				// a drag that doesn't match leaves the box
				Swipe(Box(0) == "L_Left" ? "R_Left" : "L_Left");
				Assert.True(Seen("orderbox0"));
			}
			Swipe(Box(k));
			if (k == 0)
			{
				// the next box's swipe before that box appears clears nothing
				Assert.False(Seen("orderbox1"));
				// boxarray[1] is the second box's name, swiped while orderbox1 is still hidden.
				Swipe((string)Field<UnityScript.Lang.Array>(Get<struggle_arrow>("ui_struggle"), "boxarray")[1]);
			}
		}
		// The early swipe cleared nothing, so boxarray still holds all 4 entries.
		Assert.Equal(4, Field<UnityScript.Lang.Array>(Get<struggle_arrow>("ui_struggle"), "boxarray").length);
		Assert.Equal("escape", Manager.playerstate);
		Assert.True(GameObject.FindGameObjectWithTag("heri").GetComponent<blacking>().enabled);
		Assert.False(Manager.transform.FindChild("swipepad").gameObject.activeSelf);
		Player.Wait(4);
		Assert.Equal("freeact", Manager.playerstate);
		Assert.False(GameObject.FindGameObjectWithTag("heri").GetComponent<blacking>().enabled);
		Assert.True(Seen("footcircle"));
		NoErrors();
	}

	[Fact]
	public void AMissedBoxCostsHpAndShakesAndLowHpIsGameOver()
	{
		Caught(1);
		struggle_arrow arrow = Get<struggle_arrow>("ui_struggle");
		// With no input, the struggle hp is expected to fall from 33 to 3 within 300 frames and
		// shake the view camera.
		for (int i = 0; i < 300 && Field<float>(arrow, "myhp") == 33; i++) Player.Frames(1);
		Assert.Equal(3f, Field<float>(arrow, "myhp"));
		Assert.True(Get<viewcameraact>("viewcamera").shake_intensity > 0);
		for (int i = 0; i < 300 && !Seen("gameovertext"); i++) Player.Frames(1);
		Assert.True(Seen("gameovertext"));
		Assert.True(Seen("blackin"));
		// 12.5 seconds after game over, level 0 must be loaded.
		Player.Wait(12.5f);
		Assert.Equal(0, Engine.loadedLevel);
	}

	[Fact]
	public void RepeatPressesPushTheBarsApartUntilTheEscape()
	{
		Caught(2);
		Assert.Equal("repeat", Manager.playerstate);
		// Alternates A and D, at most 60 presses, until the state leaves repeat.
		for (int i = 0; i < 60 && Manager.playerstate == "repeat"; i++) Player.Key(i % 2 == 0 ? KeyCode.A : KeyCode.D);
		Assert.Equal("escape", Manager.playerstate);
		Assert.False(Seen("closingtop"));
	}

	[Fact]
	public void RepeatBarsMeetingIsGameOver()
	{
		Caught(2);
		// With no presses the bars meet within 900 frames, and the player figure plays die.
		for (int i = 0; i < 900 && !Seen("gameovertext"); i++) Player.Frames(1);
		Assert.True(Seen("gameovertext"));
		Assert.False(Seen("closingtop"));
		Assert.True(GameObject.FindGameObjectWithTag("playerfigure").animation.IsPlaying("die"));
		Player.Wait(12.5f);
		Assert.Equal(0, Engine.loadedLevel);
	}
}

public class AttackTests : GameTest
{
	void Begin(int seed)
	{
		Start(1, seed: seed, difficult: 2);
		Player.Wait(1);
	}
	static bool Caught() { return Manager.playerstate == "arrow" || Manager.playerstate == "repeat"; }

	[Fact]
	public void AnItemJackDuringATryStartsAStruggleWithSemi()
	{
		Begin(14);
		WalkToSpot("spot_bloc_locker");
		// Press without release keeps the try going; with seed 14 a jack appears within three
		// frames.
		Player.Press("activecircle");
		Player.Frames(3);
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("jacks"));
		Player.Wait(2.2f);
		// 2.2 seconds later the jack has become a struggle with semi and is gone.
		Assert.True(Caught());
		Assert.True(GameObject.FindGameObjectWithTag("semi").animation.IsPlaying("struggle_a"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("jacks"));
	}

	[Fact]
	public void StoppingATryWhileAJackAppearsSendsTheJackAway()
	{
		Begin(14);
		WalkToSpot("spot_bloc_locker");
		Player.Press("activecircle");
		Player.Frames(3);
		Assert.Single(GameObject.FindGameObjectsWithTag("jacks"));
		// Releasing the try while the jack is still appearing must remove it within one frame.
		Player.Release("trybackclip");
		Player.Frames(1);
		Assert.Empty(GameObject.FindGameObjectsWithTag("jacks"));
	}

	[Fact]
	public void AJackOnTheWayIntoTheHouseAppearsAtThePlayer()
	{
		Begin(3);
		Manager.workprocess = 50;
		WalkUntil(KeyCode.D, () => Seen("inoutcircle"));
		Player.Press("inoutcircle");
		Player.Frames(3);
		float x = Spot("path_int_house").transform.position.x;
		// The jack must appear within half a unit of path_int_house's x.
		Assert.InRange(GameObject.FindGameObjectWithTag("jacks").transform.position.x, x - 0.5f, x + 0.5f);
	}

	[Fact]
	public void HeriAppearingNearThePlayerStartsAStruggle()
	{
		Begin(1);
		Manager.workprocess = 50;
		WalkToSpot("spot_bloc_locker");
		Player.Click("activecircle");
		Player.Wait(3);
		Player.Release("trybackclip");
		Assert.NotNull(GameObject.Find("appear_heri(Clone)"));
		Player.Wait(2.5f);
		Assert.True(Caught());
		Assert.Null(GameObject.Find("appear_heri(Clone)"));
	}

	[Fact]
	public void SemiRunningAtAPathStartsAStruggle()
	{
		Begin(1);
		Spot("path_int_house").GetComponent<path_commonstate>().pathpoint = 72;
		// Walks right until appear_semi exists, then keeps walking until a struggle starts, and
		// semi must be gone.
		WalkUntil(KeyCode.D, () => GameObject.Find("appear_semi(Clone)") != null);
		WalkUntil(KeyCode.D, Caught, 4);
		Assert.Null(GameObject.Find("appear_semi(Clone)"));
	}
}
