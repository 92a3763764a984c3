/*
 * Spawns and places particle effects for game events through a static Instance that Awake sets, so
 * callers can only use it once this component has woken. Blood, explosion and paint effects are
 * cloned from prefab fields with Instantiate and played where the caller asks. Every other effect
 * reuses one scene ParticleSystem, which each call moves and restarts. The explosion chosen
 * depends on the current skin read from GameController, and each explosion also adds to
 * GameController's blast count and shakes the camera through the object named "Player".
 */
using System;
using UnityEngine;
using DG.Tweening;

public class ParticleManager : MonoBehaviour
{
    public ParticleSystem[] particleBlood;

    public ParticleSystem particleExploreDarkL;
    public ParticleSystem particleExploreLightL;

    public ParticleSystem particleExploreDarkM;
    public ParticleSystem particleExploreLightM;

    public ParticleSystem particleExploreDarkS;
    public ParticleSystem particleExploreLightS;

    public ParticleSystem particleExploreYellowL;
    public ParticleSystem particleExploreYellowM;
    public ParticleSystem particleExploreYellowS;

    public ParticleSystem particleExploreBlueL;
    public ParticleSystem particleExploreBlueM;
    public ParticleSystem particleExploreBlueS;

    public ParticleSystem particleExploreOrangeL;
    public ParticleSystem particleExploreOrangeM;
    public ParticleSystem particleExploreOrangeS;

    public ParticleSystem particleExplorePurpleL;
    public ParticleSystem particleExplorePurpleM;
    public ParticleSystem particleExplorePurpleS;

    public ParticleSystem ParticleSmoke;
    public ParticleSystem particleFireFlash;

    public ParticleSystem[] particlePaints;
    public ParticleSystem mountainSmokeParticle;
    public ParticleSystem achivementParticle;
    public ParticleSystem newRecordParticle;

    public ParticleSystem collectParticle;

    public static ParticleManager Instance { get; set; }

    /// <summary>
    /// If more than one of these components wakes, each Awake overwrites Instance and the last one
    /// to run wins.
    /// </summary>
    private void Awake()
    {
        ParticleManager.Instance = this;
    }

    /// <summary>
    /// tag indexes particleBlood directly, so it must be within the array bounds. The effect is
    /// lowered by half of scaleY: pos.y 3 with scaleY 2 spawns at y 2.
    /// </summary>
    public void BloodParticle(Vector3 pos, int tag, float scaleY)
    {
        Vector3 offsetPos = new Vector3(pos.x, pos.y - scaleY / 2, pos.z);
        // Every call makes a new clone, and nothing in this method destroys it.
        ParticleSystem instance = Instantiate(particleBlood[tag]);   
        instance.transform.position = offsetPos;
        instance.Play();
    }

    /// <summary>
    /// tag sets the size: 0 gives small, 1 or 2 gives medium, and any other value, negatives
    /// included, gives large.
    /// </summary>
    public void ExploreParticle(Vector3 pos, int tag)
    {

        ParticleSystem instance;
        int skin = GameController.GetInstance().getCurrentSkin();

        if (skin == 4 || skin == 5 || skin == 6 || skin == 7 || skin == 9 || skin == 12)
        {
            // With int arguments Random.Range excludes the upper bound, so random is 0 to 3 and
            // each colour is equally likely; 3 falls into the yellow branch.
            int random = UnityEngine.Random.Range(0, 4);
            if (tag == 0)
            {
                if (random == 0)
                {
                    instance = Instantiate(particleExploreOrangeS);
                }
                else if (random == 1)
                {
                    instance = Instantiate(particleExplorePurpleS);
                }
                else if (random ==2)
                {
                    instance = Instantiate(particleExploreBlueS);
                }
                else 
                {
                    instance = Instantiate(particleExploreYellowS);
                }
            }else if (tag == 1 || tag == 2)
            {
                if (random == 0)
                {
                    instance = Instantiate(particleExploreOrangeM);
                }
                else if (random == 1)
                {
                    instance = Instantiate(particleExplorePurpleM);
                }
                else if (random == 2)
                {
                    instance = Instantiate(particleExploreBlueM);
                }
                else
                {
                    instance = Instantiate(particleExploreYellowM);
                }
            }
            else 
            {
                if (random == 0)
                {
                    instance = Instantiate(particleExploreOrangeL);
                }
                else if (random == 1)
                {
                    instance = Instantiate(particleExplorePurpleL);
                }
                else if (random == 2)
                {
                    instance = Instantiate(particleExploreBlueL);
                }
                else
                {
                    instance = Instantiate(particleExploreYellowL);
                }
            }
        }
        else
        {
            // Skins not listed above get the dark explosion of the matching size.
            if (tag == 0)
            {
                instance = Instantiate(particleExploreDarkS);
            }
            else if (tag == 1 || tag ==2)
            {
                instance = Instantiate(particleExploreDarkM);
            }
            else
            {
                instance = Instantiate(particleExploreDarkL);
            }
        }

        // Skin 8 gets the dark explosion from above and a paint splat as well. Range(0, 8) yields
        // 0 to 7, so particlePaints needs at least eight entries.
        if (skin == 8)
        {
            int random = UnityEngine.Random.Range(0, 8);
            // The splat spawns in addition to the explosion rather than replacing it.
            startPaintParticle(pos, tag, random);
        }
        instance.transform.position = pos;
        instance.Play();
        // The count goes up by one per call, whatever the skin or size.
        GameController.GetInstance().addBlastBallNum(1);
        // Find searches the scene on every call. It throws if no object named "Player" exists or
        // if that object has no PlayerController.
        GameObject.Find("Player").GetComponent<PlayerController>().CameraShake(0.1f, 0.03f);
    }

