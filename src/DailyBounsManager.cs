/*
 * Grants a growing cash bonus once per calendar day. Awake loads the multiplier, the
 * already-granted flag and the saved day from PlayerPrefs. Start compares calendar dates. When a
 * new day has begun or no bonus was ever given, setDailyBouns pays into GameManager.PLAYER_CASH,
 * saves the new state and shows the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyBounsManager : MonoBehaviour
{
    public GameObject DailyBounsUI;
    public Text bounsText;
    System.DateTime firstDay, today;
    System.TimeSpan mTimeSpan;
 
    /// <summary>
    /// Saved as 1 once a bonus is paid; 0 or an unsaved key means a bonus is due.
    /// </summary>
    int isCalledOnec;
    int DailyBounsMultiplyer;
    // Use this for initialization
    void Awake () {
        DailyBounsUI.SetActive(false);
        DailyBounsMultiplyer = PlayerPrefs.GetInt("DailyBounsMultiplyer");
        isCalledOnec = PlayerPrefs.GetInt("isCalledOnec");
        Debug.Log("in Start Function value of isCalledOnce is :" + isCalledOnec);

        if (PlayerPrefs.HasKey("firstDay"))
        {
            var myDateString = PlayerPrefs.GetString("firstDay");
            // firstDay is saved only when a bonus is paid, so it holds the day of the last bonus.
            firstDay = System.Convert.ToDateTime(myDateString);
        }
        else
        {
            firstDay = System.DateTime.Now;
            Debug.Log("in Start Function value of firstDay is :" + firstDay);
        }
        today = System.DateTime.Now;
        Debug.Log("in Start Function value of today is :" + today);

    }

    void Start()
    {
        // Only the Date parts are subtracted, so times of day are ignored: a save at 23:00 and a
        // launch at 01:00 the next day give 1 day. If the two values are equal, the span stays
        // zero.
        if (today != firstDay)
        {
            // Total datetime
             mTimeSpan = today.Date - firstDay.Date;
        }

        Debug.Log("Total Days are :" + mTimeSpan.TotalDays);

        // A current date earlier than the saved one gives a negative span, which does not reset
        // the flag.
        if (mTimeSpan.TotalDays > 0)
        {
            Debug.Log("Total Days are :" + mTimeSpan.TotalDays);
            isCalledOnec = 0; // to call the set daily bouns
        }

        if(isCalledOnec == 0)
        setDailyBouns();


    }

    public void hideDailyBounsUI()
    {
        DailyBounsUI.SetActive(false);
    }

    void setDailyBouns()
    {
        int bouns = 1000;
        // An unsaved multiplier reads as 0 and is treated as 1, so the first bonus is 1000, then
        // 2000, then 3000, growing by 1000 each paid day.
        if(DailyBounsMultiplyer == 0)
        {
            DailyBounsMultiplyer = 1;
        }

        bouns = bouns * DailyBounsMultiplyer;
        Debug.Log("Your Daily Bouns is  " + bouns);
        DailyBounsMultiplyer++;   //next multiplyer
        PlayerPrefs.SetInt("DailyBounsMultiplyer", DailyBounsMultiplyer);

        bounsText.text = "$ "+bouns;
        GameManager.PLAYER_CASH += bouns;
        PlayerPrefs.SetInt("isCalledOnec",1);
        // Saving today's date marks when this bonus was paid, so a later launch on the same day
        // sees a zero span.
        PlayerPrefs.SetString("firstDay", today.ToString());

        DailyBounsUI.SetActive(true);
    }
}
