/*
 * Runs one level's flow and menus. Awake hides every panel, resets the time scale and fills the
 * objective text. Start shows the control picker, whose close leads to the objective panel, which
 * freezes time until readForGame. Pausing, time-up and failure change Time.timeScale and the
 * static TimeManager.isTimerPaused flag. Completion awards cash, shows and saves stars, and
 * nextLevel unlocks the next level before advancing the static PlayerPositionManager.currentLevel.
 * All per-level choices index by that static level number, 0 to 9.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
	private AdsManager mAdsManager;
	public GameObject controlMenu;
	public ZenviNia mGameSim;
	public AudioSource mAudioSource;
	public AudioClip bgMusic,levelCompleteSound;
	private int starsRecieved;
	public GameObject[] onStars; 
	public TimeManager mTimeManager;
	private bool isPlayerReached;
	public PlayerPositionManager mPlayerPosManager;
	public Text cashEarn;
	/// <summary>
	/// Static, so it keeps its value across scene loads; backToMain resets it to 0.
	/// </summary>
	public static int isBannerCalled = 0;
	/// <summary>
	/// Static cash total, also changed by TimeManager.updatePlayerCash; every change here is saved
	/// at once under "playerCash".
	/// </summary>
	public static int PLAYER_CASH;

	public GameObject pauseMenu,levelFailedMenu,levelCompleteMenu,timesUp,objectiveMenu;
	public Text objText;

	void Awake(){
		// Time.timeScale carries over between scenes, so a scene reached from a paused or slowed
		// level would otherwise start frozen or at .1 speed.
		Time.timeScale = 1;
		pauseMenu.SetActive (false);
		levelFailedMenu.SetActive (false);
		levelCompleteMenu.SetActive (false);
		objectiveMenu.SetActive (false);
		timesUp.SetActive (false);
		controlMenu.SetActive (false);
		isPlayerReached = false;
		// Reads mGameSim.levelObjectives at the current level; a level outside 0 to 9 leaves the
		// text as authored.
		objectiveSetter (PlayerPositionManager.currentLevel);
		mAdsManager = FindObjectOfType<AdsManager> ();
	}
	void Start () {
		hideOnStars ();
		showControlSeletion ();
		mAudioSource.clip = bgMusic;
		mAudioSource.Play ();
	}
	public void showControlSeletion(){
		controlMenu.SetActive (true);
	}
	public void hideControlSeletion(){
		controlMenu.SetActive (false);
		showObjectives ();
	}
	public void nowItsDay(){
	
	}
	public void notItsNight(){
	}
	public void showObjectives(){
		// Scale 0 stops physics; the timer flag also stops TimeManager from counting down and
		// redrawing its text.
		Time.timeScale = 0;
		objectiveMenu.SetActive (true);
		TimeManager.isTimerPaused = true;
	}
	public void readForGame(){
		Time.timeScale = 1;
		hideObjective ();
	}
	public void hideObjective(){
		objectiveMenu.SetActive (false);
		Time.timeScale = 1;
		TimeManager.isTimerPaused = false;
	}
	public void pauseGame(){
		pauseMenu.SetActive (true);
		Time.timeScale = 0;
		TimeManager.isTimerPaused = true;
		mAdsManager.showIntertitalNow ();
	}
	public void resumeGame(){
		pauseMenu.SetActive (false);
		Time.timeScale = 1;
		TimeManager.isTimerPaused = false;
	}
	public void restartGame(){
		mAdsManager.showIntertitalNow ();
		Application.LoadLevel ("loading");
	}
	public void timesUpNow(){
		timesUp.SetActive (true);
		// Slows rather than stops the game, so the scene keeps moving behind the time-up panel;
		// TimeManager calls this once per level.
		Time.timeScale = .1f;
	}
	public void levelFailed(){
		levelFailedMenu.SetActive (true);
		mAdsManager.showIntertitalNow ();
		Time.timeScale = .1f;
	} 
	public void oppnentWon(){
		// Only slows the game if the player has not already finished.
		if (!isPlayerReached) {
			Time.timeScale = .3f;
		}
	}
	/// <summary>
	/// Runs once for one finish, though both a collision and the delayed trigger path call it.
	/// </summary>
	public void levelComplete(){
		if (isPlayerReached)
			return;
		// Order matters: starsRecieved must be set before savingStarsToPrefs, which reads that
		// field instead of its argument, and stars come from the remaining time before the timer
		// is paused.
		levelCompleteMenu.SetActive (true);
		cashEarned (PlayerPositionManager.currentLevel);
		isPlayerReached = true;
		starsRecieved = mTimeManager.givingStars ();
		showOnStars (starsRecieved);
		savingStarsToPrefs (PlayerPositionManager.currentLevel);
		TimeManager.isTimerPaused = true;
		mAdsManager.showIntertitalNow ();
	}

	public void playLevelCompleteSounds(){
		mAudioSource.clip = levelCompleteSound;
		mAudioSource.Play ();
	}

	/// <summary>
	/// number comes from givingStars, 1 to 3, so onStars needs at least three entries.
	/// </summary>
	void showOnStars(int number){
		for (int i = 0; i < number; i++) {
			onStars [i].SetActive (true);
		}
	}
	void hideOnStars(){
		for (int i = 0; i < onStars.Length; i++) {
			onStars [i].SetActive (false);
		}
	}

	/// <summary>
	/// Maps level index to a stars key, e.g. index 2 writes starsRecieved to "levelThreeStars"; an
	/// index outside 0 to 9 saves nothing. LevelLockManager reads the same keys.
	/// </summary>
	void savingStarsToPrefs(int number){
		switch (number) {
		case 0:
			PlayerPrefs.SetInt("levelOneStars",starsRecieved);
			break;
		case 1:
			PlayerPrefs.SetInt("levelTwoStars",starsRecieved);
			break;
		case 2:
			PlayerPrefs.SetInt("levelThreeStars",starsRecieved);
			break;
		case 3:
			PlayerPrefs.SetInt("levelFourStars",starsRecieved);
			break;
		case 4:
			PlayerPrefs.SetInt("levelFiveStars",starsRecieved);
			break;
		case 5:
			PlayerPrefs.SetInt("levelSixStars",starsRecieved);
			break;
		case 6:
			PlayerPrefs.SetInt("levelSevenStars",starsRecieved);
			break;
		case 7:
			PlayerPrefs.SetInt("levelEightStars",starsRecieved);
			break;
		case 8:
			PlayerPrefs.SetInt("levelNineStars",starsRecieved);
			break;
		case 9:
			PlayerPrefs.SetInt("levelTenStars",starsRecieved);
			break;
		}
	}

	/// <summary>
	/// Every case does the same lookup; the switch only limits it to indexes 0 to 9.
	/// </summary>
	void objectiveSetter(int number){
		switch (number) {
		case 0:
			objText.text=mGameSim.levelObjectives [number];
			break;
		case 1:
			objText.text=mGameSim.levelObjectives [number];
			break;
		case 2:
			objText.text=mGameSim.levelObjectives [number];
			break;
		case 3:
			objText.text=mGameSim.levelObjectives [number];
			break;
		case 4:
			objText.text=mGameSim.levelObjectives [number];
			break;
		case 5:
			objText.text=mGameSim.levelObjectives [number];
			break;
		case 6:
			objText.text=mGameSim.levelObjectives [number];
			break;
		case 7:
			objText.text=mGameSim.levelObjectives [number];
			break;
		case 8:
			objText.text=mGameSim.levelObjectives [number];
			break;
		case 9:
			objText.text=mGameSim.levelObjectives [number];
			break;

		}
	
	}
	/// <summary>
	/// Unlocks the level after the given index, e.g. 0 sets "levelTwo" to 1; index 9 unlocks
	/// nothing. Key names, including "levelThere", must match those LevelLockManager reads.
	/// </summary>
	void unlockLevels(int number){
		switch (number) {
		case 0:
			PlayerPrefs.SetInt("levelTwo",1);
			break;
		case 1:
			PlayerPrefs.SetInt("levelThere",1);
			break;
		case 2:
			PlayerPrefs.SetInt("levelFour",1);
			break;
		case 3:
			PlayerPrefs.SetInt("levelFive",1);
			break;
		case 4:
			PlayerPrefs.SetInt("levelSix",1);
			break;
		case 5:
			PlayerPrefs.SetInt("levelSeven",1);
			break;
		case 6:
			PlayerPrefs.SetInt("levelEight",1);
			break;
		case 7:
			PlayerPrefs.SetInt("levelNine",1);
			break;
		case 8:
			PlayerPrefs.SetInt("levelTen",1);
			break;
		}
	
	}
	/// <summary>
	/// Adds the level's reward to PLAYER_CASH and shows the new total, not the reward. Rewards rise
	/// by 1000 per level up to 7000 at index 6, then 8000, 10000 and 12000. Example: total 5000 at
	/// index 2 becomes 8000 and shows "Cash Earned 8000"; from index 7 the label reads "Total
	/// Cash".
	/// </summary>
	void cashEarned(int number){
		switch (number) {
		case 0:
			cashEarn.text="Cash Earned "+(PLAYER_CASH=PLAYER_CASH+1000).ToString();
			PlayerPrefs.SetInt("playerCash",PLAYER_CASH);
			break;
		case 1:
			cashEarn.text="Cash Earned "+(PLAYER_CASH=PLAYER_CASH+2000).ToString();
			PlayerPrefs.SetInt("playerCash",PLAYER_CASH);
			break;
		case 2:
			cashEarn.text="Cash Earned "+(PLAYER_CASH=PLAYER_CASH+3000).ToString();
			PlayerPrefs.SetInt("playerCash",PLAYER_CASH);
			break;
		case 3:
			cashEarn.text="Cash Earned "+(PLAYER_CASH=PLAYER_CASH+4000).ToString();
			PlayerPrefs.SetInt("playerCash",PLAYER_CASH);
			break;
		case 4:
			cashEarn.text="Cash Earned "+(PLAYER_CASH=PLAYER_CASH+5000).ToString();
			PlayerPrefs.SetInt("playerCash",PLAYER_CASH);
			break;
		case 5:
			cashEarn.text="Cash Earned "+(PLAYER_CASH=PLAYER_CASH+6000).ToString();
			PlayerPrefs.SetInt("playerCash",PLAYER_CASH);
			break;
		case 6:
			cashEarn.text="Cash Earned "+(PLAYER_CASH=PLAYER_CASH+7000).ToString();
			PlayerPrefs.SetInt("playerCash",PLAYER_CASH);
			break;
		case 7:
			cashEarn.text="Total Cash"+(PLAYER_CASH=PLAYER_CASH+8000).ToString();
			PlayerPrefs.SetInt("playerCash",PLAYER_CASH);
			break;
		case 8:
			cashEarn.text="Total Cash"+(PLAYER_CASH=PLAYER_CASH+10000).ToString();
			PlayerPrefs.SetInt("playerCash",PLAYER_CASH);
			break;
		case 9:
			cashEarn.text="Total Cash"+(PLAYER_CASH=PLAYER_CASH+12000).ToString();
			PlayerPrefs.SetInt("playerCash",PLAYER_CASH);
			break;
		}
	}
	public void nextLevel(){
		mTimeManager.setPlayerCash ();
		levelCompleteMenu.SetActive (false);
		Time.timeScale = 1;
		// Must run before the increment, since it unlocks the level after the one just played.
		unlockLevels (PlayerPositionManager.currentLevel);
		PlayerPositionManager.currentLevel++;
		Application.LoadLevel ("levelSelection");
	}
	public void backToMain(){
		isBannerCalled = 0;
		Application.LoadLevel ("startMenu");
	}
}
