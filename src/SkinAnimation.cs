/*
 * Shows and animates the scenery of the current skin, reading the skin ID from GameController each
 * time one of the four public dispatchers runs. enableSkinItems switches a skin's objects on and
 * records their starting positions in the shared originPos fields. startAnimation then builds that
 * skin's DOTween sequences, or spawns its particle copies, from those positions. restartAnimation
 * rewinds the stored sequences, and unableSkinItems switches the objects off. Several skins reuse
 * the originPos fields, so enable must run for the same skin before its animation is built. Skin
 * IDs 8, 9 and any other unlisted value match no branch and do nothing.
 */
using UnityEngine;
using DG.Tweening;

public class SkinAnimation : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to whichever instance woke last, so other code can reach it without holding a
    /// reference.
    /// </summary>
    public static SkinAnimation Instance { get; set; }

    private string TAG = "animation";

    //skin2
    public GameObject man1;
    public GameObject man2;
    public GameObject rock1;
    public GameObject rock2;
    private Sequence rock2Seq;
    /// <summary>
    /// True from the moment the rock run is built until its final callback. It stops a second run
    /// being built over a live one and tells restartAnimation whether a run still exists.
    /// </summary>
    private bool playing = false;
    /// <summary>
    /// Starting positions captured by the enable methods. Which object each one holds depends on
    /// the skin: originPos holds rock1, dragon1, orang, camel or cobweb; originPos2 holds rock2,
    /// the first boat, dragon2 or spider; originPos3 holds the second boat.
    /// </summary>
    private Vector3 originPos = new Vector3();
    private Vector3 originPos2 = new Vector3();

    private Vector3 originPos3 = new Vector3();
    //skin1
    public GameObject tree;
    public GameObject boat;
    public GameObject boat2;
    public GameObject island;
    private Quaternion originRot = new Quaternion();
    private Sequence rock1Seq;
    private Sequence treeSeq;
    private Sequence boatSeq;

    private Sequence boatSeq2;
    /// <summary>
    /// Seconds for each boat leg and each boat pause; skin1Animation shows how it sets the loop
    /// length.
    /// </summary>
    public int boatTime = 60;
    //skin4
    public GameObject dragon1;
    public GameObject dragon2;
    public GameObject terron;
    public GameObject egg;
    /// <summary>
    /// Seconds for one flight leg of each dragon.
    /// </summary>
    public int dragon1Time = 6;
    public int dragon2Time = 8;

    private Sequence dragon1Seq;
    private Sequence dragon2Seq;
    private Sequence eggSeq;

    //skin5
    public GameObject orang;
    public GameObject bush;
    public int orangTime = 2;
    private Sequence orangSeq;

    //skin3
    public GameObject pyramid;
    public GameObject camel;
    public int camelTime = 100;
    private Sequence camelSeq1;

    //skin6
    public GameObject spider;
    public GameObject cobweb;
    public int spiderTime = 2;
    public int cobwebTime = 5;

    private Sequence spiderSeq;
    private Sequence cobwebSeq;

    //skin7
    public GameObject castle;
    public ParticleSystem batCloudParticle;

    //skin10
    public ParticleSystem flowerParticle;
    public GameObject japEnv;

    //skin11 
    public GameObject iceLand;

    //skin12
    public GameObject futureCircle;
    private Sequence circleSeq;
    public ParticleSystem futureCircleParticle;

    //skin13
    public GameObject framer;
    public GameObject moulan;
    public GameObject moulanWheel;
    private Sequence moulanWheelSeq;

    //skin14
    public GameObject temple;
    public GameObject eagle;


    void Awake()
    {
        Instance = this;
    }

    void Start()
    {

    }

    /// <summary>
    /// Picks the skin with an if-else chain on the ID; ID 0 returns at once.
    /// </summary>
    public void enableSkinItems()
    {
        int skinID = GameController.GetInstance().getCurrentSkin();

        if (skinID == 0)
            //default skin
            return;
        else if (skinID == 1)
            enableSkin1Items();
        else if (skinID == 2)
            enableSkin2Items();
        else if (skinID == 3)
            enableSkin3Items();
        else if (skinID == 4)
            enableSkin4Items();
        else if (skinID == 5)
            enableSkin5Items();
        else if (skinID == 6)
            enableSkin6Items();
        else if (skinID == 7)
            enableSkin7Items();
        else if (skinID == 10)
            enableSkin10Items();
        else if (skinID == 11)
            enableSkin11Items();
        else if (skinID == 12)
            enableSkin12Items();
        else if (skinID == 13)
            enableSkin13Items();
        else if (skinID == 14)
            enableSkin14Items();
    }

    /// <summary>
    /// Handles the same IDs as enableSkinItems, but only hides objects: running sequences and
    /// particle copies are left as they are.
    /// </summary>
    public void unableSkinItems()
    {
        int skinID = GameController.GetInstance().getCurrentSkin();

        if (skinID == 0)
            //default skin
            return;
        else if (skinID == 1)
            unableSkin1Items();
        else if (skinID == 2)
            unableSkin2Items();
        else if (skinID == 3)
            unableSkin3Items();
        else if (skinID == 4)
            unableSkin4Items();
        else if (skinID == 5)
            unableSkin5Items();
        else if (skinID == 6)
            unableSkin6Items();
        else if (skinID == 7)
            unableSkin7Items();
        else if (skinID == 10)
            unableSkin10Items();
        else if (skinID == 11)
            unableSkin11Items();
        else if (skinID == 12)
            unableSkin12Items();
        else if (skinID == 13)
            unableSkin13Items();
        else if (skinID == 14)
            unableSkin14Items();
    }

    /// <summary>
    /// Skin 2 gets no sequence here; its rock run starts from restartAnimation. Calling this twice
    /// for a looping skin builds a second set of sequences, and the fields then point only at the
    /// new set.
    /// </summary>
    public void startAnimation()
    {
        int skinID = GameController.GetInstance().getCurrentSkin();
        if (skinID == 0)
            //default skin
            return;
        else if (skinID == 1)
            skin1Animation();
        else if (skinID == 2)
        {
        }
        else if (skinID == 3)
        {
            skin3Aimation();
        }
        else if (skinID == 4)
        {
            skin4Aimation();
        }
        else if (skinID == 5)
        {
            skin5Aimation();
        }
        else if (skinID == 6)
        {
            skin6Aimation();
        }
        else if (skinID == 7)
        {
            skin7Aimation();
        }
        else if (skinID == 10)
        {
            skin10Animation();
        }
        else if (skinID == 11)
        {
            skin11Animation();
        }
        else if (skinID == 12)
        {
            skin12Animation();
        }
        else if (skinID == 13)
        {
            skin13Animation();
        }
        else if (skinID == 14)
        {
            skin14Animation();
        }
    }

    public void FixedUpdate()
    {

    }

    //--------------------------------------------------------------------------

    public void skin2Animation()
    {
        if (!playing)
        {
            playing = true;

            // Append chains the steps one after another, so the run lasts 0.5 + 0.5 + 0.5 + 0.08 +
            // 0.5 + 0.08 + 1 = 3.16 s.
            rock1Seq = DOTween.Sequence();
            // Each rock lifts 0.3 units above the y recorded by enableSkin2Items, rock1 first and
            // then rock2.
            rock1Seq.Append(rock1.transform.DOMoveY(originPos.y + 0.3f, 0.5f).SetEase(Ease.OutSine));
            rock1Seq.Append(rock2.transform.DOMoveY(originPos2.y + 0.3f, 0.5f).SetEase(Ease.OutSine));
            // OutBack overshoots past the resting y before settling, and the short fading z-shake
            // that follows reads as an impact.
            rock1Seq.Append(rock1.transform.DOMoveY(originPos.y, 0.5f).SetEase(Ease.OutBack));
            rock1Seq.Append(rock1.transform.DOShakeRotation(0.08f, strength: new Vector3(0, 0, 10), vibrato: 10, randomness: 90, fadeOut: true));
            rock1Seq.Append(rock2.transform.DOMoveY(originPos2.y, 0.5f).SetEase(Ease.OutBack));
            rock1Seq.Append(rock2.transform.DOShakeRotation(0.08f, strength: new Vector3(0, 0, 10), vibrato: 10, randomness: 90, fadeOut: true));
            rock1Seq.AppendInterval(1.0f);
            // The callback clears the flag and kills the sequence, so a later restartAnimation
            // builds a new run instead of restarting a dead one.
            rock1Seq.AppendCallback(() =>
            {
                playing = false;
                rock1Seq.Kill();
            });
        }
    }

    public void enableSkin2Items()
    {
        // Read before the rocks are activated; these become the rest heights of the run.
        originPos = rock1.transform.position;
        originPos2 = rock2.transform.position;
        man1.SetActive(true);
        man2.SetActive(true);
        rock1.SetActive(true);
        rock2.SetActive(true);
    }

    public void unableSkin2Items()
    {
        man1.SetActive(false);
        man2.SetActive(false);
        rock1.SetActive(false);
        rock2.SetActive(false);
    }


    /// <summary>
    /// Each Restart needs the sequence from startAnimation; otherwise the field is null and the
    /// call throws. Skin 2 plays its rock run anew once it has ended. Skins 7, 10 and 11 have
    /// nothing to restart.
    /// </summary>
    public void restartAnimation()
    {
        int skinID = GameController.GetInstance().getCurrentSkin();
        if (skinID == 0)
            //default skin
            return;
        else if (skinID == 1)
        {
            // Restart rewinds each sequence and plays it from its first step.
            treeSeq.Restart();
            boatSeq.Restart();
            boatSeq2.Restart();
        }
        else if (skinID == 2)
        {
            // The rock run kills itself when it ends, so a finished run is played anew.
            if (playing)
                rock1Seq.Restart();
            else
                skin2Animation();
        }
        else if (skinID == 3)
        {
            camelSeq1.Restart();
        }
        else if (skinID == 4)
        {
            dragon1Seq.Restart();
            dragon2Seq.Restart();
            eggSeq.Restart();
        }
        else if (skinID == 5)
        {
            orangSeq.Restart();
        }
        else if (skinID == 6)
        {
            cobwebSeq.Restart();
            spiderSeq.Restart();
        }
        else if (skinID == 12)
        {
            circleSeq.Restart();
        }
        else if (skinID == 13)
        {
            moulanWheelSeq.Restart();
        }
        else if (skinID == 14)
        {
        }
    }

    //--------------------------------------------------------------------------

    public void skin1Animation()
    {
        // The tree sways to z = 15 degrees and then to z = -15, 15 s each way, with no end.
        // DORotate targets absolute angles, so the first leg starts from whatever rotation the
        // tree has.
        treeSeq = DOTween.Sequence();
        treeSeq.Append(tree.transform.DORotate(new Vector3(0, 0, 15), 15f));
        treeSeq.Append(tree.transform.DORotate(new Vector3(0, 0, -15), 15f));
        treeSeq.SetLoops(-1);

        boatSeq = DOTween.Sequence();
        // The boat sails to the mirrored x and back, e.g. from 4 to -4. A boat at x = 0 has
        // nowhere to go. With boatTime 60, a loop is 60 s out, a 60 s wait (the delay on the
        // return), 60 s back, plus the 60 s interval added below: 240 s in all.
        boatSeq.Append(boat.transform.DOMoveX(-originPos2.x, boatTime));
        boatSeq.Append(boat.transform.DOMoveX(originPos2.x, boatTime).SetDelay(boatTime));
        boatSeq.SetLoops(-1);

        boatSeq2 = DOTween.Sequence();
        // The second boat has the same out, wait and back legs but no closing interval, so its
        // loop is 180 s. Over time it drifts against the first boat's 240 s loop.
        boatSeq2.Append(boat2.transform.DOMoveX(-originPos3.x, boatTime));
        boatSeq2.Append(boat2.transform.DOMoveX(originPos3.x, boatTime).SetDelay(boatTime));

        boatSeq.AppendInterval(boatTime);
        boatSeq2.SetDelay(boatTime);
        boatSeq2.SetLoops(-1);
    }

    public void enableSkin1Items()
    {
        // Records the tree rotation and both boat positions for skin1Animation to read; the tree
        // itself is not toggled here.
        originRot = tree.transform.rotation;
        originPos2 = boat.transform.position;
        originPos3 = boat2.transform.position;
        island.SetActive(true);
        boat.SetActive(true);
        boat2.SetActive(true);
    }

    public void unableSkin1Items()
    {
        island.SetActive(false);
        boat.SetActive(false);
        boat2.SetActive(false);
    }

    public void skin4Aimation()
    {
        // The egg shakes about z for 1 s with the shake fading out, then rests 5 s, repeating
        // every 6 s.
        eggSeq = DOTween.Sequence();
        eggSeq.Append(egg.transform.DOShakeRotation(1, strength: new Vector3(0, 0, 50), vibrato: 10, randomness: 90, fadeOut: true));
        eggSeq.AppendInterval(5);
        eggSeq.SetLoops(-1);

        dragon1Seq = DOTween.Sequence();
        // The dragon flies to the mirrored x and back; each turn is a 0.1 s rotation, to y = 180
        // and back to 0.
        dragon1Seq.Append(dragon1.transform.DOMoveX(-originPos.x, dragon1Time));
        dragon1Seq.Append(dragon1.transform.DORotate(new Vector3(0, 180, 0), 0.1f));
        dragon1Seq.Append(dragon1.transform.DOMoveX(originPos.x, dragon1Time));
        dragon1Seq.Append(dragon1.transform.DORotate(Vector3.zero, 0.1f));
        dragon1Seq.SetLoops(-1);

        // The second dragon follows the same path from its own start. With the default times, a
        // lap takes 6 + 0.1 + 6 + 0.1 = 12.2 s for the first dragon and 16.2 s for this one, so
        // the two drift apart.
        dragon2Seq = DOTween.Sequence();
        dragon2Seq.Append(dragon2.transform.DOMoveX(-originPos2.x, dragon2Time));
        dragon2Seq.Append(dragon2.transform.DORotate(new Vector3(0, 180, 0), 0.1f));
        dragon2Seq.Append(dragon2.transform.DOMoveX(originPos2.x, dragon2Time));
        dragon2Seq.Append(dragon2.transform.DORotate(Vector3.zero, 0.1f));
        dragon2Seq.SetLoops(-1);
    }

    public void enableSkin4Items()
    {
        originRot = egg.transform.rotation;
        originPos = dragon1.transform.position;
        originPos2 = dragon2.transform.position;
        dragon1.SetActive(true);
        dragon2.SetActive(true);
        terron.SetActive(true);
        egg.SetActive(true);
    }

    public void unableSkin4Items()
    {
        dragon1.SetActive(false);
        dragon2.SetActive(false);
        terron.SetActive(false);
        egg.SetActive(false);
    }

    public void skin5Aimation()
    {
        orangSeq = DOTween.Sequence();
        // The orang drops to y = 0 over orangTime with InCirc, which starts slow and finishes
        // fast. After a 5 s wait it springs back to the recorded y in 1 s, using an elastic ease
        // of amplitude 0.5 and period 1.5. With orangTime 2, a loop lasts 2 + 5 + 1 + 10 = 18 s.
        orangSeq.Append(orang.transform.DOMoveY(0, orangTime).SetEase(Ease.InCirc));
        orangSeq.Append(orang.transform.DOMoveY(originPos.y, 1).SetEase(Ease.InElastic, 0.5f, 1.5f).SetDelay(5));

        orangSeq.AppendInterval(10);
        orangSeq.SetLoops(-1);
    }

    public void enableSkin5Items()
    {
        originPos = orang.transform.position;
        orang.SetActive(true);
        bush.SetActive(true);
    }

    public void unableSkin5Items()
    {
        orang.SetActive(false);
        bush.SetActive(false);
    }

    public void skin3Aimation()
    {
        camelSeq1 = DOTween.Sequence();
        // The camel walks to the mirrored x over camelTime, turns about y in 0.1 s, walks back and
        // turns again. At 100 s a leg, one loop takes 200.2 s.
        camelSeq1.Append(camel.transform.DOMoveX(-originPos.x, camelTime));
        camelSeq1.Append(camel.transform.DORotate(new Vector3(0, 180, 0), 0.1f));
        camelSeq1.Append(camel.transform.DOMoveX(originPos.x, camelTime));
        camelSeq1.Append(camel.transform.DORotate(Vector3.zero, 0.1f));
        camelSeq1.SetLoops(-1);
    }

    public void enableSkin3Items()
    {
        // Recorded here and read by skin3Aimation as the walk's start and end x.
        originPos = camel.transform.position;
        pyramid.SetActive(true);
        camel.SetActive(true);
    }

    public void unableSkin3Items()
    {
        pyramid.SetActive(false);
        camel.SetActive(false);
    }

    public void skin6Aimation()
    {
        cobwebSeq = DOTween.Sequence();
        // After a 1 s wait, the web moves to 57% of its recorded y over cobwebTime, e.g. from 5 to
        // 2.85. It plays once, since this sequence has no loops.
        cobwebSeq.Append(cobweb.transform.DOMoveY(originPos.y * 0.57f, cobwebTime).SetDelay(1));

        spiderSeq = DOTween.Sequence();
        // The spider bounces to a third of its recorded y, e.g. from 4.5 to 1.5, waits spiderTime
        // and bounces back. Only this sequence loops.
        spiderSeq.Append(spider.transform.DOMoveY(originPos2.y / 3, spiderTime).SetEase(Ease.OutBounce));
        spiderSeq.Append(spider.transform.DOMoveY(originPos2.y, spiderTime).SetDelay(spiderTime).SetEase(Ease.InBounce));

        spiderSeq.SetDelay(cobwebTime);
        spiderSeq.SetLoops(-1);
    }

    public void enableSkin6Items()
    {
        originPos = cobweb.transform.position;
        // Both positions must be recorded before skin6Aimation builds the web and spider moves
        // from them.
        originPos2 = spider.transform.position;
        spider.SetActive(true);
        cobweb.SetActive(true);
    }

    public void unableSkin6Items()
    {
        spider.SetActive(false);
        cobweb.SetActive(false);
    }

    public void skin7Aimation()
    {
        // Instantiate makes a new copy of the assigned system on every call and plays it. Nothing
        // in this class stops or destroys the copies, and restartAnimation leaves them alone.
        ParticleSystem batCloud = ParticleSystem.Instantiate(batCloudParticle);
        batCloud.Play();
    }

    public void enableSkin7Items()
    {
        castle.SetActive(true);
    }

    public void unableSkin7Items()
    {
        castle.SetActive(false);
    }

    public void skin10Animation()
    {
        // Same pattern as skin 7: one new copy per call, never stopped here.
        ParticleSystem flower = ParticleSystem.Instantiate(flowerParticle);
        flower.Play();
    }

    public void enableSkin10Items()
    {
        japEnv.SetActive(true);
    }

    public void unableSkin10Items()
    {
        japEnv.SetActive(false);
    }

    /// <summary>
    /// Skin 11 has no animation, though startAnimation still calls this.
    /// </summary>
    public void skin11Animation()
    {
    }

    public void enableSkin11Items()
    {
        iceLand.SetActive(true);
    }

    public void unableSkin11Items()
    {
        iceLand.SetActive(false);
    }

    public void skin12Animation()
    {
        // Spawns a new particle copy on each call, as skin 7 does, alongside the circle's spin.
        ParticleSystem futureParticle = ParticleSystem.Instantiate(futureCircleParticle);
        futureParticle.Play();
        circleSeq = DOTween.Sequence();
        // FastBeyond360 makes the tween turn a full 360 degrees. In the default mode a target of
        // 360 equals 0 and the circle would not turn. A Linear ease with loops gives a steady spin
        // of one turn every 4 s.
        circleSeq.Append(futureCircle.transform.DORotate(new Vector3(0, 0, 360), 4, RotateMode.FastBeyond360).SetEase(Ease.Linear));
        circleSeq.SetLoops(-1);
    }

    public void enableSkin12Items()
    {
        futureCircle.SetActive(true);
    }

    public void unableSkin12Items()
    {
        futureCircle.SetActive(false);
    }


    public void skin13Animation()
    {
        moulanWheelSeq = DOTween.Sequence();
        // Same steady spin as the skin 12 circle, one turn every 8 s.
        moulanWheelSeq.Append(moulanWheel.transform.DORotate(new Vector3(0, 0, 360), 8, RotateMode.FastBeyond360).SetEase(Ease.Linear));
        moulanWheelSeq.SetLoops(-1);
    }

    public void enableSkin13Items()
    {
        framer.SetActive(true);
        moulan.SetActive(true);
        moulanWheel.SetActive(true);
    }

    public void unableSkin13Items()
    {
        framer.SetActive(false);
        moulan.SetActive(false);
        moulanWheel.SetActive(false);
    }

    /// <summary>
    /// Skin 14 has no animation, and restartAnimation has nothing to rewind for it.
    /// </summary>
    public void skin14Animation()
    {
    }

    public void enableSkin14Items()
    {
        temple.SetActive(true);
        eagle.SetActive(true);
    }

    public void unableSkin14Items()
    {
        temple.SetActive(false);
        eagle.SetActive(false);
    }
}
