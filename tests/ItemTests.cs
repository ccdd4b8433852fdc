/*
 * Drives the item flow through simulated input. The first class takes items into the two held
 * slots, north and south, and checks the phone messages, including the itemfull refusal once both
 * slots are full. The second class takes a pair of items and drags one slot's armed clip to a
 * screen point. It then checks whether the pair combined, was refused, was dropped or opened the
 * detail view.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ItemTests : GameTest
{
	[Fact]
	public void TryingAnItemPutsItInAFreeSlotAndWithBothFullThePhoneSaysItemfull()
	{
		Start(1);
		Player.Wait(1);
		WalkToSpot("spot_geti_key");
		Assert.Equal("sensor", GameObject.Find("previewitem").transform.parent.name);
		TakeItem("key");
		Assert.Contains("spot_geti_key", new[] { Held("north"), Held("south") });
		Assert.EndsWith("geti_america", Get<uicamera_smi>("ui_smi").smiclip.symbol);
		Assert.Equal("key", Get<uicamera_smi>("ui_smi").smiclip.currentLabel);
		TakeItem("stick");
		Assert.NotNull(Held("north"));
		Assert.NotNull(Held("south"));
		// Both slots are full here, so trying the rope must show the itemfull label and leave the
		// player in freeact. After 2.5 seconds the rope is expected back under road__land.
		WalkToSpot("spot_geti_rope");
		Player.Click("activecircle");
		Assert.Contains("smiswf Flashs/smi_play.swf:syst_america 1/10 label itemfull", Player.Show());
		Assert.Equal("freeact", Manager.playerstate);
		Player.Wait(2.5f);
		Assert.Equal("road__land", Spot("spot_geti_rope").transform.parent.name);
	}
}

public class ItemDragTests : GameTest
{
	/// <summary>
	/// Which slot each item lands in is left open, so the tests read Held on both slots.
	/// </summary>
	void Take(string a, string b)
	{
		Start(1);
		Player.Wait(1);
		TakeItem(a);
		TakeItem(b);
	}
	/// <summary>
	/// Presses the slot's armed clip and moves the mouse to (x, y). It waits one frame so the move
	/// registers, then releases over combinebackbtn. In these tests a release at (1200, 100) acts
	/// on the north slot and one at (1200, 300) on the south slot. So north dropped at (1200, 100)
	/// opens its own detail, while south dropped there tries a combine.
	/// </summary>
	static void Drag(string from, float x, float y)
	{
		Player.Press(from + "_armed");
		Player.Mouse(x, y);
		Player.Frames(1);
		Player.Release("combinebackbtn");
	}

	[Fact]
	public void AMatchingPairCombinesIntoTheReadyItemAndShowsItsDetail()
	{
		Take("stick", "rope");
		Assert.True(Seen("combinearrow"));
		Drag("north", 1200, 300);
		Player.Frames(2);
		Assert.Contains("spot_geti_longhook", new[] { Held("north"), Held("south") });
		Assert.Equal("sourceready", Spot("spot_geti_stick").transform.parent.name);
		Assert.Equal("detail", Manager.playerstate);
		Assert.Equal("longhook", Clip("smiswf").currentLabel);
		Player.Click("yesnoback");
		Assert.Equal("freeact", Manager.playerstate);
	}

	[Fact]
	public void TheBearCaseGivesScissorAndInfokey()
	{
		Take("teddy", "blade");
		Drag("south", 1200, 100);
		Player.Frames(4);
		Assert.Equal(new[] { "spot_geti_infokey", "spot_geti_scissor" }, new[] { Held("north"), Held("south") }.OrderBy(n => n));
		Assert.Equal("road__land", Spot("spot_geti_bearcotton").transform.parent.name);
	}

	[Fact]
	public void NoMatchSaysNotcombineAndAnEmptySlotNothingitem()
	{
		Take("key", "teddy");
		Assert.False(Seen("combinearrow"));
		Drag("north", 1200, 300);
		Assert.Equal("notcombine", Clip("smiswf").currentLabel);
		Assert.NotNull(Held("north"));
		Player.Wait(2);
		float hp = Manager.myhp;
		Drag("north", 600, 400);
		// Dropping at (600, 400), away from both slots, discards the item and must cost exactly 3
		// hp, compared to three decimal places.
		Assert.Equal(hp - 3, Manager.myhp, 3);
		Assert.Null(Held("north"));
		// Whichever of key or teddy stayed in south, the other was the one discarded and must be
		// back on road__land.
		Assert.Equal("road__land", Spot(Held("south") == "spot_geti_key" ? "spot_geti_teddy" : "spot_geti_key").transform.parent.name);
		Player.Wait(2);
		Drag("south", 1200, 100);
		Assert.Equal("nothingitem", Clip("smiswf").currentLabel);
	}

	[Fact]
	public void ReleasingOnItsOwnSlotOpensTheDetailView()
	{
		Take("key", "stick");
		Drag("north", 1200, 100);
		Assert.Equal("detail", Manager.playerstate);
		Assert.Equal(1f, GameObject.Find("north").camera.rect.width);
		Player.Click("yesnoback");
		Assert.Equal("freeact", Manager.playerstate);
		Assert.NotEqual(1f, GameObject.Find("north").camera.rect.width);
	}
}
