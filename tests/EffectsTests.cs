/*
 * Checks the sound, vibration, particle, shadow and skin-prop effects against the scene that
 * SceneTest rebuilds before each test, so each test starts with PlayerPrefs cleared, the Macros
 * counters at zero and no vibrations. Tests call the AudioManager, ParticleManager, GameController
 * and SkinAnimation singletons directly. They then advance time with Step, which runs host frames
 * of 1/60 second, and read back positions, play state, clip names or clones found by their
 * "(Clone)" name. The scene is one static object, so tests run one at a time and state such as the
 * current skin lasts only until the next test's constructor.
 */
using System;
using System.Linq;
using System.Reflection;
using DG.Tweening;
using UnityEngine;
using Xunit;

public class EffectsTests : SceneTest
{
    private static ParticleManager Particles => ParticleManager.Instance;

    [Fact]
    public void EachSoundPlaysItsClipOneFrameLater()
    {
        var audio = AudioManager.Instance;
        Step();
        audio.audioVolumeOff();
        // The order of this array matches the expected clip names below; coinHitAudio is expected
        // to play a clip named coin_hit.
        Action[] calls = { audio.shotAudio, audio.dieAudio, audio.coinAudio, audio.hitAudio, audio.exploreAudio,
            audio.upgradeAudio, audio.coinHitAudio, audio.recordAudio, audio.collectAudio };
        foreach (var call in calls)
            call();
        Assert.Empty(Scene.Audio.played);
        Step();
        Assert.Equal(new[] { "shot_audio", "die_audio", "coin_audio", "hit_audio", "explore_audio", "upgrade_audio", "coin_hit", "record_audio", "collect_audio" },
            Scene.Audio.played.Select(p => p.clip.name));
        // Volume was switched off before the calls, so every recorded play carries volume 0;
        // switching back on sets the scene's volume to 1.
        Assert.All(Scene.Audio.played, p => Assert.Equal(0, p.volume));
        audio.audioVolumeOn();
        Assert.Equal(1, Scene.Audio.volume);
    }

    [Fact]
    public void DeathVibratesTwiceOnlyWhileVibrationIsOn()
    {
        // One death vibrates once on the next frame and once more later; 0.55 s of frames is
        // enough for the second.
        AudioManager.Instance.dieAudio();
        Step();
        Assert.Equal(1, Handheld.vibrations);
        Step(0.55f);
        Assert.Equal(2, Handheld.vibrations);

        // With vibration switched off, a further death adds no vibration within a full second.
        GameController.GetInstance().setVibrateOn(false);
        AudioManager.Instance.dieAudio();
        Step(1);
        Assert.Equal(2, Handheld.vibrations);
    }

