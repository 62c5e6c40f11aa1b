/*
 * Shows the shared static trophy count as "n/10". Once the count reaches 10, it calls
 * GameManager.levelComplete once. TrophyScript increments the count and asks for a refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrophlyManager : MonoBehaviour {

	public GameObject worldSnowMen;
		public static int TROPHY_COUNTER = 0;

	public Text trophyCounter;
	bool isCalledOnces = false;
	GameManager mGameManager;
	void Awake () {
		mGameManager = FindObjectOfType (typeof(GameManager)) as GameManager;
		worldSnowMen.SetActive (false);
	}

	void  Start (){
		// Static values outlive a scene reload, so the count is reset here.
		TROPHY_COUNTER = 0;
		updateCounterNow ();
		}
	
	public void updateCounterNow (){
		trophyCounter.text = TROPHY_COUNTER+"/10";
		}
	// Update is called once per frame
	void  Update (){
		if (TROPHY_COUNTER >= 10 && !isCalledOnces) {
			mGameManager.levelComplete();
			isCalledOnces = true;
			}
		}
}
