/*
 * Keeps one music object alive across the first four scene indexes and destroys it once a scene
 * with index 4 or higher loads.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {
	public static MusicManager instance;

	void Start(){
		// A later copy finds instance already set and destroys itself, so only the first one
		// plays.
		if (!instance) {
			instance = this;
		} else
			Destroy (this.gameObject);
	}
	void Update(){
		if (Application.loadedLevel < 4) {
			DontDestroyOnLoad (this.transform.gameObject);
		} else {
			Destroy (this.transform.gameObject);
		}
	}
}
