/*
 * Holds process-wide configuration strings and per-session flags, counters and reward state as
 * public fields on one lazily created shared object. None of these values is written to
 * PlayerPrefs, so they reset whenever the object is created again.
 */
using UnityEngine;


public class Macros {



    public string android_app_id = "YOUR_ADMOB_ANDROID_APP_ID";
    public string ios_app_id = "";
    public string android_admob_interstitial = "YOUR_ADMOB_ANDROID_INTERSTITIAL_ID";
    public string android_admob_banner = "YOUR_ADMOB_ANDROID_BANNER_ID";
    public string ios_admob_interstitial = "";
    public string ios_admob_banner = "";
    public string android_admob_reward = "YOUR_ADMOB_ANDROID_REWARD_ID";
    public string ios_admob_reward = "";


    public int order;
    public int gameOverTimes;
    public bool upgradedByVideo;
    public bool rewarded;
    public enum RewardType
    {
        CONTINUE, DOUBLE, UPGRADE, BONUS
    }
    public RewardType rewardType;
    public bool firstOpen = true;
    public bool showAds = false;
    public bool continueUsed;
    public bool rewardFullLoaded;
    public float sessionScore;
    public float blastBallsNum;
    public bool fb_banner_shown;
    public bool backClick;
    public string clickType = "Home";
    public bool shownCollectPannel;
    public bool autoContinue;
    public int brokenBlocks;
    public int adShowRates = 2;
    public bool settingClick;

    public Vector3 lastBlockPos;
    public string android_fb_app_id = "YOUR_FB_APP_ID";
    public string android_fb_banner = "YOUR_FB_BANNER_PLACEMENT_ID";
    public float showRewardVideoRate = 7.0f;
    public string systemLanguage = "";

    private static Macros _instance = null;

  

    /// <summary>
    /// Creates the shared object on the first call and returns it afterwards. The constructor is
    /// public, so an instance made with new has its own fields and does not share this state.
    /// </summary>
    public static Macros GetInstance()
    {
        if (_instance == null)
        {
            _instance = new Macros();

        }
        return _instance;
    }

    public Macros() {
    }

}
