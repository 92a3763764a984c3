/*
 * Keeps player progress, settings, shop prices and unlocks in Unity PlayerPrefs, reached through
 * one lazily created shared GameController that holds no data of its own. Flags come in two
 * styles. Achievement, tutorial and new-user flags count as set once their key exists, whatever
 * text was written. Toggles such as audio, vibrate or random skin compare the stored string with
 * "yes" or "on" and fall back to a fixed default when the key is missing. Numeric getters for
 * upgrades, prices and the selected skins store their default on first read. Counters are updated
 * by reading the current value, adding to it and writing it back.
 */
using System;
using UnityEngine;

public class GameController
{

    public static GameController Instance = null;
    /// <summary>
    /// Builds the shared instance on the first call and returns that same object afterwards. Every
    /// method reads and writes PlayerPrefs directly, so any instance, even one made with new, sees
    /// the same data.
    /// </summary>
    public static GameController GetInstance()
    {
        if (Instance == null)
        {
            Instance = new GameController();
        }

        return Instance;
    }

    /// <summary>
    /// True until any value is stored under newUser. Within this class only setOldUser writes that
    /// key, so a fresh install or cleared prefs report a new user.
    /// </summary>
    public bool isNewUser()
    {
        if (PlayerPrefs.HasKey("newUser"))
        {
            return false;
        }
        return true;
    }

    public void setOldUser()
    {
        PlayerPrefs.SetString("newUser", "no");
    }

    public void setTutorialComplete()
    {
        PlayerPrefs.SetString("TutorialComplete", "yes");
    }

    /// <summary>
    /// Presence-only check: once set, the flag never reverts, since nothing here deletes the key.
    /// Each achievement getter below works the same way with its own key.
    /// </summary>
    public bool getTutorialComplete()
    {
        if (PlayerPrefs.HasKey("TutorialComplete"))
        {
            return true;
        }
        return false;
    }

    public void set1000ScoreAchived()
    {
        PlayerPrefs.SetString("1000score", "yes");
    }

    public bool get1000ScoresAchived()
    {
        if (PlayerPrefs.HasKey("1000score"))
        {
            return true;
        }
        return false;
    }

    public void set25000ScoreAchived()
    {
        PlayerPrefs.SetString("25000score", "yes");
    }

    public bool get25000ScoresAchived()
    {
        if (PlayerPrefs.HasKey("25000score"))
        {
            return true;
        }
        return false;
    }

    public void set50000ScoreAchived()
    {
        PlayerPrefs.SetString("50000score", "yes");
    }

    public bool get50000ScoresAchived()
    {
        if (PlayerPrefs.HasKey("50000score"))
        {
            return true;
        }
        return false;
    }

    public void set5GamesAchived()
    {
        PlayerPrefs.SetString("5games", "yes");
    }

    public bool get5GamesAchived()
    {
        if (PlayerPrefs.HasKey("5games"))
        {
            return true;
        }
        return false;
    }

    public void set25GamesAchived()
    {
        PlayerPrefs.SetString("25games", "yes");
    }

