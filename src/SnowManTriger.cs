/*
 * When a Player-tagged collider enters the trigger, each body part's sphere collider is enabled
 * and a Rigidbody of mass 50 is added where missing. The object is destroyed five seconds later.
 */
using UnityEngine;

public class SnowManTriger : MonoBehaviour {

	public GameObject[] snowManBodyParts;

	void OnTriggerEnter (Collider col) {
		if (col.gameObject.CompareTag ("Player")) {
			destroySnowMan ();
		}
	}

	void destroySnowMan (){
		for (int i = 0; i < snowManBodyParts.Length; i++) {
			snowManBodyParts[i].transform.GetComponent <SphereCollider>().enabled = true;
			if (snowManBodyParts[i].GetComponent <Rigidbody>() == null)
				snowManBodyParts[i].AddComponent <Rigidbody>().mass =50;
		}
		Invoke ("killSnowMan", 5f);
	}

	void killSnowMan (){
		Destroy(transform.gameObject);
	}
	}
