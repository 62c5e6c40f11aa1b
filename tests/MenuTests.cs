/*
 * Covers the splash timer and the start menu: scene buttons, the link and quit commands, the daily
 * bonus kept in PlayerPrefs, and the music object carried between menu scenes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {

	[Fact]
	public void SplashLoadsTheStartMenuAfterFourSeconds () {
		Load ("splash");
		// The splash still shows at 3.9 s and has given way to startMenu by 4.0 s.
		Run ("wait 3.9");
		Assert.Equal ("splash", Engine.sceneName);
		Run ("wait 0.1");
		Assert.Equal ("startMenu", Engine.sceneName);
	}

	[Fact]
	public void StartMenuButtonsLoadAScene_OpenALink_AndQuit () {
		Load ("startMenu");
		GameObject loading = Get<SocailManager> ().loadingObject;
		Run ("click SocailManager.gotoLevel shop");
		Assert.True (loading.activeSelf);
		Assert.Equal ("shop", Engine.sceneName);
		Run ("click SelectionManager.backToMain");
		Assert.Contains ("Opening https://example.com", Run ("click SocailManager.openThisLink https://example.com"));
		// The quit click makes Game.Run return false.
		Assert.False (Game.Run ("click SocailManager.quitGame"));
	}

	[Fact]
	public void DailyBonusPaysOnceADay () {
		Load ("startMenu");
		Run ("wait 0.1");
		Assert.Equal ("$ 1000", Find ("Bouns").GetComponent<UnityEngine.UI.Text> ().text);
		Assert.Equal (1000, GameManager.PLAYER_CASH);
		Assert.Equal (2, PlayerPrefs.GetInt ("DailyBounsMultiplyer"));
		// Returning the same day shows no bonus panel and adds no cash.
		Run ("click DailyBounsManager.hideDailyBounsUI", "click SocailManager.gotoLevel shop", "click SelectionManager.backToMain", "wait 0.1");
		Assert.Null (Find ("Daily Bouns"));
		Assert.Equal (1000, GameManager.PLAYER_CASH);
		// The claim's saved date, turned back a day, makes the next start a later day.
		PlayerPrefs.SetString ("firstDay", System.Convert.ToDateTime (PlayerPrefs.GetString ("firstDay")).AddDays (-1).ToString ());
		Run ("click SocailManager.gotoLevel shop", "click SelectionManager.backToMain", "wait 0.1");
		// A day later the bonus is 2000, twice the first claim and in line with the multiplier of
		// 2 saved then, so cash goes from 1000 to 3000.
		Assert.Equal ("$ 2000", Find ("Bouns").GetComponent<UnityEngine.UI.Text> ().text);
		Assert.Equal (3000, GameManager.PLAYER_CASH);
	}

	[Fact]
	public void MenuMusicLivesThroughTheMenusAsOneCopyAndGoesAtLoading () {
		Load ("startMenu");
		Run ("wait 0.1");
		MusicManager music = Get<MusicManager> ();
		Run ("click SocailManager.gotoLevel shop", "click SelectionManager.backToMain", "wait 0.1");
		// After the shop and back there is one root named "Music", and it is the first copy.
		Assert.Equal (new [] { music.gameObject }, Engine.roots.Where (go => go.name == "Music"));
		Run ("click SocailManager.gotoLevel levelSelection", "wait 0.1");
		Assert.True (music);
		Run ("click LevelLockManager.startLevel 0", "wait 0.02");
		Assert.Equal ("loading", Engine.sceneName);
		// The music survives into levelSelection but is destroyed once the loading scene starts.
		Assert.False (music);
	}
}