    public bool get25GamesAchived()
    {
        if (PlayerPrefs.HasKey("25games"))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Read-modify-write on an int. A missing key counts as 0, so a first call with 3 stores 3. A
    /// negative num lowers the total, and no bound is applied.
    /// </summary>
    public void addCheckedNum(int num)
    {
        int tempNum = getCurrentCheckedNum();
        tempNum += num;
        PlayerPrefs.SetInt("checkedNum", tempNum);
    }

    public int getCurrentCheckedNum()
    {
        if (PlayerPrefs.HasKey("checkedNum"))
        {
            return PlayerPrefs.GetInt("checkedNum");
        }
        return 0;
    }

    /// <summary>
    /// Uses the same accumulate pattern as addCheckedNum, kept under gamesNum. The 5, 25 and 100
    /// games flags are separate keys that this counter does not set.
    /// </summary>
    public void addPlayGamesNum(int num)
    {
        int tempNum = getCurrentPlayGamesNum();
        tempNum += num;
        PlayerPrefs.SetInt("gamesNum", tempNum);
    }

    public int getCurrentPlayGamesNum()
    {
        if (PlayerPrefs.HasKey("gamesNum"))
        {
            return PlayerPrefs.GetInt("gamesNum");
        }
        return 0;
    }

    public void set100GamesAchived()
    {
        PlayerPrefs.SetString("100games", "yes");
    }

    public bool get100GamesAchived()
    {
        if (PlayerPrefs.HasKey("100games"))
        {
            return true;
        }
        return false;
    }

    public void set50BpsAchived()
    {
        PlayerPrefs.SetString("50bps", "yes");
    }

    public bool get50BpsAchived()
    {
        if (PlayerPrefs.HasKey("50bps"))
        {
            return true;
        }
        return false;
    }

    public void set300PowerAchived()
    {
        PlayerPrefs.SetString("300power", "yes");
    }

    public bool get300PowerAchived()
    {
        if (PlayerPrefs.HasKey("300power"))
        {
            return true;
        }
        return false;
    }

    public void set500CoinsAchived()
    {
        PlayerPrefs.SetString("500coins", "yes");
    }

    public bool get500CoinsAchived()
    {
        if (PlayerPrefs.HasKey("500coins"))
        {
            return true;
        }
        return false;
    }

    public void set1000BallsBlastAchived()
    {
        PlayerPrefs.SetString("1000ballsblast", "yes");
    }

    public bool get1000BallsBlastAchived()
    {
        if (PlayerPrefs.HasKey("1000ballsblast"))
        {
            return true;
        }
        return false;
    }

    public void set10000BallsBlastAchived()
    {
        PlayerPrefs.SetString("10000ballsblast", "yes");
    }

    public bool get10000BallsBlastAchived()
    {
        if (PlayerPrefs.HasKey("10000ballsblast"))
        {
            return true;
        }
        return false;
    }

    public void set1DayAchived()
    {
        PlayerPrefs.SetString("1day", "yes");
    }

    public bool get1DayAchived()
    {
        if (PlayerPrefs.HasKey("1day"))
        {
            return true;
        }
        return false;
    }

    public void set3DaysAchived()
    {
        PlayerPrefs.SetString("3days", "yes");
    }

    public bool get3DaysAchived()
    {
        if (PlayerPrefs.HasKey("3days"))
        {
            return true;
        }
        return false;
    }

    public void set7DaysAchived()
    {
        PlayerPrefs.SetString("7days", "yes");
    }

    public bool get7DaysAchived()
    {
        if (PlayerPrefs.HasKey("7days"))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Stored as a float, so whole-number totals above 2^24 (16,777,216) can no longer all be held
    /// exactly. Returns 0 until addBlastBallNum first writes the key.
    /// </summary>
    public float getBlastBallNum()
    {
        if (PlayerPrefs.HasKey("blastballnum"))
        {
            return PlayerPrefs.GetFloat("blastballnum");
        }
        return 0.0f;
    }

    public void addBlastBallNum(float num)
    {
        float tempNum = getBlastBallNum();
        tempNum += num;
        PlayerPrefs.SetFloat("blastballnum", tempNum);
    }

    /// <summary>
    /// Returns 0 when no check-in day has been stored.
    /// </summary>
    public int getLastCheckInDayOfYear()
    {
        if (PlayerPrefs.HasKey("lastCheckin"))
        {
            return PlayerPrefs.GetInt("lastCheckin");
        }
        return 0;
    }

    public void setCheckInDayOfYear(int day)
    {
        PlayerPrefs.SetInt("lastCheckin", day);
    }

    public void setDailyRecord(string record)
    {
        PlayerPrefs.SetString("dailyRecord", record);
    }

    /// <summary>
    /// When unset, returns the string "0" rather than a null reference.
    /// </summary>
    public string getDailyRecord()
    {
        if (PlayerPrefs.HasKey("dailyRecord"))
        {
            return PlayerPrefs.GetString("dailyRecord");
        }
        return "0";
    }

    /// <summary>
    /// When unset, returns the four-letter text "null", not a null reference, so callers must
    /// compare against that string.
    /// </summary>
    public string getDailyRecordDay()
    {
        if (PlayerPrefs.HasKey("dailyRecordDay"))
        {
            return PlayerPrefs.GetString("dailyRecordDay");
        }
        return "null";
    }

    public void setDailyRecordDay(string date)
    {
        PlayerPrefs.SetString("dailyRecordDay", date);
    }

    public void setRandomPlayerSkin(bool tag)
    {
        if (tag)
        {
            PlayerPrefs.SetString("randomPlayerSkin", "yes");
        }
        else
        {
            PlayerPrefs.SetString("randomPlayerSkin", "no");
        }
    }

    /// <summary>
    /// Only the exact string "yes" counts; a missing key or "no" gives false. isRandomSkin,
    /// getMobileIsShake and hasNewSkin read their keys the same way.
    /// </summary>
    public bool isRandomPlayerSkin()
    {
        if (PlayerPrefs.HasKey("randomPlayerSkin"))
        {
            if (PlayerPrefs.GetString("randomPlayerSkin") == "yes")
                return true;
            return false;
        }
        return false;
    }

    public void setRandomSkin(bool tag)
    {
        if (tag)
        {
            PlayerPrefs.SetString("randomSkin", "yes");
        }
        else
        {
            PlayerPrefs.SetString("randomSkin", "no");
        }
    }

    public bool isRandomSkin()
    {
        if (PlayerPrefs.HasKey("randomSkin"))
        {
            if (PlayerPrefs.GetString("randomSkin") == "yes")
                return true;
            return false;
        }
        return false;
    }

    /// <summary>
    /// On a first read with no PlayerSkin key, this unlocks player skin 0 and selects it, so from
    /// then on skin 0 is both owned and current. The unlocked count is left to
    /// getCurrentLockedPlayerSkinNum.
    /// </summary>
    public int getCurrentPlayerSkin()
    {
        if (PlayerPrefs.HasKey("PlayerSkin"))
        {
            return PlayerPrefs.GetInt("PlayerSkin");
        }
        setLockedPlayerSkin(0);
        setCurrentPlayerSkin(0);
        return 0;
    }

    public void setCurrentPlayerSkin(int tag)
    {
        PlayerPrefs.SetInt("PlayerSkin", tag);
    }

    /// <summary>
    /// The count is stored apart from the per-tag playerskinN keys and is never derived from them.
    /// Pair this call with setLockedPlayerSkin to keep the two in step.
    /// </summary>
    public void addLockedPlayerSkinNum(int num)
    {
        int tempNum = getCurrentLockedPlayerSkinNum();
        tempNum += num;
        PlayerPrefs.SetInt("lockedPlayerSkinNum", tempNum);
    }

    /// <summary>
    /// Builds one key per tag; for example, tag 3 checks playerskin3. The key's presence alone
    /// means unlocked, and only setLockedPlayerSkin creates these keys here.
    /// </summary>
    public bool isLockedPlayerSkin(int tag)
    {
        string key = "playerskin" + tag.ToString();
        if (PlayerPrefs.HasKey(key))
            return true;

        return false;
    }

    /// <summary>
    /// The first read stores 1 and returns it, so addLockedPlayerSkinNum(1) on a fresh profile
    /// yields 2.
    /// </summary>
    public int getCurrentLockedPlayerSkinNum()
    {
        if (PlayerPrefs.HasKey("lockedPlayerSkinNum"))
        {
            return PlayerPrefs.GetInt("lockedPlayerSkinNum");
        }
        PlayerPrefs.SetInt("lockedPlayerSkinNum", 1);
        return 1;
    }

    public void setLockedPlayerSkin(int tag)
    {
        string key = "playerskin" + tag.ToString();
        PlayerPrefs.SetString(key, "yes");
    }

    public void setPlayerPrice(float price)
    {
        PlayerPrefs.SetFloat("PlayerPrice", price);
    }

    /// <summary>
    /// Defaults to 50 and saves that value on first read. After that, only setPlayerPrice changes
    /// it.
    /// </summary>
    public float getPlayerPrice()
    {
        if (PlayerPrefs.HasKey("PlayerPrice"))
        {
            return PlayerPrefs.GetFloat("PlayerPrice");
        }
        setPlayerPrice(50);
        return 50;
    }

    /// <summary>
    /// Same first-read setup as getCurrentPlayerSkin, but it uses the Skin selection and skinN
    /// unlock keys, which are separate from the player-skin keys.
    /// </summary>
    public int getCurrentSkin()
    {
        if (PlayerPrefs.HasKey("Skin"))
        {
            return PlayerPrefs.GetInt("Skin");
        }
        setCurrentSkin(0);
        setLockedSkin(0);
        return 0;
    }

    public void addLockedSkinNum(int num)
    {
        int tempNum = getCurrentLockedSkinNum();
        tempNum += num;
        PlayerPrefs.SetInt("lockedSkinNum", tempNum);
    }

    /// <summary>
    /// This counter is independent of lockedPlayerSkinNum but likewise starts at 1 on first read.
    /// </summary>
    public int getCurrentLockedSkinNum()
    {
        if (PlayerPrefs.HasKey("lockedSkinNum"))
        {
            return PlayerPrefs.GetInt("lockedSkinNum");
        }
        PlayerPrefs.SetInt("lockedSkinNum", 1);
        return 1;
    }

    public void setCurrentSkin(int tag)
    {
        PlayerPrefs.SetInt("Skin", tag);       
    }

    public void setLockedSkin(int tag)
    {
        string key = "skin" + tag.ToString();
        PlayerPrefs.SetString(key, "yes");
    }

    /// <summary>
    /// Tag 2 checks the key skin2, which differs from playerskin2, so skins and player skins unlock
    /// independently.
    /// </summary>
    public bool isLockedSkin(int tag)
    {
        string key = "skin" + tag.ToString();
        if (PlayerPrefs.HasKey(key))
            return true;

        return false;
    }

    /// <summary>
    /// isNoads checks only that this key exists, so any string stored here, whatever its text,
    /// makes isNoads return true.
    /// </summary>
    public void setNoAds(string tag)
    {

        PlayerPrefs.SetString("noads", tag);
        

    }

    public bool isNoads()
    {

        if (PlayerPrefs.HasKey("noads"))
        {

            return true;

        }

        return false;

    }

    /// <summary>
    /// Returns the saved seconds string, or the text "null" when nothing has been saved.
    /// </summary>
    public string getQuitTimeStamp()
    {


        if (PlayerPrefs.HasKey("timeStamp"))
        {

            return PlayerPrefs.GetString("timeStamp");

        }



        return "null";

    }



    /// <summary>
    /// Gives whole seconds since the Unix epoch as a decimal string. Convert.ToInt64 rounds the
    /// fraction to the nearest integer, ties to even, rather than truncating: 41.6 seconds becomes
    /// "42".
    /// </summary>
    public string getCurrentTimeStamp()
    {

        return Convert.ToInt64((DateTime.UtcNow - DateTime.UnixEpoch).TotalSeconds).ToString();

    }



    /// <summary>
    /// Stores whatever string it is given. Passing getCurrentTimeStamp output keeps it in the same
    /// seconds format that getQuitTimeStamp hands back.
    /// </summary>
    public void setQuitTimeStamp(string timeStamp)
    {

        PlayerPrefs.SetString("timeStamp", timeStamp);

    }

    public void setVibrateOn(bool tag)
    {

        if (tag)
        {

            PlayerPrefs.SetString("vibrate", "on");

        }

        else
        {

            PlayerPrefs.SetString("vibrate", "off");

        }

    }



    /// <summary>
    /// Unlike the yes/no flags, a missing key means on. Once the key is set, only the exact string
    /// "on" gives true. getAudioOn behaves the same way for the audio key.
    /// </summary>
    public bool getVibrateOn()
    {

        if (PlayerPrefs.HasKey("vibrate"))
        {

            if (PlayerPrefs.GetString("vibrate") == "on")
                return true;

            return false;

        }

        return true;

    }

    public void setAudioOn(bool tag)
    {

        if (tag)
        {

            PlayerPrefs.SetString("audio", "on");

        }

        else
        {

            PlayerPrefs.SetString("audio", "off");

        }

    }



    public bool getAudioOn()
    {

        if (PlayerPrefs.HasKey("audio"))
        {

            if (PlayerPrefs.GetString("audio") == "on")
                return true;

            return false;

        }

        return true;

    }

    /// <summary>
    /// Each upgrade stat stores its default on first read: fire speed 1, fire power 10, coins rate
    /// 10 and offline earning 10. Later values come only from the matching setter.
    /// </summary>
    public float getFireSpeed()
    {
        if (PlayerPrefs.HasKey("fireSpeed"))
        {
            return PlayerPrefs.GetFloat("fireSpeed");
        }
        setFireSpeed(1.0f);
        return 1.0f;
    }

    public void setFireSpeed(float speed)
    {
        PlayerPrefs.SetFloat("fireSpeed", speed);
    }

    public float getFirePower()
    {
        if (PlayerPrefs.HasKey("firePower"))
        {
            return PlayerPrefs.GetFloat("firePower");
        }
        setFirePower(10.0f);
        return 10;
    }

    public void setFirePower(float power)
    {
        PlayerPrefs.SetFloat("firePower", power);        
    }

    public void setCoinsRate(float rate)
    {
        PlayerPrefs.SetFloat("coinsRate", rate);
    }

    public float getCoinsRate()
    {
        if (PlayerPrefs.HasKey("coinsRate"))
        {
            return PlayerPrefs.GetFloat("coinsRate");
        }
        setCoinsRate(10);
        return 10;
    }

    public void setOfflineEaring(float earing)
    {
        PlayerPrefs.SetFloat("offlineEaring", earing);
    }

    public float getOfflineEaring()
    {
        if (PlayerPrefs.HasKey("offlineEaring"))
        {
            return PlayerPrefs.GetFloat("offlineEaring");
        }
        setOfflineEaring(10);
        return 10;
    }
/// <summary>
/// A missing key gives false here, whereas vibrate and audio default to on.
/// </summary>
public bool getMobileIsShake()
    {
        if (PlayerPrefs.HasKey("isShake"))
        {
            if (PlayerPrefs.GetString("isShake") == "yes")
                return true;
            return false;
        }
        return false;
    }

    public void setFireSpeedPrice(float price)
    {
        PlayerPrefs.SetFloat("FireSpeedPrice", price);
    }

    /// <summary>
    /// Each upgrade price in this group starts at 1, is saved on first read, and changes only
    /// through its setter.
    /// </summary>
    public float getFireSpeedPrice()
    {
        if (PlayerPrefs.HasKey("FireSpeedPrice"))
        {
            return PlayerPrefs.GetFloat("FireSpeedPrice");
        }
        setFireSpeedPrice(1);
        return 1;
    }

    public void setFirePowerPrice(float price)
    {
        PlayerPrefs.SetFloat("FirePowerPrice", price);
    }

    public float getFirePowerPrice()
    {
        if (PlayerPrefs.HasKey("FirePowerPrice"))
        {
            return PlayerPrefs.GetFloat("FirePowerPrice");
        }
        setFirePowerPrice(1);
        return 1;
    }

    public void setCoinsRatePrice(float price)
    {
        PlayerPrefs.SetFloat("CoinsRatePrice", price);
    }

    public float getCoinsRatePrice()
    {
        if (PlayerPrefs.HasKey("CoinsRatePrice"))
        {
            return PlayerPrefs.GetFloat("CoinsRatePrice");
        }
        setCoinsRatePrice(1);
        return 1;
    }

    public void setOfflineEaringPrice(float price)
    {
        PlayerPrefs.SetFloat("OfflineEaringPrice", price);
    }

    public float getOfflineEaringPrice()
    {
        if (PlayerPrefs.HasKey("OfflineEaringPrice"))
        {
            return PlayerPrefs.GetFloat("OfflineEaringPrice");
        }
        setOfflineEaringPrice(1);
        return 1;
    }

    public void setMobileShake(bool tag)
    {
        if (tag)
        {
            PlayerPrefs.SetString("isShake", "yes");
        }
        else
        {
            PlayerPrefs.SetString("isShake", "no");
        }
    }

    public void setBestScore(float score)
    {
        PlayerPrefs.SetFloat("bestScore", score);
    }

    /// <summary>
    /// There is no HasKey check: Unity's GetFloat returns 0 for a missing key, so a new profile
    /// reads a best score of 0. getCoins relies on the same default.
    /// </summary>
    public float getBestScore()
    {
        return PlayerPrefs.GetFloat("bestScore");
    }

    public void setCoins(float coins)
    {
        PlayerPrefs.SetFloat("currentCoins", coins);
    }

    public float getCoins()
    {
        return PlayerPrefs.GetFloat("currentCoins");
    }

    public bool hasNewSkin()
    {
        if (PlayerPrefs.HasKey("hasNewSkin"))
        {
            if (PlayerPrefs.GetString("hasNewSkin") == "yes")
                return true;
            return false;
        }
        return false;
    }

    public void setHasNewSkin(bool tag)
    {
        if (tag)
        {
            PlayerPrefs.SetString("hasNewSkin", "yes");
        }else
        {
            PlayerPrefs.SetString("hasNewSkin", "no");
        }
    }

    /// <summary>
    /// Per-skin marker under newskinN. setSkinIsNew writes yes, setSkinIsOld writes no, and an
    /// unset tag reads as false. These markers are independent of the global hasNewSkin flag.
    /// </summary>
    public void setSkinIsNew(int tag)
    {

        string key = "newskin" + tag.ToString();
        PlayerPrefs.SetString(key, "yes");
    }

    public bool checkSkinIsNew(int tag)
    {

        string key = "newskin" + tag.ToString();
        if (PlayerPrefs.HasKey(key))
        {
            if (PlayerPrefs.GetString(key) == "yes")
                return true;
            return false;
        }
        return false;
    }

    public void setSkinIsOld(int tag)
    {
        string key = "newskin" + tag.ToString();
        PlayerPrefs.SetString(key, "no");
    }
   

    /// <summary>
    /// The level is stored as a float and reads as 0 until setCurrentLevel first runs.
    /// </summary>
    public float getCurrentLevel()
    {

        if (PlayerPrefs.HasKey("currentLevel"))
        {
            return PlayerPrefs.GetFloat("currentLevel");
        }
        return 0;

    }



    /// <summary>
    /// Takes no argument and advances the stored level by exactly one, so the first call moves it
    /// from 0 to 1.
    /// </summary>
    public void setCurrentLevel()
    {

        float currentLevel = getCurrentLevel();

        currentLevel++;

        PlayerPrefs.SetFloat("currentLevel", currentLevel);

    }

    /// <summary>
    /// Block count grows linearly with the level. Level 0 gives 1 × 1.4729 + 19.245 = 20.7179,
    /// which rounds up to 21. Level 10 gives 11 × 1.4729 + 19.245 = 35.4469, which rounds up to 36.
    /// </summary>
    public int getCurrentLevelBlocks()
    {
        float currentLevel = getCurrentLevel();
        double blocks = (currentLevel + 1) * 1.4729 + 19.245;
        // Mathf.Ceil rounds any fraction up, so a level never gets fewer blocks than the formula's
        // exact value.
        return (int)Mathf.Ceil((float)blocks);
    }

}
