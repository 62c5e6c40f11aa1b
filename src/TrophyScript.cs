/*
 * On Player contact, adds one to the shared trophy count, refreshes the display, and disables its
 * box collider so this trigger cannot count again.
 */
using UnityEngine;

public class TrophyScript : MonoBehaviour {

	TrophlyManager mTrophyManager;


	void Awake () {
		mTrophyManager = FindObjectOfType (typeof(TrophlyManager)) as TrophlyManager;
		}

	void OnTriggerEnter (Collider col ){
		if (col.gameObject.CompareTag ("Player")) {
			TrophlyManager.TROPHY_COUNTER ++;
			mTrophyManager.updateCounterNow ();
			transform.GetComponent <BoxCollider>().enabled = false;
			}
		}
	}
