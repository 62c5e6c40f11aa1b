using UnityEngine;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour {

	/// <summary>
	/// Shows an interstitial; if no ad is ready, this call initializes Ads instead of showing one.
	/// </summary>
	public void showIntertitalNow(){
		if (Advertisement.IsReady ("video")) {
			Advertisement.Show ("video");
		} else {
			Advertisement.Initialize ("YOUR_GAME_ID");
		}
	}
}
