/*
 * Data asset holding per-level arrays, indexed by PlayerPositionManager.currentLevel.
 */
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu]
public class ZenviNia : ScriptableObject
{
	public static ZenviNia instance;
	public int[] levelTimes;
	public float[] dayTimes;
	public string[] levelObjectives;

}
