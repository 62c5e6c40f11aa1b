/*
 * Locks or unlocks ten customization buttons from saved flags, and unlocks one of them through a
 * rewarded ad. Awake reads five color and five vinal flags from PlayerPrefs, and Start packs them
 * into one array in that order and applies it to colorBTN by index. watchAdToUnlock remembers
 * which key to set. A finished ad writes 1 under that key and reruns Awake and Start, so the
 * buttons refresh.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class ColorLockManager : MonoBehaviour
{
    private string saveThisPrefs;
    public GameObject[] colorBTN;
    public GameObject watchAdDailog;
    private int colorOne, colorTwo, colorThree, colorFour, colorFive;
    private int vinalOne, vinalTwo, vinalThree, vinalFour, vinalFive;
    /// <summary>
    /// Indices 0-4 hold the color flags and 5-9 the vinal flags, matching colorBTN positions one to
    /// one, so colorBTN needs at least ten entries.
    /// </summary>
    private int[] ColorsAndVinal = new int[10];
	// Use this for initialization
	void Awake () {
        watchAdDailog.SetActive(false);
        // GetInt returns 0 for a key that was never saved, so on a fresh install every entry
        // starts locked.
        colorOne = PlayerPrefs.GetInt("colorOne");
        colorTwo = PlayerPrefs.GetInt("colorTwo");
        colorThree = PlayerPrefs.GetInt("colorThree");
        colorFour = PlayerPrefs.GetInt("colorFour");
        colorFive = PlayerPrefs.GetInt("colorFive");

        vinalOne = PlayerPrefs.GetInt("vinalOne");
        vinalTwo = PlayerPrefs.GetInt("vinalTwo");
        vinalThree = PlayerPrefs.GetInt("vinalThree");
        vinalFour = PlayerPrefs.GetInt("vinalFour");
        vinalFive = PlayerPrefs.GetInt("vinalFive");
    }

    // Use this for initialization
    void Start () {

        ColorsAndVinal[0] = colorOne;
        ColorsAndVinal[1] = colorTwo;
        ColorsAndVinal[2] = colorThree;
        ColorsAndVinal[3] = colorFour;
        ColorsAndVinal[4] = colorFive;

        ColorsAndVinal[5] = vinalOne;
        ColorsAndVinal[6] = vinalTwo;
        ColorsAndVinal[7] = vinalThree;
        ColorsAndVinal[8] = vinalFour;
        ColorsAndVinal[9] = vinalFive;

        lockUnlock();

    }

    void lockUnlock()
    {
        for( int i = 0; i < ColorsAndVinal.Length; i++)
        {
            int num = ColorsAndVinal[i];
            // A zero flag locks the button, and any other value counts as unlocked.
            if (num == 0)
            {
                Debug.Log("value of num is now  " + num);
                //lock
                colorBTN[i].transform.GetComponent<Button>().interactable = false;
            }
            else
            {
                //unlock
                Debug.Log("try to get child of " +colorBTN[i].transform.name);
                // The second child is treated as the lock overlay: it is destroyed and the button
                // enabled only when that child exists, so a button with a single child is left as
                // it was.
                if (colorBTN[i].transform.childCount > 1)
                {
                    Destroy(colorBTN[i].transform.GetChild(1).gameObject);
                    colorBTN[i].transform.GetComponent<Button>().interactable = true;
                }
            }
        }
    }

    public void watchAdToUnlock(string playerPerfString)
    {
        watchAdDailog.SetActive(true);
        // The key is held until the ad finishes, so a later call made before then replaces the key
        // that will be unlocked.
        saveThisPrefs = playerPerfString;
    }

    public void hideWatchAd()
    {
        watchAdDailog.SetActive(false);
    }

    public void ShowRewardedVideo()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            // The outcome is reported through HandleShowResult rather than returned here.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            Advertisement.Initialize("YOUR_GAME_ID");
        }
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            // Only a finished ad grants the unlock; skipped and failed results just log.
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                //your code to reward player
                unlockColorAndVinal();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    void unlockColorAndVinal()
    {
        // Writing 1 makes that flag non-zero, which lockUnlock reads as unlocked.
        PlayerPrefs.SetInt(saveThisPrefs, 1);
        Debug.Log(saveThisPrefs + " is saved with the value of 1");
        // Rerunning Awake hides the dialog and reloads all ten flags, and Start then rebuilds the
        // array and reapplies the locks.
        Awake();
        Start();
    }
}
