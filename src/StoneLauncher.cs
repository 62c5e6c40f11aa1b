/*
 * Spawns batches of random stone prefabs near the launcher and sends each one rolling toward
 * targetPile. Start loads the prefabs from one of two Resources folders. The CreateStones
 * coroutine then places each stone on the terrain, scales it, parents it here and passes the
 * target, the launcher and a volume to FallingStone.SetParameters. EmissionType decides whether
 * batches repeat, and whether the first batch waits for Fire.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StoneLauncher : MonoBehaviour {

	/// <summary>
	/// This and maxAmountOfStones are both inclusive. For example, 5 and 10 give 5 to 10 stones per
	/// batch.
	/// </summary>
	public int minAmountOfStones;
	public int maxAmountOfStones;
	public float minScaleMultiplier;
	public float maxScaleMultiplier;

	private GameObject cannonBallPrefab;
	private GameObject cannonBallShadowPS;
	private GameObject cannonBallExplosionPS;
	private GameObject lavaStonePrefab;
	/// <summary>
	/// Stones roll toward this object's position. Their collision particles are parented to it and
	/// split across its children.
	/// </summary>
	public GameObject targetPile;
	private CharacterController snakeCharacterConroller;
	public enum EmissionType { EmitWithIntervals, EmitByCall, EmitBySteps };
	public EmissionType emissionType;
	public bool shouldLoadHPStones;

	private GameObject[] stonesPrefabs;
	public float waitBeforeEmitting;
	public float minIntervalBetweenEmissions;
	public float maxIntervalBetweenEmissions;
	public float minIntervalBetweenStones;
	public float maxIntervalBetweenStones;
	/// <summary>
	/// The x and z offsets are each drawn from [-randomRadius, randomRadius], so spawns fall in a
	/// square.
	/// </summary>
	public float randomRadius;
	public LayerMask terrainLayerMask;
	public int interpolationSteps;

	// Use this for initialization
	void Start () {

		Object[] stonesPrefabsObj;
		if (shouldLoadHPStones) {
			stonesPrefabsObj  = Resources.LoadAll("StonesHP");
		} else {
			stonesPrefabsObj  = Resources.LoadAll("StonesLP");
		}
		// The cast throws if any asset in the loaded folder is not a GameObject.
		stonesPrefabs = new GameObject[stonesPrefabsObj.Length];
		for (int i = 0; i < stonesPrefabsObj.Length; i ++) {
			stonesPrefabs[i] = (GameObject)stonesPrefabsObj[i];
		}

		// For EmitByCall, nothing spawns until Fire is called.
		if (emissionType != EmissionType.EmitByCall) {
			StartCoroutine ("CreateStones");

		}
	}

	// Update is called once per frame
	void Update () {
	}

	void OnDestroy () {
		StopCoroutine ("CreateStones");
	}

	/// <summary>
	/// Each call starts a separate coroutine run. With EmitByCall, a run emits one batch at once
	/// and ends.
	/// </summary>
	public void Fire () {
		StartCoroutine ("CreateStones");
	}

	IEnumerator CreateStones () {
		// The initial delay is skipped for EmitByCall so that Fire emits immediately.
		if (emissionType != EmissionType.EmitByCall) {
			
			yield return new WaitForSeconds (waitBeforeEmitting);
			
		}

		while (true) {

			// The integer form of Random.Range excludes its maximum, hence the +1.
			int amountOfRocks = Random.Range (minAmountOfStones, maxAmountOfStones + 1);

			for (int i = 0; i < amountOfRocks; i++) {

				// lets try to randomize the initial position as well

				int randomStoneId = Random.Range (0, stonesPrefabs.Length);
				GameObject randomStone = stonesPrefabs [randomStoneId];

				// y starts at 0 and is replaced by the terrain height plus 35% of the unscaled
				// prefab's renderer height. For example, terrain at 12 with a renderer height of 2
				// gives 12.7.
				Vector3 initialPos = new Vector3 (transform.position.x + Random.Range (-randomRadius, randomRadius), 
				                                 0, transform.position.z + Random.Range (-randomRadius, randomRadius));

				initialPos += new Vector3 (0, RollingStonesHelper.SampleLayerHeight 
				                          (initialPos, terrainLayerMask) + randomStone.GetComponent<Renderer> ().bounds.size.y * 0.35f, 0);


				Vector3 dir = targetPile.transform.position - initialPos;
				dir.y = 0f;

				Vector3 terrainNormal = RollingStonesHelper.SampleLayerNormal (initialPos, terrainLayerMask);
				// With y zeroed, the normal's horizontal part points downhill, so a positive dot
				// product means the target lies downhill of the spawn.
				terrainNormal.y = 0f;


				// Just prevent the stones going up directions
				int tryToGet = 0;
				// Resamples at most six times and then spawns at the last candidate anyway. On
				// flat terrain the horizontal normal is zero, so all six retries run.
				while (Vector3.Dot (dir, terrainNormal) <= 0) {
					initialPos = new Vector3 (transform.position.x + Random.Range (-randomRadius, randomRadius), 
					                         0, transform.position.z + Random.Range (-randomRadius, randomRadius));
					initialPos += new Vector3 (0, RollingStonesHelper.SampleLayerHeight 
					                          (initialPos, terrainLayerMask) + randomStone.GetComponent<Renderer> ().bounds.size.y * 0.35f, 0);

					dir = targetPile.transform.position - initialPos;
					dir.y = 0f;

					terrainNormal = RollingStonesHelper.SampleLayerNormal (initialPos, terrainLayerMask);
					terrainNormal.y = 0f;


					tryToGet += 1;
					if (tryToGet > 5)
						break;

				}

				GameObject tempRock = (Instantiate (randomStone, initialPos, Quaternion.identity) as GameObject);

				// As children of the launcher, stones are deactivated along with it.
				tempRock.transform.parent = gameObject.transform;

				float randomScale = Random.Range (minScaleMultiplier, maxScaleMultiplier);

				tempRock.transform.localScale = new Vector3 (randomScale, randomScale, randomScale);
				FallingStone tempFallingStone = tempRock.GetComponent <FallingStone> ();

				// With the default 0.5 to 1 scale range, the stone's volume falls between 0.5 and
				// 1.
				tempFallingStone.SetParameters (targetPile, this.gameObject, randomScale / maxScaleMultiplier, terrainLayerMask);

				float randomStoneInterval = Random.Range (minIntervalBetweenStones, maxIntervalBetweenStones);
				// The per-stone wait spreads each batch out over time.
				yield return new WaitForSeconds (randomStoneInterval);
			}

			// EmitBySteps gets no pause here, so its next batch follows right after the last
			// stone's wait.
			if (emissionType == EmissionType.EmitByCall) {
				break;
			} else if (emissionType == EmissionType.EmitWithIntervals) {
				float randomEmissionInterval = Random.Range (minIntervalBetweenEmissions, maxIntervalBetweenEmissions);
				yield return new WaitForSeconds (randomEmissionInterval);

			}
		}
	}

	/// <summary>
	/// Unity calls Reset when the component is added or reset in the Inspector. targetPile and
	/// terrainLayerMask are left unset.
	/// </summary>
	void Reset () {
		minAmountOfStones = 5;
		maxAmountOfStones = 10;
		waitBeforeEmitting = 2f;
		minIntervalBetweenEmissions = 5f;
		maxIntervalBetweenEmissions = 7f;
		minIntervalBetweenStones = 0.1f;
		maxIntervalBetweenStones = 0.2f;
		minScaleMultiplier = 0.5f;
		maxScaleMultiplier = 1f;
		shouldLoadHPStones = false;
		randomRadius = 3f;
		emissionType = EmissionType.EmitWithIntervals;

	}
}
