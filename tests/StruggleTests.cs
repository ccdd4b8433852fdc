using UnityEngine;
using Xunit;

public class StruggleTests : GameTest
{
	// The drag a person makes for a box: the half of the screen, then the direction.
	static void Swipe(string box)
	{
		float x = box.StartsWith("L_") ? 300 : 980, y = 400;
		string way = box.Substring(2);
		float dx = way == "Left" ? -150 : way == "Right" ? 150 : 0, dy = way == "Up" ? -150 : way == "Down" ? 150 : 0;
		Player.Drag(x, y, x + dx, y + dy);
	}

	[Fact]
	public void ADragMatchingTheFirstBoxClearsIt()
	{
		Start(1, seed: 1);
		Player.Wait(1);
		Player.Key(KeyCode.F1);
		Assert.Equal("arrow", Manager.playerstate);
		Player.Wait(0.2f);
		string box = Clip("orderbox0").symbol.Substring("Flashs/struggle_arrow.swf:".Length);
		Swipe(box);
		Assert.False(Seen("orderbox0"));
		Assert.Equal(1f, Field<float>(Get<struggle_arrow>("ui_struggle"), "unvisiblenum"));
		NoErrors();
	}
}
