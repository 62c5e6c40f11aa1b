using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : GameTest {

	static string Text (string name) {
		return Find (name).GetComponent<Text> ().text;
	}

	[Fact]
	public void TheChosenTruckStartsAloneAtTheLevelsSpawnWithItsPaint_ThenObjectiveAndCountdown () {
		TruckSwitchManager.SELECTED_TRUCK = 2;
		VinalManager.SELECTED_COLOR = new Color (0, 0, 1);
		VinalManager.SELECTED_VINAL = 4;
		PlayerPositionManager.currentLevel = 3;
		Load ("gamePlay");
		Run ("wait 0.3");
		GameObject truck = GameObject.FindWithTag ("Player");
		Assert.Equal ("Truck 3", truck.name);
		Assert.Equal (1, Find ("Player").transform.childCount);
		Assert.Same (truck.transform, Get<RCC_Camera> ().playerCar);
		Assert.Same (truck.transform, Get<MapCanvasController> ().playerTransform);
		Assert.Equal (Find ("Spawn 4").transform.position, truck.transform.position);
		Assert.NotNull (Find ("Level 4 Items"));
		Assert.Null (Find ("Level 1 Items"));
		Assert.Null (Find ("Block Out"));
		Assert.Equal (new Color (0, 0, 1), truck.GetComponent<VinalManager> ().CarBodyMateril.color);
		Assert.Equal (new [] { "Vinal 5" }, truck.GetComponent<VinalManager> ().vinals.Where (v => v.activeSelf).Select (v => v.name));
		Assert.NotNull (Find ("Control Menu"));
		Run ("click GameManager.hideControlSeletion", "wait 1");
		Assert.Equal ("Watch out for rolling stones on the way to the destination.", Text ("Objective Text"));
		Assert.Equal (0, Time.timeScale);
		Run ("click GameManager.readForGame", "wait 0.5");
		Assert.Null (Find ("Objective"));
		Assert.Equal ("00:02:59", Text ("Time"));
	}
}
