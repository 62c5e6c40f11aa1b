using UnityEngine;

public class StreeingRotator : MonoBehaviour {

	public RCC_CarControllerV3 mCarControler;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Runs every frame so the wheel follows the steering transform. mCarControler must be
		// assigned.
		transform.localRotation = new Quaternion(0,mCarControler.steeringDirection.localRotation.y,0,mCarControler.steeringDirection.localRotation.w);
	}
}
