using UnityEngine;

public class TriggerCollider : MonoBehaviour {

	public GameObject stoneLauncher;
	private StoneLauncher stoneLauncherComponent;

	// Use this for initialization
	void Start () {
		stoneLauncherComponent = stoneLauncher.GetComponent<StoneLauncher> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Any collider entering fires, with no tag check, and each entry starts another batch.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		Debug.Log ("Trigger Enter");
		stoneLauncherComponent.Fire ();

	}
}
