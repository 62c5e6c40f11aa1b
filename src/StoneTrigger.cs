/*
 * Keeps the launcher object inactive except while a Player-tagged collider is inside this trigger.
 */
using UnityEngine;

public class StoneTrigger : MonoBehaviour {

	public GameObject stoneLauncher;

	
	void  Awake (){
		stoneLauncher.SetActive (false);		
				
		}


	void OnTriggerEnter (Collider col){

		if (col.gameObject.CompareTag ("Player")) {
			stoneLauncher.SetActive (true);
		}

		}

	void OnTriggerExit (Collider col){

		if (col.gameObject.CompareTag ("Player")) {
			stoneLauncher.SetActive (false);
		}
		}
	}