    [Fact]
    public void ExplosionPicksItsSetBySkinAndSize()
    {
        // Size 3 on the default skin is expected to pick the dark large set, count one blast ball
        // and, a frame later, move the camera off the origin.
        Particles.ExploreParticle(new Vector3(1, 1, 0), 3);
        Assert.True(Clone("particleExploreDarkL").GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(1, GameController.GetInstance().getBlastBallNum());
        Step();
        Assert.True(Camera.main.transform.position != Vector3.zero);

        // Skin 4 uses the coloured sets: at size 2 exactly one of the four medium colours is
        // cloned, and the dark medium set is not.
        GameController.GetInstance().setCurrentSkin(4);
        Particles.ExploreParticle(new Vector3(1, 1, 0), 2);
        Assert.Single(new[] { "Orange", "Purple", "Blue", "Yellow" }, c => Clone("particleExplore" + c + "M"));
        Assert.False(Clone("particleExploreDarkM"));
    }

    [Fact]
    public void SkinEightAddsAWidenedPaintSplat()
    {
        GameController.GetInstance().setCurrentSkin(8);
        // Skin 8 at size 1 still plays the dark medium set and adds exactly one of eight paint
        // clones, stretched to 1.5 on x and z at the explosion point.
        Particles.ExploreParticle(new Vector3(2, 1, 0), 1);
        Assert.True(Clone("particleExploreDarkM"));
        var paint = Enumerable.Range(0, 8).Select(i => Clone("particlePaints" + i)).Single(p => p);
        Assert.Equal(new Vector3(1.5f, 1, 1.5f), paint.transform.localScale);
        Assert.Equal(new Vector3(2, 1, 0), paint.transform.position);
    }

    [Fact]
    public void SceneEffectsMovePlayAndStop()
    {
        Particles.startMountainSmoke(10);
        Particles.startAchivementParticle(new Vector3(1, 2, 0));
        Particles.startNewRecordParticle(new Vector3(3, 4, 0));
        Particles.startCollectParticle(5);
        Particles.startFireFlashAnimation(new Vector3(6, 7, 0));
        ParticleSystem[] effects = { Particles.mountainSmokeParticle, Particles.achivementParticle, Particles.newRecordParticle, Particles.collectParticle };
        // Mountain smoke is expected at the fixed point (0, 3.545, 0) despite the argument 10. The
        // collect effect takes y from its argument 5, and the other two sit at the points passed.
        Assert.Equal(new[] { new Vector3(0, 3.545f, 0), new Vector3(1, 2, 0), new Vector3(3, 4, 0), new Vector3(0, 5, 0) }, effects.Select(e => e.transform.position));
        Assert.True(effects.All(e => e.isPlaying) && Particles.particleFireFlash.isPlaying);
        Particles.stopMountainSmoke();
        Particles.stopAchivementParticle();
        Particles.stopNewRecordParticle();
        Particles.stopCollectParticle();
        Assert.DoesNotContain(effects, e => e.isPlaying);

        var camera = Camera.main.transform;
        // The camera is tweened toward x = 100 over 10 s, about 10 units a second. Still being
        // below 1 after another second means the smoke's shake ended that move and left the camera
        // near where it started.
        camera.DOMoveX(100, 10);
        Step();
        Particles.SmokeParticle(new Vector2(8, 9));
        Assert.Equal(new Vector3(8, 9, 0), Particles.ParticleSmoke.transform.position);
        Step(1);
        Assert.True(camera.position.x < 1, "the camera's move was killed and the shake ended where it began");
    }

    [Fact]
    public void ShadowStaysOnTheGroundBelowMinusOneAndHidesAbove()
    {
        // The ball starts below y = -1 and falls fast. A frame later its shadow is pinned at y =
        // -2.7 under the ball's x, its 40 degree tilt reset to 0, and its alpha set to 0.2 with
        // red 0.
        var ball = Scene.Spawn(0, "3", new Vector3(2, -2, 0));
        ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -10);
        var shadow = ball.transform.Find("shadowObj");
        shadow.eulerAngles = new Vector3(0, 0, 40);
        Step();
        Assert.Equal(new Vector3(2, -2.7f, 0), shadow.position);
        Assert.Equal(0, shadow.eulerAngles.z, 3);
        Assert.Equal(0.2f, shadow.GetComponent<SpriteRenderer>().color.a, 4);
        Step();
        Assert.Equal((0, 0.2f), (shadow.GetComponent<SpriteRenderer>().color.r, shadow.GetComponent<SpriteRenderer>().color.a));

        // At y = 0, above -1, the shadow's alpha drops to 0.
        ball.transform.position = new Vector3(2, 0, 0);
        Step();
        Assert.Equal(0, shadow.GetComponent<SpriteRenderer>().color.a);
    }

    [Fact]
    public void EachSkinShowsAndHidesItsOwnProps()
    {
        // Every public GameObject field of SkinAnimation counts as a prop. For skins 0 to 14,
        // enabling shows at least one prop except on skins 0, 8 and 9, which show none, and
        // disabling hides them all.
        var props = typeof(SkinAnimation).GetFields().Select(f => f.GetValue(SkinAnimation.Instance)).OfType<GameObject>().ToList();
        for (int skin = 0; skin <= 14; skin++)
        {
            GameController.GetInstance().setCurrentSkin(skin);
            SkinAnimation.Instance.enableSkinItems();
            Assert.Equal(skin == 0 || skin == 8 || skin == 9, !props.Any(p => p.activeInHierarchy));
            SkinAnimation.Instance.unableSkinItems();
            Assert.DoesNotContain(props, p => p.activeInHierarchy);
        }
    }

