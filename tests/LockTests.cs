/*
 * Covers spot interactions and hp on level one. A locker is only a view until its key is held,
 * then it unlocks and releases the screw. Trying a view shows its ghost before play returns. A
 * hall ghost depends on difficulty, and walking costs hp that standing restores. Each test starts
 * the level, drives input through Player and asserts on Manager state and scene objects.
 */
using UnityEngine;
using Xunit;

public class LockTests : GameTest
{
	[Fact]
	public void ABlocWithoutItsKeyIsAViewAndWithTheKeyHeldItUnlocks()
	{
		Start(1);
		Player.Wait(1);
		GameObject bloc = Spot("spot_bloc_locker");
		WalkToSpot(bloc);
		// Without the key, the locker offers bloc_icon and trying it leaves isunlock false.
		Assert.Equal("Flashs/handcircle.swf:bloc_icon", Clip("activeicon").symbol);
		Player.Click("activecircle");
		Player.Wait(3);
		Player.Release("trybackclip");
		Assert.False(Spot("spot_bloc_locker").GetComponent<spot_bloccommon>().isunlock);
		TakeItem("key");
		WalkToSpot(bloc);
		// With the key held, the same object is expected to be renamed spot_usei_locker. That is
		// why the GameObject is kept in bloc instead of being looked up by name again.
		Assert.Equal("spot_usei_locker", bloc.name);
		Assert.Equal("Flashs/handcircle.swf:usei_icon", Clip("activeicon").symbol);
		Vector3 before = bloc.transform.position;
		Player.Click("activecircle");
		Player.Wait(4.5f);
		Assert.True(bloc.GetComponent<spot_bloccommon>().isunlock);
		// Unlocking lowers the locker by 2 units and brings mesh_lockeraft to the locker's old
		// height. It also puts the screw on road__land, empties both slots and sets workprocess to
		// 1.
		Assert.Equal(before.y - 2, bloc.transform.position.y, 3);
		Assert.Equal(before.y, GameObject.Find("mesh_lockeraft").transform.position.y, 3);
		Assert.Equal("road__land", Spot("spot_geti_screw").transform.parent.name);
		Assert.Null(Held("north"));
		Assert.Null(Held("south"));
		Assert.Equal(1f, Manager.workprocess);
		Player.Release("trybackclip");
		Assert.Equal("freeact", Manager.playerstate);
		NoErrors();
	}

	[Fact]
	public void ABipedBlocWhoseHandsHoldNoKeyStillHidesWhatItOpens()
	{
		Start(1);
		// item_key is detached before the first frame, and mesh_lockeraft must still start at y =
		// -2.
		GameObject.Find("item_key").transform.parent = null;
		Player.Wait(1);
		Assert.Equal(-2f, GameObject.Find("mesh_lockeraft").transform.position.y, 3);
		NoErrors();
	}
}

public class GhostTests : GameTest
{
	[Fact]
	public void TryingAViewShowsItsMessageAndItsGhostAppearsThenGivesPlayBack()
	{
		Start(1, difficult: 1);
		Player.Wait(1);
		WalkToSpot("spot_view_window");
		Player.Click("activecircle");
		Player.Wait(3);
		Assert.Equal("window", Get<uicamera_smi>("ui_smi").smiclip.currentLabel);
		Assert.Equal("surprise", Manager.playerstate);
		Assert.NotNull(GameObject.Find("cam"));
		Player.Wait(2);
		Assert.Equal("freeact", Manager.playerstate);
		Assert.Null(GameObject.Find("cam"));
		Assert.Equal(7, GameObject.FindGameObjectWithTag("surp").GetComponent<surpriseghost>().zero);
	}
}

public class NearGhostTests : GameTest
{
	void WalkIntoTheHall(int difficult)
	{
		Start(1, difficult: difficult);
		Player.Wait(1);
		WalkUntil(KeyCode.D, () => Seen("inoutcircle"));
		Player.Click("inoutcircle");
		Player.Wait(3);
		Player.KeyDown(KeyCode.D);
		// Keeps walking right, at most 150 frames, until something takes the player out of
		// freeact, so the walk ends at a surprise or after the hall.
		for (int i = 0; i < 150 && Manager.playerstate == "freeact"; i++) Player.Frames(1);
		Player.KeyUp(KeyCode.D);
	}

	[Fact]
	public void ANearGhostNeverAppearsOnEasyAndOtherwiseAppearsAsThePlayerComesCloseAndCatches()
	{
		WalkIntoTheHall(0);
		Assert.Equal("freeact", Manager.playerstate);
		// On difficult 0 nothing stops the walk and the player gets past x = 6.
		Assert.True(PlayerSpot.position.x > 6);
		WalkIntoTheHall(1);
		Assert.Equal("surprise", Manager.playerstate);
		Transform cam = GameObject.Find("surpriseghost_02").transform.FindChild("cam");
		Assert.Equal(cam.position, GameObject.FindGameObjectWithTag("viewcamera").transform.position);
		Player.Wait(2);
		Assert.Equal("arrow", Manager.playerstate);
	}
}

public class HpTests : GameTest
{
	[Fact]
	public void StandingRestsWalkingCostsHpAndShowsTheImpactAndRestingGivesItBack()
	{
		Start(1);
		Player.Wait(5);
		// After five seconds standing, hp is expected at 63.
		Assert.Equal(63f, Manager.myhp, 3);
		float hp = Manager.myhp;
		Player.KeyDown(KeyCode.D);
		Player.Wait(0.5f);
		Assert.True(Manager.myhp < hp);
		Assert.True(Seen("hpimpactcircle"));
		// The hp circle scale follows 0.1 + hp / 100, so 63 hp would give 0.73.
		Assert.Equal(0.1f + Manager.myhp / 100, Clip("hpcircle").scaleX, 4);
		Player.KeyUp(KeyCode.D);
		hp = Manager.myhp;
		Player.Wait(2.5f);
		// Standing 2.5 seconds after walking must give back exactly 15 hp.
		Assert.Equal(hp + 15, Manager.myhp, 3);
	}
}
