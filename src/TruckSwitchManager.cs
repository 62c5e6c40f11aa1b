/*
 * Sets up the truck chosen in SELECTED_TRUCK: activates it, destroys the other three, and points
 * the camera and map at it. Start then saves its engine torque, RPM and top speed and derives
 * boosted values, which changePower swaps in with all-wheel drive and back out with rear-wheel
 * drive. The control methods flip steering flags on the shared RCC_Settings and switch which
 * control panels are shown.
 */
using UnityEngine;

public class TruckSwitchManager : MonoBehaviour {

	public static int SELECTED_TRUCK=0; 
	public GameObject Arrow,trophyTEXT;
	float defaultEngineTourque,defaultEngineRPM,defaultTruckSpeed,
	addedEngineTourque,addedEngineRPM,addedTruckSpeed;
	public GameObject btn6x,btn4x;
	RCC_CarControllerV3 mCarContV3;
	public GameObject CarCam;
	RCC_Camera mainCam;
	public MapCanvasController Map;
	public RCC_Settings mCarController;
	public GameObject p1,p2,p3,p4;
	public GameObject streeing,btns,tlit;
	bool isPoweredUP,isStreering;
	void Awake(){
		mainCam=CarCam.transform.GetComponent<RCC_Camera> ();
		Arrow.SetActive (true);
	}
	void Start () {
		// Must run before the engine values are read, since it sets mCarContV3.
		switchManager (SELECTED_TRUCK);
		btn4x.SetActive (false);
		btns.SetActive (false);
		CarCam.SetActive (true);
		defaultEngineTourque = mCarContV3.engineTorque;
		defaultEngineRPM = mCarContV3.maxEngineRPM;
		defaultTruckSpeed = mCarContV3.maxspeed;
		// Boosted values add 3000 torque, 4000 RPM and 70 top speed to the defaults, e.g. a top
		// speed of 160 becomes 230.
		addedEngineTourque = defaultEngineTourque + 3000;
		addedEngineRPM = defaultEngineRPM + 4000;
		addedTruckSpeed = defaultTruckSpeed + 70;
		// Level index 1 hides the guide arrow and shows the trophy text; other levels keep the
		// arrow from Awake and hide the text.
		if (PlayerPositionManager.currentLevel == 1) {
			Arrow.SetActive (false);
		}

		if (PlayerPositionManager.currentLevel == 1) {
			trophyTEXT.SetActive (true);
		} else
			trophyTEXT.SetActive (false);
	}
	/// <summary>
	/// Any truck number outside 0 to 3 leaves mCarContV3 null.
	/// </summary>
	public void switchManager(int truckNumber){
		switch (truckNumber) {
		case 0:
			nowInP1 ();
			break;
		case 1:
			nowInP2 ();
			break;
		case 2:
			nowInP3 ();
			break;
		case 3:
			nowInP4 ();
			break;
		}
	}

	/// <summary>
	/// Each nowInP method follows this pattern; Destroy removes the other trucks at the end of the
	/// frame.
	/// </summary>
	void nowInP1(){
		p1.SetActive(true);
		mCarContV3 = p1.transform.GetComponent<RCC_CarControllerV3> ();
		Destroy (p2);
		Destroy (p3);
		Destroy (p4);
		mainCam.playerCar = p1.transform;
		Map.playerTransform = p1.transform;
	}
	void nowInP2(){
		p2.SetActive(true);
		mCarContV3 = p2.transform.GetComponent<RCC_CarControllerV3> ();
		Destroy (p1);
		Destroy (p3);
		Destroy (p4);
		mainCam.playerCar = p2.transform;
		Map.playerTransform = p2.transform;
	}
	void nowInP3(){
		p3.SetActive(true);
		mCarContV3 = p3.transform.GetComponent<RCC_CarControllerV3> ();
		Destroy (p1);
		Destroy (p2);
		Destroy (p4);
		mainCam.playerCar = p3.transform;
		Map.playerTransform = p3.transform;
	}
	void nowInP4(){
		p4.SetActive(true);
		mCarContV3 = p4.transform.GetComponent<RCC_CarControllerV3> ();
		Destroy (p1);
		Destroy (p2);
		Destroy (p3);
		mainCam.playerCar = p4.transform;
		Map.playerTransform = p4.transform;
	}



	//changing the controls right here
	public void useStreeingNow(){
		// Each mode sets both steering flags and shows one panel: wheel mode shows tlit, button
		// mode shows streeing, tilt mode shows btns.
		mCarController.useSteeringWheelForSteering = true;
		mCarController.useAccelerometerForSteering = false;
		streeing.SetActive (false);
		btns.SetActive (false);
		tlit.SetActive (true);

	}
	public void useBTNnow(){
		mCarController.useSteeringWheelForSteering = false;
		mCarController.useAccelerometerForSteering = false;
		streeing.SetActive (true);
		btns.SetActive (false);
		tlit.SetActive (false);
	}
	public void useTiltNow(){
		mCarController.useSteeringWheelForSteering = false;
		mCarController.useAccelerometerForSteering = true;
		streeing.SetActive (false);
		btns.SetActive (true);
		tlit.SetActive (false);
	}

	public void toggleGear(){
	}
	public void changePower(){
		// isPoweredUP starts false, so the first press applies the boosted values.
		isPoweredUP = !isPoweredUP;
		if (isPoweredUP) {
			mCarContV3._wheelTypeChoise = RCC_CarControllerV3.WheelType.AWD;
			 mCarContV3.engineTorque = addedEngineTourque;
			mCarContV3.maxEngineRPM = addedEngineRPM;
			mCarContV3.maxspeed = addedTruckSpeed;
			
		}else if(!isPoweredUP){
			mCarContV3._wheelTypeChoise = RCC_CarControllerV3.WheelType.RWD;
			mCarContV3.engineTorque = defaultEngineTourque;
			 mCarContV3.maxEngineRPM = defaultEngineRPM;
			 mCarContV3.maxspeed = defaultTruckSpeed;
		}
		// btn6x shows while unpowered and btn4x while powered; Start hides btn4x to match the
		// initial state.
		btn6x.SetActive (!isPoweredUP);
		btn4x.SetActive (isPoweredUP);
	}
	public void toggleControls(){
		isStreering = !isStreering;
		if (isStreering) {
		}else if(!isStreering){
		}
		// When isStreering is true, btns shows and streeing hides; otherwise the reverse.
		streeing.SetActive (!isStreering);
		btns.SetActive (isStreering);
	}
}
