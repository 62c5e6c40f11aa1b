/*
 * Checks that level selection shows the locks and stars saved in PlayerPrefs, that completing a
 * level unlocks the next, and that the loading scene fills its bar before opening gamePlay.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest {

	/// <summary>
	/// A level counts as open only when its button is interactable and its second child is not
	/// "Lock"; GetChild(1) throws if the level has fewer than two children.
	/// </summary>
	static bool Open (string level) {
		return Find (level).GetComponent<Button> ().interactable && Find (level).transform.GetChild (1).name != "Lock";
	}

	[Fact]
	public void LevelSelectionShowsLocksAndStars_ALevelOpensTheLoadingScreen () {
		PlayerPrefs.SetInt ("levelTwo", 1);
		PlayerPrefs.SetInt ("levelOneStars", 2);
		Load ("levelSelection");
		Run ("wait 0.1");
		Assert.True (Open ("Level 2"));
		Assert.False (Open ("Level 3"));
		Assert.Equal (new [] { true, true, false }, Get<LevelLockManager> ().OnStarsLevelOne.Select (star => star.activeSelf));
		Run ("click LevelLockManager.startLevel 1");
		Assert.Equal (1, PlayerPositionManager.currentLevel);
		Assert.Equal ("loading", Engine.sceneName);
	}

	[Theory]
	[InlineData (0, "Level 2")]
	[InlineData (1, "Level 3")]
	[InlineData (8, "Level 10")]
	public void CompletingALevelUnlocksTheNextOne (int level, string next) {
		PlayerPositionManager.currentLevel = level;
		Load ("gamePlay");
		Run ("wait 0.1", "click GameManager.nextLevel", "wait 0.1");
		Assert.Equal ("levelSelection", Engine.sceneName);
		Assert.Equal (level + 1, PlayerPositionManager.currentLevel);
		Assert.True (Open (next));
		// Exactly one of the three sampled levels may be open, so completing level 8 opens "Level
		// 10" and leaves 2 and 3 locked.
		Assert.Single (new [] { "Level 2", "Level 3", "Level 10" }, Open);
	}

	[Fact]
	public void LoadingFillsTheBarAndOpensTheChosenScene () {
		Load ("loading");
		Image bar = Find ("Loading Bar").GetComponent<Image> ();
		List<float> fills = new List<float> { bar.fillAmount };
		// The cap of ten reads ends the loop if the scene never changes; the bar climbs 0.3 per
		// 0.02-s wait, and gamePlay has opened by the third, at 0.9.
		while (Engine.sceneName == "loading" && fills.Count < 10) {
			Run ("wait 0.02");
			fills.Add (bar.fillAmount);
		}
		Assert.Equal (new [] { 0f, 0.3f, 0.6f, 0.9f }, fills.Select (f => (float)System.Math.Round (f, 2)));
		Assert.Equal ("gamePlay", Engine.sceneName);
	}
}
