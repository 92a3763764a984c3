/*
 * Checks what happens when a shot from Scene.Fire meets a ball. The number kept in the ball's Text
 * and shown in its TextMeshPro label drops, score and blast counts change, a small ball bursts
 * into a coin and a larger one splits in two. Each test sets the fire power, spawns a ball with
 * Scene.Spawn, fires at it and steps at least one frame before asserting.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShotTests : SceneTest
{
    private static string Label(GameObject ball) => ball.GetComponentInChildren<TextMeshPro>().text;

    private static GameObject[] Balls(string tag) => GameObject.FindGameObjectsWithTag(tag);

    [Fact]
    public void HitLowersNumberScoresAndShakesBall()
    {
        // At power 120 the hit takes 3 off the 5, leaving 2 in both Text and label and adding 3 to
        // the session score.
        GameController.GetInstance().setFirePower(120);
        var ball = Scene.Spawn(1, "5", new Vector3(1, 2, 0));
        ball.transform.localScale = new Vector3(2, 2, 2);

        var shot = Scene.Fire(ball);
        Step();

        Assert.True(shot == null);
        Assert.Equal("2", ball.GetComponent<Text>().text);
        Assert.Equal("2", Label(ball));
        Assert.Equal(3, Macros.GetInstance().sessionScore);
        // 0.1 s after the hit the ball, spawned at scale 2, shows an x scale of 0.95.
        Step(0.1f);
        Assert.Equal(0.95f, ball.transform.localScale.x);
    }

    [Fact]
    public void SmallBallBurstsAndLargerBallSplits()
    {
        GameController.GetInstance().setFirePower(120);
        var small = Scene.Spawn(0, "2", new Vector3(1, 2, 0));
        // A hit of 3 on a ball holding 2 bursts it: a coin appears where it stood and both blast
        // counts become 1. The dark small explosion plays, explore_audio is the only sound, and
        // the camera shakes.
        Scene.Fire(small);
        Step();

        Assert.True(small == null);
        Assert.Equal(new Vector3(1, 2, 0), Clone("Coin").transform.position);
        Assert.Equal(1, Macros.GetInstance().blastBallsNum);
        Assert.Equal(1, GameController.GetInstance().getBlastBallNum());
        Assert.True(Clone("particleExploreDarkS").GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal("explore_audio", Scene.Audio.played.Single().clip.name);
        Assert.True(Camera.main.transform.position != Vector3.zero);

        var large = Scene.Spawn(2, "1", new Vector3(-1, 3, 0));
        // The Text holds 1 while the label is set to 40. Both parts come out with 40 in Text and
        // label, at the burst point, with x velocities summing to zero, and lastBlockPos records
        // that point.
        large.GetComponentInChildren<TextMeshPro>().text = "40";
        Scene.Fire(large);
        Step();

        Assert.True(large == null);
        var parts = Balls("Ball_m");
        Assert.Equal(2, parts.Length);
        Assert.All(parts, p => Assert.Equal(new Vector3(-1, 3, 0), p.transform.position));
        Assert.All(parts, p => Assert.Equal(("40", "40"), (p.GetComponent<Text>().text, Label(p))));
        Assert.Equal(0, parts.Sum(p => p.GetComponent<Rigidbody2D>().velocity.x));
        Assert.Equal(new Vector3(-1, 3, 0), Macros.GetInstance().lastBlockPos);
        Assert.True(Clone("particleExploreDarkM"));
    }

    [Fact]
    public void EdgeRemovesWhateverEnters()
    {
        var ball = Scene.Spawn(3, "9", new Vector3(0, -5, 0));
        // The trigger message is sent to the edge directly, and the ball is gone a frame later.
        Scene.Edge.SendMessage("OnTriggerEnter2D", ball.GetComponent<Collider2D>());
        Step();
        Assert.True(ball == null);
    }

    [Fact]
    public void LabelShowsThousandsOnlyAboveOneThousand()
    {
        GameController.GetInstance().setFirePower(150);
        var ball = Scene.Spawn(1, "2503", new Vector3(1, 1, 0));
        Scene.Fire(ball);
        Step();
        // At power 150, 2503 drops to 2500 and shows as 2.5K. 1003 drops to exactly 1000, which is
        // not above one thousand, so it shows in full.
        Assert.Equal("2.5K", Label(ball));

        ball.GetComponent<Text>().text = "1003";
        Scene.Fire(ball);
        Step();
        Assert.Equal("1000", Label(ball));
    }

    [Fact]
    public void LookFollowsTheNumbersBandAndBloodTheLookBefore()
    {
        GameController.GetInstance().setFirePower(50);
        var ball = Scene.Spawn(1, "18", new Vector3(1, 3, 0));
        // The ball starts with look 3, so the blood played is particleBlood3, placed 0.475 below
        // the ball's centre.
        ball.GetComponent<SpriteRenderer>().sprite = Scene.Player.sprites[3];
        Scene.Fire(ball);
        Step();

        // 17 is just above eight tenths of 21 blocks: the top look.
        Assert.Same(Scene.Player.sprites[6], ball.GetComponent<SpriteRenderer>().sprite);
        var blood = Clone("particleBlood3");
        Assert.True(blood.GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(new Vector3(1, 3 - 0.95f / 2, 0), blood.transform.position);

        // Skin 9 switches the looks to sprites2.
        GameController.GetInstance().setCurrentSkin(9);
        Scene.Fire(ball);
        Step();
        // 16 lies in the band from 12.6 to 16.8.
        Assert.Same(Scene.Player.sprites2[5], ball.GetComponent<SpriteRenderer>().sprite);

        ball.GetComponent<Text>().text = "9";
        Scene.Fire(ball);
        Step();
        // 8 lies in the band from 6.3 to 8.4.
        Assert.Same(Scene.Player.sprites2[3], ball.GetComponent<SpriteRenderer>().sprite);
        // The look before this hit was 5, so this blood is particleBlood5.
        Assert.True(Clone("particleBlood5"));
    }

    [Fact]
    public void NoPowerLeavesTheNumber()
    {
        // With power 0 the hit takes nothing off and scores nothing.
        GameController.GetInstance().setFirePower(0);
        var ball = Scene.Spawn(1, "5", new Vector3(1, 1, 0));
        Scene.Fire(ball);
        Step();
        Assert.Equal("5", ball.GetComponent<Text>().text);
        Assert.Equal(0, Macros.GetInstance().sessionScore);
    }

    [Fact]
    public void ShotMeetingFireOnlyLogs()
    {
        var other = Object.Instantiate(Scene.Shot);
        // A shot fired at another shot leaves both objects in place.
        var shot = Scene.Fire(other);
        Step();
        Assert.True(shot && other);
    }

    [Fact]
    public void SplitAtTheLastSplitPlaceSplitsNothingButStillBlasts()
    {
        GameController.GetInstance().setFirePower(120);
        var ball = Scene.Spawn(1, "1", new Vector3(2, 2, 0));
        // When lastBlockPos equals the ball's position, the ball stays and no Ball_s parts appear.
        // The blast count still rises and exactly one sound plays.
        Macros.GetInstance().lastBlockPos = new Vector3(2, 2, 0);
        Scene.Fire(ball);
        Step();

        Assert.True(ball);
        Assert.Empty(Balls("Ball_s"));
        Assert.Equal(1, Macros.GetInstance().blastBallsNum);
        Assert.Single(Scene.Audio.played);
    }
}
