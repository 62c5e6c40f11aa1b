/*
 * Serves menu buttons: opens a link, loads a named scene after showing a loading indicator, quits,
 * and saves an empty player name.
 */
using UnityEngine;

public class SocailManager : MonoBehaviour {
	public GameObject loadingObject;
	void Awake(){
		loadingObject.SetActive (false);
	}
	void Start () {
		// Resets time in case the previous scene left it slowed or frozen.
		Time.timeScale = 1;
	}
	
	void Update () {
	
	}
	public void openThisLink(string link){
		Application.OpenURL(link);
	}
	public void gotoLevel(string levelName){
		loadingObject.SetActive (true);
		Application.LoadLevel (levelName);
	}
	public void getUserName(){
		string userName = string.Empty;
		PlayerPrefs.SetString ("playerName", userName);
	}
	public void quitGame(){
		Application.Quit ();
	}
}
