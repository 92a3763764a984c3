/*
 * Checks the values GameController keeps in PlayerPrefs, the pointer-over-interface checks of
 * ClickOverUI and the calls of the iOS bridge. Each test runs on a freshly built scene with
 * PlayerPrefs cleared. Most tests set a value through GameController and read it back through its
 * getters or straight from PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class ProgressTests : SceneTest
{
    private static GameController Game => GameController.GetInstance();

    [Fact]
    public void SavedProgressKeepsWhatIsSet()
    {
        Game.setFirePower(250);
        // Checked numbers add up, 2 + 3 = 5, and one setCurrentLevel call leaves the level at 1.
        Game.addCheckedNum(2);
        Game.addCheckedNum(3);
        Game.setCurrentLevel();
        Assert.Equal(250, Game.getFirePower());
        Assert.Equal(5, Game.getCurrentCheckedNum());
        Assert.Equal(1, Game.getCurrentLevel());
    }

    [Fact]
    public void FirstReadsSaveTheirDefaults()
    {
        // Reading a value that was never set returns its default and also stores it, as the HasKey
        // loop checks for all thirteen keys.
        Assert.Equal(new float[] { 1, 10, 10, 10, 1, 1, 1, 1, 50 }, new[] { Game.getFireSpeed(), Game.getFirePower(), Game.getCoinsRate(),
            Game.getOfflineEaring(), Game.getFireSpeedPrice(), Game.getFirePowerPrice(), Game.getCoinsRatePrice(), Game.getOfflineEaringPrice(), Game.getPlayerPrice() });
        Assert.Equal((0, 0, 1, 1), (Game.getCurrentSkin(), Game.getCurrentPlayerSkin(), Game.getCurrentLockedSkinNum(), Game.getCurrentLockedPlayerSkinNum()));
        // isLockedSkin and isLockedPlayerSkin return true for index 0 from the start.
        Assert.True(Game.isLockedSkin(0) && Game.isLockedPlayerSkin(0));
        foreach (var key in new[] { "fireSpeed", "firePower", "coinsRate", "offlineEaring", "FireSpeedPrice", "FirePowerPrice", "CoinsRatePrice",
            "OfflineEaringPrice", "PlayerPrice", "Skin", "PlayerSkin", "lockedSkinNum", "lockedPlayerSkinNum" })
            Assert.True(PlayerPrefs.HasKey(key), key);
        // The locked-skin count starts at 1, so adding 2 gives 3.
        Game.addLockedSkinNum(2);
        Assert.Equal(3, Game.getCurrentLockedSkinNum());
    }

    [Fact]
    public void FlagsAndSwitchesReadAsTheyAreKept()
    {
        Assert.False(Game.get1000ScoresAchived());
        // Once set, the 1000-score flag still reads true after "no" is written under its key.
        Game.set1000ScoreAchived();
        PlayerPrefs.SetString("1000score", "no");
        Assert.True(Game.get1000ScoresAchived());

        Assert.True(Game.getVibrateOn() && Game.getAudioOn());
        Game.setAudioOn(false);
        // Writing "yes" under "vibrate" is expected to make getVibrateOn return false.
        PlayerPrefs.SetString("vibrate", "yes");
        Assert.False(Game.getVibrateOn() || Game.getAudioOn());
        Game.setAudioOn(true);
        Assert.True(Game.getAudioOn());

        Assert.False(Game.isNoads());
        // setNoAds("no") is expected to make isNoads true.
        Game.setNoAds("no");
        Assert.True(Game.isNoads());
    }

    [Fact]
    public void LevelsGrowTheirBlocksAndTimeIsUnixSeconds()
    {
        Assert.Equal(21, Game.getCurrentLevelBlocks());
        for (int i = 0; i < 10; i++)
            Game.setCurrentLevel();
        // Ten level-ups add 15 blocks, from 21 to 36.
        Assert.Equal(36, Game.getCurrentLevelBlocks());
        Game.addBlastBallNum(2);
        Game.addBlastBallNum(1);
        Assert.Equal(3, Game.getBlastBallNum());
        // The timestamp is Unix seconds, within one second of now.
        Assert.InRange(long.Parse(Game.getCurrentTimeStamp()) - DateTimeOffset.UtcNow.ToUnixTimeSeconds(), -1, 1);
    }

    [Fact]
    public void TouchCountsOnlyOnAnActiveInterfaceGraphic()
    {
        var events = new GameObject("EventSystem").AddComponent<EventSystem>();
        var canvas = new GameObject("Canvas").AddComponent<Canvas>();
        canvas.gameObject.AddComponent<GraphicRaycaster>();
        var button = new GameObject("Button");
        button.transform.parent = canvas.transform;
        button.transform.position = new Vector3(200, 300, 0);
        // The positive and negative checks below are consistent with a 100 by 50 rect centred on
        // (200, 300), spanning x 150 to 250 and y 275 to 325. Pointer 1 at x = 260, the point at y
        // = 330 and the point at x = 140 fall outside it.
        button.AddComponent<Text>().size = new Vector2(100, 50);
        events.pointerPositions[0] = new Vector2(240, 320);
        events.pointerPositions[1] = new Vector2(260, 320);

        var ui = ClickOverUI.Instance;
        Assert.True(ui.IsPointerOverUIObject(0) && ui.IsPointerOverUIObject(new Vector2(160, 280)) && ui.IsPointerOverUIObject(canvas, new Vector2(200, 324)));
        Assert.False(ui.IsPointerOverUIObject(1) || ui.IsPointerOverUIObject(new Vector2(200, 330)) || ui.IsPointerOverUIObject(canvas, new Vector2(140, 300)));
        // Once the button is inactive, pointer 0 no longer hits any graphic.
        button.SetActive(false);
        Assert.False(ui.IsPointerOverUIObject(0));
    }

    [Fact]
    public void IosBridgeReachesTheNativeSideOnlyOnIPhone()
    {
        // callIOS runs once on the host's own platform, then all three calls run as IPhonePlayer.
        // The test passes if nothing throws, and finally restores the platform for later tests.
        var own = Application.platform;
        try
        {
            UnitySendToiOS.callIOS();
            Application.platform = RuntimePlatform.IPhonePlayer;
            UnitySendToiOS.callIOS();
            UnitySendToiOS.initInterstitial();
            UnitySendToiOS.showInterstitial();
        }
        finally
        {
            Application.platform = own;
        }
    }
}
