// Stand-in for the bought vehicle asset (RCC_CarControllerV3, RCC_Camera, RCC_Settings): it holds the
// values that the scripts set and read; there is no driving simulation.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour {
	public enum WheelType { FWD, RWD, AWD }
	public WheelType _wheelTypeChoise = WheelType.RWD;
	public float engineTorque;
	public float maxEngineRPM;
	public float maxspeed;
	public Transform steeringDirection;
}

public class RCC_Camera : MonoBehaviour {
	public Transform playerCar;
}

public class RCC_Settings : ScriptableObject {
	public bool useSteeringWheelForSteering;
	public bool useAccelerometerForSteering;
}
