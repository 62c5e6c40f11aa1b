/*
 * Builds the level selection screen from progress saved in PlayerPrefs by GameManager. Awake reads
 * nine unlock flags for levels two to ten and ten star counts; Start copies the flags into
 * levelLocks, disables locked buttons and removes a child from unlocked ones, then turns on the
 * earned star objects. Choosing a level stores its index in the static
 * PlayerPositionManager.currentLevel before loading the loading scene.
 */
using UnityEngine;

public class LevelLockManager : MonoBehaviour {
	public GameObject[] OnStarsLevelOne,OnStarsLevelTwo,OnStarsLevelThree,OnStarsLevelFour,
	OnStarsLevelFive,OnStarsLevelSix,OnStarsLevelSeven,OnStarsLevelEight,OnStarsLevelNine,
	OnStarsLevelTen;
	int levelOneStars,levelTwoStars,levelThreeStars,levelFourStars,
	levelFiveStars,levelSixStars,levelSevenStars,levelEightStars,levelNineStars
	,levelTenStars;
	/// <summary>
	/// Index i holds the flag for level i + 2 and drives buttons[i], so buttons[0] must be level
	/// two's button; level one has no entry and is not touched here.
	/// </summary>
	int []levelLocks = new int[9];
	private int levelTwo,levelThere,levelFour,levelFive,levelSix
	,levelSeven,levelEight,levelNine,levelTen;//for the unlocking 
	public GameObject[] buttons;
	private AdsManager mAdsManager;

	void Awake(){
		// GetInt returns 0 for a key never written, so a level never unlocked reads as 0, which
		// lockUnlock treats as locked.
		levelTwo=PlayerPrefs.GetInt("levelTwo");
		levelThere=PlayerPrefs.GetInt("levelThere");
		levelFour=PlayerPrefs.GetInt("levelFour");
		levelFive=PlayerPrefs.GetInt("levelFive");
		levelSix=PlayerPrefs.GetInt("levelSix");
		levelSeven=PlayerPrefs.GetInt("levelSeven");
		levelEight=PlayerPrefs.GetInt("levelEight");
		levelNine=PlayerPrefs.GetInt("levelNine");
		levelTen=PlayerPrefs.GetInt("levelTen");
		gettingStarValues (); 
		mAdsManager = FindObjectOfType<AdsManager> ();
	}
	void Start () {
		levelLocks [0] = levelTwo;
		levelLocks [1] = levelThere;
		levelLocks [2] = levelFour;
		levelLocks [3] = levelFive;
		levelLocks [4] = levelSix;
		levelLocks [5] = levelSeven;
		levelLocks [6] = levelEight;
		levelLocks [7] = levelNine;
		levelLocks [8] = levelTen;
		lockUnlock ();
		allLevelStars ();
		// Unity's object check; no AdsManager in the scene skips the ad.
		if (mAdsManager) {
			mAdsManager.showIntertitalNow ();
		}
	}

	void lockUnlock(){
		for (int i = 0; i < levelLocks.Length; i++) {
			int num = levelLocks [i];
			if (num == 0) {
				Debug.Log ("value of num is now  " + num);
				buttons [i].transform.GetComponent<UnityEngine.UI.Button> ().interactable = false;

			} else {
				// Needs at least two children on each unlocked button; the one at index 1 is
				// destroyed.
				Destroy (buttons [i].transform.GetChild (1).gameObject);
			}
		}
	}
	public void startLevel(int levelNumber){
		// Static, so the index survives the scene load and is read by the level scene's managers.
		PlayerPositionManager.currentLevel = levelNumber;
		Application.LoadLevel ("loading");
	}

	public void backToMain(){
		Application.LoadLevel ("startMenu");
	}

	void gettingStarValues(){
		 levelOneStars = PlayerPrefs.GetInt ("levelOneStars");
		Debug.Log (levelOneStars+" This is we get from Prefs for stars");
		 levelTwoStars=PlayerPrefs.GetInt("levelTwoStars");
		 levelThreeStars=PlayerPrefs.GetInt("levelThreeStars");
		 levelFourStars=PlayerPrefs.GetInt("levelFourStars");
		 levelFiveStars=PlayerPrefs.GetInt("levelFiveStars");
		 levelSixStars=PlayerPrefs.GetInt("levelSixStars");
		 levelSevenStars=PlayerPrefs.GetInt("levelSevenStars");
		 levelEightStars=PlayerPrefs.GetInt("levelEightStars");
		 levelNineStars=PlayerPrefs.GetInt("levelNineStars");
		 levelTenStars=PlayerPrefs.GetInt("levelTenStars");

	}
	void allLevelStars(){
		starRecieved (OnStarsLevelOne, levelOneStars);
		starRecieved (OnStarsLevelTwo, levelTwoStars);
		starRecieved (OnStarsLevelThree, levelThreeStars);
		starRecieved (OnStarsLevelFour, levelFourStars);
		starRecieved (OnStarsLevelFive, levelFiveStars);
		starRecieved (OnStarsLevelSix, levelSixStars);
		starRecieved (OnStarsLevelSeven, levelSevenStars);
		starRecieved (OnStarsLevelEight, levelEightStars);
		starRecieved (OnStarsLevelNine, levelNineStars);
		starRecieved (OnStarsLevelTen, levelTenStars);
	}
	/// <summary>
	/// Turns on the first number objects; a count of 0 shows none, and the array needs at least as
	/// many entries as stars saved.
	/// </summary>
	public void starRecieved(GameObject[]OnStarsArray , int number ){
		for (int i = 0; i < number; i++) {
			OnStarsArray [i].SetActive (true);
		}
	}

	public void backToShop(){
		Application.LoadLevel ("shop");
	}
}
