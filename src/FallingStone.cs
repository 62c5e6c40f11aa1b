/*
 * Moves a stone toward a target point over terrain, accelerating it down the local slope and
 * spinning it while it is visible. StoneLauncher calls SetParameters right after instantiation.
 * That call sets the target, the launcher and the audio, which FixedUpdate and StoneReachedTarget
 * then rely on. When the stone passes the target or comes within 3 units of it, it is hidden, its
 * particles are handed off, the rolling sound fades into a collision clip, and DestroyPS removes
 * everything after 2 seconds.
 */
using UnityEngine;
using System.Collections;

public class FallingStone : MonoBehaviour {

	private Vector3 velocity;
	/// <summary>
	/// This field and the next three are computed only on step 0 of each interpolationSteps cycle
	/// and reused in the physics steps between.
	/// </summary>
	private Vector3 terrainNormal;
	private Vector3 projVelocityVector;
	private Vector3 direction;
	private Vector3 projGravityVector;
	
	private float speed;
	private float angularSpeed;
	private float radius;
	private GameObject target;
	private GameObject launcher;
	private Vector3 targetPoint;
	private float gravity = 9.8f;
	public AudioClip[] rollingSoundsArray = new AudioClip[1];
	public AudioClip[] collisionSoundsArray = new AudioClip[1];
	private Vector3 initialDirection;
	private ParticleSystem particleSystem;
	private GameObject rollingPS;
	private GameObject collisionPS;
	/// <summary>
	/// Both checks in FixedUpdate can fire, so this flag keeps StoneReachedTarget to a single run.
	/// </summary>
	private bool hasReachedTarget = false;
	private AudioSource audioSource;
	private bool shouldFadeAudioIn = false;
	private bool shouldFadeAudioOut = false;
	private float fadeInTime = 0.25f;
	public float maxVolume;
	private LayerMask terrainLayerMask;
	/// <summary>
	/// With 8, the terrain is sampled once every 8 fixed updates.
	/// </summary>
	private int interpolationSteps = 8;
	private int currentStep = 0;
	private bool shouldRotate = false;
	private Vector3 airVelocity;
	private float yPositionInNextFrame;

	void Start () {
		speed = 1;

		// Half the renderer height is the radius when turning speed into spin.
		radius = gameObject.GetComponent<Renderer> ().bounds.size.y / 2;

		collisionPS = Resources.Load ("StoneCollisionPS") as GameObject;
		rollingPS = Resources.Load ("RollingStonePS") as GameObject;

		particleSystem = (Instantiate (rollingPS, transform.position, Quaternion.identity) as GameObject).GetComponent<ParticleSystem> ();
		// Parented so the rolling particles travel with the stone until StoneReachedTarget moves
		// them.
		particleSystem.gameObject.transform.parent = gameObject.transform;
	}

	void OnDestroy () {
		StopCoroutine ("DestroyPS");
	}


	void Update () {
		if (shouldFadeAudioIn) {
			// Each frame adds maxVolume/fadeInTime per second, so full volume takes about 0.25 s
			// whatever maxVolume is.
			audioSource.volume += maxVolume * Time.deltaTime / fadeInTime;
			if (audioSource.volume >= maxVolume) {
				shouldFadeAudioIn = false;
			}
		} else if (shouldFadeAudioOut) {
			audioSource.volume -= maxVolume * Time.deltaTime / fadeInTime;
			// The step can overshoot zero, so the fade stops at or below 0.01 and then plays a
			// collision clip at full volume.
			if (audioSource.volume <= 0.01f) {
				shouldFadeAudioOut = false;
				audioSource.clip = collisionSoundsArray [Random.Range (0, collisionSoundsArray.Length)];
				audioSource.volume = maxVolume;
				audioSource.Play ();

			}
		}
	}

