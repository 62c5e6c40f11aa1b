/*
 * Shows the splash for four seconds, then loads the start menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class SplashManager : MonoBehaviour {
	void Start () {
		Invoke ("startGame", 4);
	}

	void startGame(){
		SceneManager.LoadScene ("startMenu");
	}

	void Update () {
		
	}
}
