/*
 * Runs the vehicle picker: left and right step through four vehicles with wraparound, showing one
 * vehicle and its description. Picking stores the choice in TruckSwitchManager.SELECTED_TRUCK and
 * loads levelName. The hand hint shows for four seconds when the saved first-time flag is 0.
 */
using UnityEngine;

public class SelectionManager : MonoBehaviour {
	public GameObject animHand;
	public GameObject[] vehicles;
	public GameObject[] descriptions;
	public string levelName;
	/// <summary>
	/// Starts at 0 and stays within 0 to 3 through moveLeft and moveRight.
	/// </summary>
	int index;
	void Awake(){
		Time.timeScale = 1;
		animHand.SetActive (false);
	}
	void Start(){
		if (PlayerPositionManager.isFirstTime==0) {
			showHelp ();
		}
	}

	void showHelp(){
		animHand.SetActive (true);
		Invoke ("hideHelp", 4);
	}
	void hideHelp(){
		animHand.SetActive (false);
	}
	public void backToMain(){
		Application.LoadLevel ("StartMenu");
	}
	public void vehiclesSelection(int num){
		TruckSwitchManager.SELECTED_TRUCK = num;
		Application.LoadLevel (levelName);
	}

	public void changeDiscription(int number){
		for (int i = 0; i < descriptions.Length; i++) {
			if (number == i) {
				descriptions [i].SetActive (true);
			} else
				descriptions [i].SetActive (false);
		}
	}
	void showAndHide(int number){
		for (int i = 0; i < vehicles.Length; i++) {
			if (number == i) {
				vehicles [i].SetActive (true);
			} else
				vehicles [i].SetActive (false);
		}
	}

	public void moveLeft(){
		//1,2,3 4
		if (index <= 0) {
			// Wraps from the first vehicle to the last, e.g. 0 becomes 3.
			index=3;
		} else
			index--;

		showAndHide(index);
		changeDiscription (index);
	}
	public void moveRight(){
		if (index >= 3) {
			// Setting -1 and then adding one wraps 3 to 0.
			index=-1;
			index++;
		} else {
			index++;
		}
		showAndHide(index);
		changeDiscription (index);
	}
}
