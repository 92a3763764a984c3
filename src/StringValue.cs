/*
 * Holds the game's fixed English text as public static strings, read by name without an instance
 * even though the class derives from MonoBehaviour. The fields are not readonly, so any code can
 * replace a text at run time.
 */
using UnityEngine;

public class StringValue : MonoBehaviour
{
    /// <summary>
    /// Labels for the tutorial, upgrade, offline-earnings, record, bonus and skin screens.
    /// </summary>
    public static string TutorialTitle = "Tutorial";
    public static string TutotialText1 = "Swip player to shot  the falling balls. Tap to next…";
    public static string TutorialText2 = "Here, upgrade your skills to have more fun!";
    public static string SwipeToShoot = "Swipe to SHOOT";
    public static string FireSpeed = "Fire Speed"; 
    public static string FireSpeedUnit = "Bullets/s";
    public static string Upgrade = "Upgrade";
    public static string FirePower = "Fire Power";
    public static string Coins = "Coins";
    public static string OfflineEaring = "Offline Earing";
    public static string Continue = "Continue";
    public static string TapToSkip = "Tap to skip";
    public static string BestScore = "Best Score";
    public static string NewRecord = "New Record";
    public static string DailyRecord = "Daily Record";
    public static string SessionRecord = "Session Record";
    public static string Bonus = "Bonus";
    public static string Claim = "Claim";
    public static string TapToReplay = "Tap to replay";
    public static string Skins = "Skins";
    public static string Random = "Random";
    public static string Players = "Players";
    public static string Unlock = "Unlock";
    /// <summary>
    /// Title, subtitle and two button texts for the offline-earnings panel; the subtitle carries no
    /// amount itself.
    /// </summary>
    public static string OfflineEaringTitle = "while you were away…";
    public static string OfflineEaringSubTitle = "You earned";
    public static string OfflineEaringCollect = "Collect";
    public static string OfflineEaringDoubleCollect = "Double Collect";
    public static string NewSkinUnLocked = "New Skin Unlocked!";

    /// <summary>
    /// Goal texts. The numbers in them, such as 5 games, 50 bps or 1000 balls, are only text, and
    /// nothing in this class checks those goals.
    /// </summary>
    public static string InstallGame = "Install BallsBlast";
    public static string Play5Games = "Play 5 games!";
    public static string Play25Games = "Play 25 games!";
    public static string Get1000Scores = "Get 1000 scores!";
    public static string UpGradeFireSpeedTo50 = "Upgrade fire speed to 50 bps";
    public static string UpgradeFirePowerTo300 = "Upgrade fire power to 300";
    public static string Blast1000Balls = "Blast 1000 balls!";
    public static string UpgradeCoinTo500 = "Upgrade coin rate to 500!";
    public static string Blast10000Balls = "Blast 10000 balls!";
    public static string Get25000Scores = "Get 25000 scores";

    public static string Get50000Scores = "Get 50000 scores";
    public static string Play100Games = "Play 100 games";
    public static string Checked2Days = "Checked 2 days";
    public static string Checked3Days = "Checked 3 days";
    public static string Checked7Days = "Checked 7 days";
}
