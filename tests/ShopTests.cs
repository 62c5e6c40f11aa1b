/*
 * Drives the shop scene through scripted clicks and waits, then checks scene objects, static state
 * and saved preferences. Every test loads the shop first. The first test covers truck browsing and
 * leaving through level selection, and the second covers paint and Vinal choices reaching
 * gamePlay. The last two cover the rewarded-ad colour unlock, which succeeds only when the ad
 * reports Finished.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest {

	[Fact]
	public void LeftAndRightWrapOverFourTrucks_ChoosingOneOpensLevelSelection_BackGoesToTheMenu () {
		Load ("shop");
		// Moving left from the first truck wraps to the fourth, so truck 1 is gone and truck 4
		// shows with its description.
		Run ("click SelectionManager.moveLeft");
		Assert.NotNull (Find ("Truck 4"));
		Assert.Null (Find ("Truck 1"));
		Assert.Equal ("Heavy hauler", Find ("Description 4").GetComponent<Text> ().text);
		// Moving right from truck 4 wraps back to truck 1.
		Run ("click SelectionManager.moveRight");
		Assert.NotNull (Find ("Truck 1"));
		Assert.NotNull (Find ("Description 1"));
		Assert.Null (Find ("Description 4"));
		// The argument 2 is expected to land as is in SELECTED_TRUCK, and choosing a truck opens
		// level selection.
		Run ("click SelectionManager.vehiclesSelection 2");
		Assert.Equal (2, TruckSwitchManager.SELECTED_TRUCK);
		Assert.Equal ("levelSelection", Engine.sceneName);
		Run ("click LevelLockManager.backToShop", "click SelectionManager.backToMain");
		Assert.Equal ("startMenu", Engine.sceneName);
	}

	[Fact]
	public void PaintAndVinalAreShownInTheShopAndCarriedIntoTheGame () {
		Load ("shop");
		// Index 6 is clicked last, yet the body colour is expected to stay at colors[2].
		Run ("wait 0.1", "click ColorManager.ChangeColorNow 2", "click ColorManager.ChangeColorNow 6");
		Color green = Get<ColorManager> ().colors [2];
		Assert.Equal (green, Get<ColorManager> ().carBodyMaterial.color);
		// Applying Vinal 3 shows the object named Vinal Decal 4, so argument and name differ by
		// one.
		Run ("click ColorManager.showVinals", "click ColorManager.applyVinals 3");
		Assert.Null (Find ("Colors"));
		Assert.NotNull (Find ("Vinals"));
		Assert.NotNull (Find ("Vinal Decal 4"));
		Assert.Null (Find ("Vinal Decal 1"));
		Run ("click ColorManager.showColors");
		Assert.NotNull (Find ("Colors"));
		// The one-second wait covers the scene change; the shop's colour and Vinal must reappear
		// on Truck 1 in gamePlay.
		Run ("click SelectionManager.vehiclesSelection 0", "click LevelLockManager.startLevel 0", "wait 1");
		Assert.Equal ("gamePlay", Engine.sceneName);
		Assert.Equal (green, Get<VinalManager> ().CarBodyMateril.color);
		Assert.Equal ("Truck 1", Find ("Vinal 4").transform.parent.name);
		Assert.Null (Find ("Vinal 1"));
	}

	[Fact]
	public void AFinishedRewardedAdUnlocksTheChosenColour () {
		Load ("shop");
		Run ("wait 0.1", "click ColorLockManager.watchAdToUnlock colorOne");
		Assert.False (Find ("Color 2").GetComponent<Button> ().interactable);
		Assert.NotNull (Find ("Watch Ad"));
		// The first call finds no ad ready and only initializes the service.
		Run ("click ColorLockManager.ShowRewardedVideo");
		Assert.Equal (0, PlayerPrefs.GetInt ("colorOne"));
		// The second call plays the ad, and a finished result unlocks only colour 2. The
		// preference becomes 1, the button gets one child and the prompt goes, while Color 3 stays
		// locked.
		Run ("click ColorLockManager.ShowRewardedVideo");
		Assert.Equal (1, PlayerPrefs.GetInt ("colorOne"));
		Assert.True (Find ("Color 2").GetComponent<Button> ().interactable);
		Assert.Equal (1, Find ("Color 2").transform.childCount);
		Assert.Null (Find ("Watch Ad"));
		Assert.False (Find ("Color 3").GetComponent<Button> ().interactable);
	}

	[Theory]
	[InlineData (ShowResult.Skipped)]
	[InlineData (ShowResult.Failed)]
	public void AnAdThatIsNotFinishedUnlocksNothing (ShowResult result) {
		Load ("shop");
		// The reported result is set before the two show calls, so the second call ends as Skipped
		// or Failed.
		Advertisement.result = result;
		Run ("wait 0.1", "click ColorLockManager.watchAdToUnlock colorOne", "click ColorLockManager.ShowRewardedVideo", "click ColorLockManager.ShowRewardedVideo");
		Assert.Equal (0, PlayerPrefs.GetInt ("colorOne"));
		Assert.False (Find ("Color 2").GetComponent<Button> ().interactable);
	}
}
