/*
 * Ends a level when an object with the configured Tag reaches this destination. A trigger hit
 * starts the finish sequence: it switches to the destination camera, shows fireworks, plays the
 * completion sound, freezes the player body after one second, and calls GameManager.levelComplete
 * after seven. A solid collision with the same tag calls levelComplete at once.
 */
using UnityEngine;

public class DestinationManager : MonoBehaviour {
	private GameManager mGameManager;
	private Rigidbody playerRigidbody;
	public GameObject fireWorks;
	public GameObject carCamra,DestinationCamra;
	public string Tag;

	void Awake(){
		fireWorks.SetActive (false);
		DestinationCamra.SetActive (false);
	}
	// Use this for initialization
	void Start () {
		// Found in Start rather than Awake, so collision callbacks depend on Start having run
		// first.
		mGameManager = FindObjectOfType<GameManager>();
	
	}
	
	//well i am trying here to do it using colliders
	void OnCollisionEnter(Collision col){
		if (col.gameObject.CompareTag(Tag)) {
			Debug.Log("inside the CollsionEnter"+col.gameObject.name);
			mGameManager.levelComplete();
		}
	} 

	void gameComplete(){
		mGameManager.levelComplete();
	}

	void showFireWorks(){
		DestinationCamra.SetActive (true);
		carCamra.SetActive (false);
		fireWorks.SetActive (true);
		mGameManager.playLevelCompleteSounds();
	}

	void stopTheTruck(){
		playerRigidbody.isKinematic = true;
	}

	void OnTriggerEnter(Collider col){
		if (col.gameObject.CompareTag(Tag)) {
			Debug.Log("inside the triggerEnter"+col.gameObject.name);
			showFireWorks();
			// The body is stored on the component because stopTheTruck runs later through Invoke
			// and cannot receive arguments.
			playerRigidbody = col.gameObject.transform.GetComponent<Rigidbody>();
			// Invoke looks methods up by string name, so renaming stopTheTruck or gameComplete
			// silently stops these delayed calls.
			Invoke("stopTheTruck",1f);
			Invoke("gameComplete",7);
		}
	
	}
}
