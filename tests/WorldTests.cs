/*
 * Plays the gameplay scene to check stone launchers, the snowman and the terrain probe helpers.
 * Stones collects a launcher's direct children that carry FallingStone, so its count reflects
 * stones still in flight. Launched stones are expected to end in the Stone Pile, which holds three
 * children before the trap fires.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : GameTest {

	static FallingStone[] Stones (string launcher) {
		Transform t = Find (launcher).transform;
		return Enumerable.Range (0, t.childCount).Select (i => t.GetChild (i).GetComponent<FallingStone> ()).Where (s => s != null).ToArray ();
	}

	[Fact]
	public void TheStoneZoneRollsStonesDownhillToThePileWhereTheyBurstAndGo_LeavingStopsIt () {
		Load ("gamePlay");
		// The 2.2-second wait gives the zone time to launch a first stone before its start
		// position is read.
		Run ("wait 0.3", "enter Stone Zone", "wait 2.2");
		FallingStone stone = Stones ("Stone Launcher").First ();
		Vector3 start = stone.transform.position;
		Run ("wait 0.5");
		Assert.True (stone.transform.position.z > start.z && stone.transform.position.y < start.y);
		Run ("wait 8");
		// Assert.False passes on a destroyed Unity object because its bool conversion is false.
		Assert.False (stone);
		Assert.True (Find ("Stone Pile").transform.childCount > 3);
		Run ("exit Stone Zone");
		Assert.Null (Find ("Stone Launcher"));
	}

	[Fact]
	public void TheStoneTrapFiresOneBatchPerEntry () {
		Load ("gamePlay");
		Run ("wait 0.3", "enter Stone Trap", "wait 2.5");
		int batch = Stones ("Trap Launcher").Length;
		Assert.InRange (batch, 5, 10);
		Run ("wait 10");
		Assert.Empty (Stones ("Trap Launcher"));
		// Every stone of the batch joins the pile: a batch of 7 leaves 10 children.
		Assert.Equal (3 + batch, Find ("Stone Pile").transform.childCount);
	}

	[Fact]
	public void HittingTheSnowmanBreaksItIntoFallingPartsThatGoAfterFiveSeconds () {
		Load ("gamePlay");
		Run ("wait 0.3");
		// Run returns a log, which must hold both collision messages.
		string log = Run ("hit Snowman");
		Assert.Contains ("collision", log);
		Assert.Contains ("Collision with player.", log);
		GameObject head = Find ("Head");
		Run ("enter Snowman");
		Assert.True (head.GetComponent<SphereCollider> ().enabled);
		Assert.Equal (50, head.GetComponent<Rigidbody> ().mass);
		// Parts remain at 4.9 seconds and are gone by 5.0, pinning removal to five seconds.
		Run ("wait 4.9");
		Assert.NotNull (Find ("Snowman"));
		Run ("wait 0.1");
		Assert.Null (Find ("Snowman"));
	}

	[Fact]
	public void TerrainProbesGiveHeightSlopeAndNormal_OrFallBackOffTheTerrain () {
		Load ("gamePlay");
		int terrain = 1 << Find ("Terrain").layer;
		Vector3 point = new Vector3 (0, 0, 10);
		Assert.Equal (-3.64f, RollingStonesHelper.SampleLayerHeight (point, terrain), 2);
		Assert.Equal (20f, RollingStonesHelper.SampleLayerSlope (point, terrain), 2);
		Assert.Equal (Find ("Terrain").transform.up, RollingStonesHelper.SampleLayerNormal (point, terrain));
		// Shifting the mask one bit drops the terrain layer, so each probe returns its fallback of
		// height 0, slope 0 or Vector3.up.
		Assert.Equal (0f, RollingStonesHelper.SampleLayerHeight (point, terrain << 1));
		Assert.Equal (0f, RollingStonesHelper.SampleLayerSlope (point, terrain << 1));
		Assert.Equal (Vector3.up, RollingStonesHelper.SampleLayerNormal (point, terrain << 1));
	}
}