	void FixedUpdate () {

		direction = targetPoint - transform.position;

		// Check If passed the point
		if (Vector3.Dot (initialDirection, direction) <= 0 && !hasReachedTarget) {
			StoneReachedTarget ();
		}

		if (currentStep == 0) {
			// A raycast miss yields Vector3.up, so the stone behaves as if on flat ground.
			terrainNormal = RollingStonesHelper.SampleLayerNormal (transform.position, terrainLayerMask);
			// Removes the normal component so the stone moves in the slope plane. Example: normal
			// up and direction (3,2,4) give (3,0,4), normalized to (0.6,0,0.8).
			projVelocityVector = (direction - Vector3.Dot (direction, terrainNormal) * terrainNormal).normalized;
			// The magnitude is 9.8 times the sine of the slope: zero on flat ground, 4.9 on a 30
			// degree slope.
			projGravityVector = Vector3.down * gravity - Vector3.Dot (Vector3.down * gravity, terrainNormal) * terrainNormal;
		}


		// Only the magnitude is added, so speed never decreases. Inside FixedUpdate,
		// Time.deltaTime is the fixed step.
		speed += projGravityVector.magnitude * Time.deltaTime;
		// Rolling without slipping means v/r radians per second. For example, speed 2 and radius
		// 0.5 give about 229 degrees per second.
		angularSpeed = speed / radius * Mathf.Rad2Deg;

		transform.Translate (projVelocityVector * speed * Time.deltaTime, Space.World);

		// Visibility is toggled by OnBecameVisible and OnBecameInvisible.
		if (shouldRotate) {
			transform.Rotate (angularSpeed * Time.deltaTime, 0, 0, Space.Self);

		}

		currentStep++;
		if (currentStep == interpolationSteps) {
			currentStep = 0;
		}

		// 9 is 3 squared, so this fires within 3 units of the target point.
		if ((transform.position - targetPoint).sqrMagnitude < 9f && !hasReachedTarget) {
			StoneReachedTarget ();
		}
	}

	void StoneReachedTarget () {
		hasReachedTarget = true;
		gameObject.GetComponent<Renderer> ().enabled = false;


		// The hidden stone keeps moving, so its particles are detached onto the launcher.
		particleSystem.gameObject.transform.parent = launcher.transform;

		GameObject tempPS = (
			Instantiate (collisionPS, transform.position, Quaternion.identity) as GameObject);
		tempPS.transform.parent = target.transform;

		ParticleSystem tempParticles = tempPS.GetComponent <ParticleSystem> ();
		// The emission rate is split across the target's children, with a floor of 2. For example,
		// 20 over 4 children gives 5, and 20 over 20 gives 1, which is raised to 2.
		float emissionPerChild = tempParticles.emissionRate / target.gameObject.transform.GetChildCount ();

		if (emissionPerChild < 2f) {
			emissionPerChild = 2f;
		}
		tempParticles.emissionRate = emissionPerChild;
		StartCoroutine ("DestroyPS");
		shouldFadeAudioOut = true;
	}
	
	/// <summary>
	/// relativeScale becomes the stone's maximum volume. Playback starts at zero and Update fades
	/// it in.
	/// </summary>
	public void SetParameters (GameObject _target, GameObject _launcher, float relativeScale, LayerMask _terrainLayerMask) {
		launcher = _launcher;
		target = _target;

		targetPoint = target.transform.position;

		initialDirection = targetPoint - transform.position;

		// Facing the target makes the rotation about local x in FixedUpdate roll the stone
		// forward.
		transform.LookAt (targetPoint);

		audioSource = gameObject.AddComponent<AudioSource>();
		audioSource.clip = rollingSoundsArray[Random.Range(0, rollingSoundsArray.Length)];

		terrainLayerMask = _terrainLayerMask;
		maxVolume = relativeScale;
		audioSource.volume = 0;
		audioSource.Play ();
		shouldFadeAudioIn = true;
	}

	IEnumerator DestroyPS () {


		// Emission stops first so the particles already alive can finish during the 2-second wait.
		particleSystem.enableEmission = false;
		yield return new WaitForSeconds (2);

		Destroy (particleSystem.gameObject);
		Destroy (gameObject);
	}

	void OnBecameVisible() {
		shouldRotate = true;
	}

	void OnBecameInvisible() {
		shouldRotate = false;
	}


}
