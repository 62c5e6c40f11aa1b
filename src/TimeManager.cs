/*
 * Counts down the current level's time limit from ZenviNia.levelTimes while the static
 * isTimerPaused flag is false. It calls GameManager.timesUpNow once when time runs out and turns
 * the remaining time into a star count at completion.
 */
using UnityEngine;
using System;

public class TimeManager : MonoBehaviour {
	public static bool isTimerPaused = true;
	bool isCalledOnce;
	public ZenviNia mGameSim;
	/// <summary>
	/// Static, holding the seconds left; levelTime keeps the starting value for star thresholds.
	/// </summary>
	public static float maxTime = 120;
	float levelTime = 120;
	public GameManager mGameManager;
	public UnityEngine.UI.Text timeText;
	void Awake(){
		maxTime = mGameSim.levelTimes [PlayerPositionManager.currentLevel];
		levelTime = maxTime;
		isCalledOnce = false;
	}
	void Start () {
	}

	public void updatePlayerCash(int cashEarnd){
		GameManager.PLAYER_CASH += cashEarnd;
		PlayerPrefs.SetInt ("playerCash",GameManager.PLAYER_CASH);
	}
	public void setPlayerCash(){
	}
	// Update is called once per frame
	void Update () {
		if (!isTimerPaused) {
			maxTime -= Time.deltaTime;
			timeText.text = timeFormater (maxTime);
			// isCalledOnce keeps timesUpNow from firing on every later frame below zero.
			if (maxTime <= 0 && !isCalledOnce) {
				mGameManager.timesUpNow ();
				timeText.text="Time's UP";
				isCalledOnce = true;
			}

		}
	}
	/// <summary>
	/// With a 120-second limit: 70 seconds left gives 3 stars, 40 gives 2, and 15 or less gives 1,
	/// as does any time at or below 20.
	/// </summary>
	public int givingStars(){
		int stars = 0;
		if (maxTime > levelTime / 2) {
			stars = 3;

		}else if(maxTime <= levelTime / 2 && maxTime > 20){
			stars = 2;

		}else 
		{
			stars = 1;
		}
		return stars;
		
	}

	string timeFormater(float time){
		TimeSpan t = TimeSpan.FromSeconds (time);
		// Formats as hours:minutes:seconds, e.g. 125.7 seconds shows 00:02:05.
		return string.Format ("{0:D2}:{1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds);
	}
}
