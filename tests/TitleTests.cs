using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
	[Fact]
	public void TitleShowsCompanyThenTitleThenMainMenu()
	{
		Start(0);
		Player.Frames(2);
		Assert.True(Seen("company"));
		Player.Wait(3);
		foreach (string clip in new[] { "gametitle", "flags", "flagframe", "launchedbox", "frame_tuto", "text_tuto", "frame_newgame", "text_newgame", "frame_close", "text_close", "frame_load", "text_load" })
			Assert.True(Seen(clip), clip);
		Assert.False(Seen("company"));
		NoErrors();
	}
}
