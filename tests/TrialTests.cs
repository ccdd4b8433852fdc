/*
 * Starts level one with preset prefs, then checks the prefs it rewrites and the update dialog's
 * two buttons.
 */
using UnityEngine;
using Xunit;

public class TrialTests : GameTest
{
	[Fact]
	public void EveryStartPassesLevelZerosCheckSoLevelOneShowsTheUpdateDialogWhoseLaterButtonQuits()
	{
		PlayerPrefs.SetInt("updatebool", 0);
		PlayerPrefs.SetInt("payment", 1);
		Start(1);
		Player.Wait(1);
		Assert.Equal(1, PlayerPrefs.GetInt("updatebool"));
		Assert.Equal(0, PlayerPrefs.GetInt("payment"));
		Assert.True(Seen("updateback"));
		Player.Click("btn_update");
		// The update button is verified only through a log entry beginning with OpenURL.
		Assert.Contains(log, l => l.StartsWith("OpenURL"));
		Player.Click("btn_later");
		Assert.True(Engine.quit);
	}
}
