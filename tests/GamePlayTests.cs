/*
 * Drives the gamePlay scene through Run's commands (a wait in seconds, a click on a Class.method,
 * or an enter or hit on a named object) and checks the outcome through objects found by name,
 * Time.timeScale, statics and PlayerPrefs. GameTest's constructor clears the saves and resets the
 * statics, so a static set before Load, such as the level or the truck, is what the scene starts
 * with. Find sees only active objects, so Assert.Null means missing or hidden.
 */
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
		// The statics count from zero and the scene's names from one: truck 2 is "Truck 3", vinal
		// 4 is "Vinal 5", and level 3 spawns at "Spawn 4" with "Level 4 Items" present and level
		// 1's items absent.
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
		// At level 3 the clock reads 00:02:59 half a second after readForGame, a minute more than
		// the 00:01:59 that level 0 shows in the countdown test.
		Assert.Equal ("00:02:59", Text ("Time"));
	}

	[Fact]
	public void ControlsSwitch_PowerBoostsTheTruckAndBack_WheelAndSuspensionFollow () {
		Load ("gamePlay");
		Run ("wait 0.3", "click TruckSwitchManager.useStreeingNow");
		RCC_Settings settings = Get<TruckSwitchManager> ().mCarController;
		Assert.True (settings.useSteeringWheelForSteering);
		// Each control choice leaves another mode's object findable: after steering "Tilt", after
		// tilt "Buttons", after buttons "Steering".
		Assert.NotNull (Find ("Tilt"));
		Run ("click TruckSwitchManager.useTiltNow");
		Assert.True (settings.useAccelerometerForSteering);
		Assert.False (settings.useSteeringWheelForSteering);
		Assert.NotNull (Find ("Buttons"));
		Run ("click TruckSwitchManager.useBTNnow");
		Assert.False (settings.useAccelerometerForSteering);
		Assert.NotNull (Find ("Steering"));
		RCC_CarControllerV3 truck = Get<RCC_CarControllerV3> ();
		// The first changePower gives all-wheel drive with 5000 torque, 9000 rpm and 170 top speed
		// and shows "4x Button" but not "6x Button"; the second returns rear-wheel drive with
		// 2000, 5000 and 100.
		Run ("click TruckSwitchManager.changePower");
		Assert.Equal (RCC_CarControllerV3.WheelType.AWD, truck._wheelTypeChoise);
		Assert.Equal (new [] { 5000f, 9000f, 170f }, new [] { truck.engineTorque, truck.maxEngineRPM, truck.maxspeed });
		Assert.NotNull (Find ("4x Button"));
		Assert.Null (Find ("6x Button"));
		Run ("click TruckSwitchManager.changePower");
		Assert.Equal (RCC_CarControllerV3.WheelType.RWD, truck._wheelTypeChoise);
		Assert.Equal (new [] { 2000f, 5000f, 100f }, new [] { truck.engineTorque, truck.maxEngineRPM, truck.maxspeed });
		Assert.Equal (truck.steeringDirection.localRotation, Find ("Steering Wheel").transform.localRotation);
		Assert.Equal (-0.18f, Find ("Suspension").transform.localPosition.y, 3);
	}

	[Fact]
	public void PauseResumeFailOpponentRestartAndBackToMain_WithInterstitials () {
		Load ("gamePlay");
		Run ("wait 0.1", "click GameManager.readForGame");
		// The first interstitial call only initializes the ad service.
		string shown = Run ("click GameManager.pauseGame");
		Assert.NotNull (Find ("Pause Menu"));
		Assert.Equal (0, Time.timeScale);
		Assert.True (TimeManager.isTimerPaused);
		Run ("click GameManager.resumeGame");
		Assert.Null (Find ("Pause Menu"));
		Assert.Equal (1, Time.timeScale);
		shown += Run ("click GameManager.pauseGame", "click GameManager.resumeGame", "click GameManager.levelFailed");
		Assert.NotNull (Find ("Level Failed"));
		Assert.Equal (0.1f, Time.timeScale);
		Run ("click GameManager.oppnentWon");
		Assert.Equal (0.3f, Time.timeScale);
		shown += Run ("click GameManager.restartGame");
		Assert.Equal ("loading", Engine.sceneName);
		// Only the runs added to shown are counted: the first pause, then the pause, resume and
		// fail together, then the restart; the lone resume and the opponent click are not added.
		Assert.Equal (3, Regex.Matches (shown, "Showing ad: video").Count);
		Run ("wait 0.1", "click GameManager.backToMain");
		Assert.Equal ("startMenu", Engine.sceneName);
	}

	[Fact]
	public void TheCountdownShowsHoursMinutesSeconds_AtZeroTimesUpAndTheGameSlows () {
		Load ("gamePlay");
		Run ("click GameManager.readForGame", "wait 0.5");
		Assert.Equal ("00:01:59", Text ("Time"));
		// 0.5 + 119.6 is 120.1 seconds after readForGame, just past level 0's two minutes, so
		// "Times Up" shows and time runs at 0.1.
		Run ("wait 119.6");
		Assert.NotNull (Find ("Times Up"));
		Assert.Equal (0.1f, Time.timeScale);
	}

	[Fact]
	public void AtTheDestinationFireworksThenTheTruckStopsThenTheLevelIsCompleteOnce () {
		Load ("gamePlay");
		Run ("click GameManager.readForGame", "wait 3", "enter Destination");
		Assert.NotNull (Find ("Fire Works"));
		Assert.NotNull (Find ("Destination Camera"));
		Assert.Null (Find ("Car Camera"));
		Rigidbody body = GameObject.FindWithTag ("Player").GetComponent<Rigidbody> ();
		// Counted from entering the destination, the body is not yet kinematic at 0.9 s but is by
		// 1.1 s, and the results appear only by 7.1 s; a second hit then pays nothing more.
		Run ("wait 0.9");
		Assert.False (body.isKinematic);
		Run ("wait 0.2");
		Assert.True (body.isKinematic);
		Assert.Null (Find ("Level Complete"));
		Run ("wait 6");
		Assert.Equal ("Cash Earned 1000", Text ("Cash Earned"));
		Assert.Equal (1000, PlayerPrefs.GetInt ("playerCash"));
		Assert.NotNull (Find ("Star 3"));
		Assert.Equal (3, PlayerPrefs.GetInt ("levelOneStars"));
		Run ("hit Destination");
		Assert.Equal (1000, PlayerPrefs.GetInt ("playerCash"));
		Run ("click GameManager.oppnentWon");
		Assert.Equal (1, Time.timeScale);
		Run ("click GameManager.nextLevel", "wait 0.1");
		Assert.Equal ("levelSelection", Engine.sceneName);
		Assert.Equal (3, Get<LevelLockManager> ().OnStarsLevelOne.Count (star => star.activeSelf));
		Assert.True (Find ("Level 2").GetComponent<Button> ().interactable);
	}

	[Theory]
	[InlineData (60.5f, 3)]
	[InlineData (60f, 2)]
	[InlineData (20f, 1)]
	public void StarsFollowTheTimeLeft (float timeLeft, int stars) {
		Load ("gamePlay");
		// maxTime is set after Load and before levelComplete: 60.5 gives three stars and exactly
		// 60 gives two, so three stars need more than a minute; 20 gives one.
		TimeManager.maxTime = timeLeft;
		Run ("click GameManager.levelComplete");
		Assert.Equal (stars, Get<GameManager> ().onStars.Count (star => star.activeSelf));
		Assert.Equal (stars, PlayerPrefs.GetInt ("levelOneStars"));
	}

	[Theory]
	[InlineData (6, "Cash Earned 7000")]
	[InlineData (9, "Total Cash12000")]
	public void CashEarnedGrowsWithTheLevel (int level, string shown) {
		// Levels 0, 1 and 6 pay 1000, 2000 and 7000 across these tests, which is (level + 1) ×
		// 1000, while level 9 shows 12000 under "Total Cash" with no space before the number.
		PlayerPositionManager.currentLevel = level;
		Load ("gamePlay");
		Run ("click GameManager.levelComplete");
		Assert.Equal (shown, Text ("Cash Earned"));
	}

	[Fact]
	public void EachTrophyCountsOnce_TenCompleteTheLevel () {
		PlayerPositionManager.currentLevel = 1;
		Load ("gamePlay");
		Run ("wait 0.3");
		Assert.Null (Find ("Snowmen"));
		Assert.Null (Find ("Arrow"));
		Assert.Equal ("0/10", Text ("Trophies"));
		// Entering the same trophy twice counts it once; the tenth completes level 1, paying 2000.
		Run ("enter Trophy 1", "enter Trophy 1");
		Assert.Equal ("1/10", Text ("Trophies"));
		for (int i = 2; i <= 10; i++) {
			Run ("enter Trophy " + i);
		}
		Assert.Equal ("10/10", Text ("Trophies"));
		Assert.Equal ("Cash Earned 2000", Text ("Cash Earned"));
	}

	[Fact]
	public void TheWeatherButtonTogglesRainAndABrightDay () {
		Load ("gamePlay");
		WeatherManager weather = Get<WeatherManager> ();
		// Each click swaps the weather, and the button then shows the other weather's sprite: rain
		// brings light 0.6 and the sun image, clearing brings 1 and the rain image.
		Run ("wait 0.1", "click WeatherManager.changeWeatherNow");
		Assert.NotNull (Find ("Rain"));
		Assert.Equal (0.6f, weather.dirctionLight.intensity);
		Assert.Same (weather.sunImage, weather.btnImage.sprite);
		Run ("click WeatherManager.changeWeatherNow");
		Assert.Null (Find ("Rain"));
		Assert.Equal (1f, weather.dirctionLight.intensity);
		Assert.Same (weather.rainImage, weather.btnImage.sprite);
	}
}
