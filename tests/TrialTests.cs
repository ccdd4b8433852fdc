using UnityEngine;
using Xunit;

public class TrialTests : GameTest
{
	[Fact]
	public void TheLicenceServerRefusesSoLevelOneShowsTheUpdateDialogWhoseLaterButtonQuits()
	{
		Start(0);
		Player.Wait(1);
		Assert.Equal(1, PlayerPrefs.GetInt("updatebool"));
		Assert.Contains(log, l => l.StartsWith("pcplay is :"));
		Start(1);
		Player.Wait(1);
		Assert.Equal(0, PlayerPrefs.GetInt("payment"));
		Assert.True(Seen("updateback"));
		Player.Click("btn_update");
		Assert.Contains(log, l => l.StartsWith("OpenURL"));
		Player.Click("btn_later");
		Assert.True(Engine.quit);
	}
}