    [Fact]
    public void SkinOnePropsMoveAndRestart()
    {
        var skins = SkinAnimation.Instance;
        GameController.GetInstance().setCurrentSkin(1);
        skins.enableSkinItems();
        skins.startAnimation();
        // Skin 1 after 7.5 s: the tree has turned 7.5 degrees at one degree a second. The boat has
        // moved 6 units per 60 s from x = -3, so -3 + 0.75 = -2.25, while boat2 is still at -3.
        Step(7.5f);
        Assert.Equal(7.5f, skins.tree.transform.eulerAngles.z, 1);
        Assert.Equal(-3 + 6 * 7.5f / 60, skins.boat.transform.position.x, 2);
        Assert.Equal(-3, skins.boat2.transform.position.x);

        // Restarting puts the tree back to zero, so one frame later it reads about 1/60 degree.
        skins.restartAnimation();
        Step();
        Assert.Equal(1 / 60f, skins.tree.transform.eulerAngles.z, 1);
    }

    [Fact]
    public void DragonsAndCamelTurnBackForTheReturnLeg()
    {
        var skins = SkinAnimation.Instance;
        // Skins 3 and 4 are both started, so dragon1 and the camel run together. With camelTime 6
        // both face y = 180 just after 6 s and are back at 0 after another 6.1 s.
        skins.camelTime = 6;
        foreach (int skin in new[] { 3, 4 })
        {
            GameController.GetInstance().setCurrentSkin(skin);
            skins.enableSkinItems();
            skins.startAnimation();
        }
        Step(6.2f);
        Assert.All(new[] { skins.dragon1, skins.camel }, p => Assert.Equal(180, p.transform.eulerAngles.y, 1));
        Step(6.1f);
        Assert.All(new[] { skins.dragon1, skins.camel }, p => Assert.Equal(0, p.transform.eulerAngles.y % 360, 1));
    }

    [Fact]
    public void OtherSkinsTurnAndPlayTheirParticles()
    {
        GameController.GetInstance().setCurrentSkin(12);
        SkinAnimation.Instance.startAnimation();
        // The circle reads 180 at 2 s and 90 at 5 s, consistent with turning 90 degrees a second,
        // since 450 mod 360 = 90.
        Step(2);
        Assert.Equal(180, SkinAnimation.Instance.futureCircle.transform.eulerAngles.z, 1.0);
        Step(3);
        Assert.Equal(90, SkinAnimation.Instance.futureCircle.transform.eulerAngles.z, 1.0);
        Assert.True(Clone("futureCircleParticle").GetComponent<ParticleSystem>().isPlaying);

        GameController.GetInstance().setCurrentSkin(7);
        // Skin 7's bat particle is already playing right after startAnimation, with no frame
        // stepped.
        SkinAnimation.Instance.startAnimation();
        Assert.True(Clone("batCloudParticle").GetComponent<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void SkinTwoRocksBounceOnceAndIgnoreCallsWhileRunning()
    {
        var skins = SkinAnimation.Instance;
        GameController.GetInstance().setCurrentSkin(2);
        skins.enableSkinItems();
        skins.skin2Animation();
        // rock1 is at 2.3 half a second in. The call at 2.2 s is ignored while the bounce runs, so
        // at 2.5 s the rock is at 2. A call a second later starts a new bounce that lifts it above
        // 2.1.
        Step(0.5f);
        Assert.Equal(2.3f, skins.rock1.transform.position.y, 3);
        Step(1.7f);
        skins.skin2Animation();
        Step(0.3f);
        Assert.Equal(2, skins.rock1.transform.position.y, 3);

        Step(1);
        skins.skin2Animation();
        Step(0.3f);
        Assert.True(skins.rock1.transform.position.y > 2.1f);
    }
}
