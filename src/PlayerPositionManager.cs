using UnityEngine;

public class PlayerPositionManager : MonoBehaviour {
	//we can set different possition at once according to the level 
	//the number will be set once the game object is clicked in the level selections
	public static int currentLevel = 0;
	public GameManager mGameManager;
	public GameObject[] playerPositions,levelItems;
	public GameObject playerHolder;
	public GameObject blockOut;
	public static int isFirstTime;
	/// <summary>
	/// The cover stays shown until the player is moved into place, hiding the jump.
	/// </summary>
	void Awake(){
		isFirstTime = PlayerPrefs.GetInt ("isFirstTime");
		blockOut.SetActive (true);
	}
	void Start () {
		showHideLevelItems (currentLevel);
		// The short delay lets the other Start methods, including the truck setup, run first.
		Invoke("playerPosition",.2f);
	}

	void playerPosition(){
		setPlayerPosition (currentLevel);
		blockOut.SetActive (false);
	}
	/// <summary>
	/// Items for other levels are destroyed, not hidden, so only the current level's set exists
	/// afterwards.
	/// </summary>
	void showHideLevelItems(int num){
		for (int i = 0; i < levelItems.Length; i++) {
			if (i==num) {
				levelItems [i].SetActive (true);
			} else
				Destroy (levelItems [i]);
		}
	}

	/// <summary>
	/// Spawn points are matched to levels by index; unused ones are deactivated.
	/// </summary>
	void setPlayerPosition(int num){
		for (int i = 0; i < playerPositions.Length; i++) {
			if (i==num) {
				playerHolder.transform.position = playerPositions[i].transform.position; 
				playerHolder.transform.rotation = playerPositions[i].transform.rotation;
			} else
				playerPositions[i].SetActive(false);

		}

	}
}