    /// <summary>
    /// The splat is grown additively on X and Z only. A prefab at (1,1,1) becomes (1.5,1,1.5) for
    /// medium and (2,1,2) for large, and tag 0 keeps the prefab scale.
    /// </summary>
    private void startPaintParticle(Vector3 pos, int tag, int random)
    {
      
        ParticleSystem instance = Instantiate(particlePaints[random]);
        instance.transform.position = pos;
        if (tag == 0)
        {

        }
        else if (tag == 1 || tag==2)
        {
            instance.transform.localScale += new Vector3(0.5f, 0, 0.5f);
        }
        else
        {
            instance.transform.localScale += new Vector3(1.0f, 0, 1.0f);
        }

        instance.Play();
    }

    public void startMountainSmoke(float screenHeight)
    {
        // The smoke sits at a fixed fraction of screenHeight, with x and z at 0. For example,
        // screenHeight 10 puts it at y 3.545.
        mountainSmokeParticle.transform.position = new Vector3(0, screenHeight * 0.3545f, 0);
        mountainSmokeParticle.Play();
    }

    public void stopMountainSmoke()
    {
        mountainSmokeParticle.Stop();
    }

    /// <summary>
    /// This method and the new-record and collect starters move one shared system each. Calling one
    /// again while it plays relocates the running effect instead of adding a second.
    /// </summary>
    public void startAchivementParticle(Vector3 pos)
    {
        achivementParticle.transform.position = pos;
        achivementParticle.Play();
    }

    public void stopAchivementParticle()
    {
        achivementParticle.Stop();
    }

    public void startNewRecordParticle(Vector3 pos)
    {
        newRecordParticle.transform.position = pos;
        newRecordParticle.Play();
    }

    public void stopNewRecordParticle()
    {
        newRecordParticle.Stop();
    }

    public void startCollectParticle(float posY)
    {
        // Only the vertical position comes from the caller, and x and z stay at 0.
        collectParticle.transform.position = new Vector3(0, posY, 0);
        collectParticle.Play();
    }

    public void stopCollectParticle()
    {
        collectParticle.Stop();
    }

    public void SmokeParticle(Vector2 pos)
    {
        // This ends any DOTween tweens that target the main camera's transform before the new
        // shake is requested.
        DOTween.Kill(Camera.main.transform);
        GameObject.Find("Player").GetComponent<PlayerController>().CameraShake(0.1f, 0.04f);
        // The 2D position is placed at z 0.
        ParticleSmoke.transform.position = new Vector3(pos.x, pos.y, 0);
        ParticleSmoke.Play();
    }

    public void startFireFlashAnimation(Vector3 pos)
    {
        // Like the other single-system effects, repeated calls restart the same flash at the new
        // position.
        particleFireFlash.transform.position = pos;
        particleFireFlash.Play();
    }
}
