/*
 * Loads LevelName in the background with activation held, fills the Slider image with load
 * progress each frame, and lets the scene switch once progress passes 0.8.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingManager : MonoBehaviour {
	public Image Slider;
	public string LevelName;
	AsyncOperation asyncOper;
	float num;

	void Start(){
		startLoading ();
	}
	public void startLoading(){
		StartCoroutine (load ());
	}	
	IEnumerator load(){
		asyncOper = Application.LoadLevelAsync (LevelName);
		// While activation is held, progress stops at 0.9, so the 0.8 threshold below is reachable
		// and triggers the switch.
		asyncOper.allowSceneActivation = false;
		yield return asyncOper;
	}
	void AlmostReady(){
	}

	public void ActivateScene(){
		asyncOper.allowSceneActivation = true;
	}
	void Update(){
		Slider.fillAmount = asyncOper.progress;
		if (asyncOper.progress > .8f) {
			ActivateScene ();		
		}
	}
}
