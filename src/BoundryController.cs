/*
 * Handles a trigger overlap between the object carrying this component and a ball, and turns the
 * hit into damage. A collider tagged "fire" is only logged. One tagged Ball_s, Ball_m, Ball_l or
 * Ball_xl destroys this object, adds the rounded-up damage to the player's score and subtracts it
 * from the number stored in the ball's Text component. The ball then gets a size pulse, a particle
 * chosen from its current sprite, and a new sprite picked by comparing the remaining number with
 * the player's level maximum. At zero or below the ball is destroyed or split by size; otherwise
 * its labels are rewritten.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class BoundryController : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D coll)
    {
        Debug.Log("OnTriggerEnter2D ");
        
        var pos = coll.gameObject.transform.position;
        if (coll.gameObject.tag == "fire")
        {
            Debug.Log("Destroy fire +++++++++++++++++++++");
        }
        else if (coll.gameObject.tag == "Ball_s" || coll.gameObject.tag == "Ball_m" || coll.gameObject.tag == "Ball_l" || coll.gameObject.tag == "Ball_xl")
        {
            Debug.Log("--------------------------- "+ coll.gameObject.GetComponent<Text>().text);
            // Unity's Destroy takes effect after the current frame, so the rest of this method
            // still runs on both this object and the ball.
            Destroy(gameObject);
            var PlayerObj = GameObject.Find("Player");
            var label = coll.gameObject.GetComponentInChildren<TextMeshPro>();
            // Damage is fire power divided by 50, rounded up wherever it is used; for example,
            // fire power 120 gives 2.4, so 3 points are scored and 3 are subtracted.
            float damage = GameController.GetInstance().getFirePower() / 50f;

            if (PlayerObj)
            {
                PlayerObj.GetComponent<PlayerController>().addScores(Mathf.Ceil(damage));
            }

            // The ball's Text component holds its full remaining number as plain digits, apart
            // from the abbreviated TextMeshPro label found above; int.Parse throws if that text is
            // not an integer.
            int currentNumber = int.Parse(coll.gameObject.GetComponent<Text>().text);
            Debug.Log("////////////// current Text "+ currentNumber);
            float newNumber = currentNumber;
            {
                // For example, a ball at 10 hit with damage 2.4 drops to 7.
                newNumber = currentNumber - Mathf.Ceil(damage);
                Debug.Log("//////////////  new Text " + newNumber +" "+ Mathf.Ceil(damage));

                // The scale chosen depends on the size tag; the 0.001-second tween makes it nearly
                // instant, and the shake below starts 0.012 seconds later.
                if (coll.gameObject.tag == "Ball_s")
                {
                    coll.gameObject.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.001f);
                }
                else if (coll.gameObject.tag == "Ball_m")
                {
                    coll.gameObject.transform.DOScale(new Vector3(0.95f, 0.95f, 0.95f), 0.001f);
                }
                else if (coll.gameObject.tag == "Ball_l")
                {
                    coll.gameObject.transform.DOScale(new Vector3(1.05f, 1.05f, 1.05f), 0.001f);
                }
                else if (coll.gameObject.tag == "Ball_xl")
                {
                    coll.gameObject.transform.DOScale(new Vector3(1.3f, 1.3f, 1.3f), 0.001f);
                }

                coll.gameObject.transform.DOShakeScale(0.012f, 0.12f, 10, 90, true).SetDelay(0.012f);
            }

            // sprites and sprites2 must each have at least seven entries, because indices 0 to 6
            // are read below.
            float levelMax = PlayerObj.GetComponent<PlayerController>().getLevelMax();
            Sprite[] sprites = PlayerObj.GetComponent<PlayerController>().sprites;
            Sprite[] sprites2 = PlayerObj.GetComponent<PlayerController>().sprites2;
            // The particle variant is the index, 0 to 6, of the ball's current sprite in either
            // array, so it reflects the look before this hit's sprite change; a sprite found in
            // neither array spawns no particle. The ball's y scale is passed along.
            if (coll.gameObject.GetComponent<SpriteRenderer>().sprite==sprites[0]|| coll.gameObject.GetComponent<SpriteRenderer>().sprite == sprites2[0])
            {
                ParticleManager.Instance.BloodParticle(coll.transform.position, 0, coll.transform.localScale.y);
            }
            else if (coll.gameObject.GetComponent<SpriteRenderer>().sprite == sprites[1] || coll.gameObject.GetComponent<SpriteRenderer>().sprite == sprites2[1])
            {
                ParticleManager.Instance.BloodParticle(coll.transform.position, 1, coll.transform.localScale.y);
            }
            else if (coll.gameObject.GetComponent<SpriteRenderer>().sprite == sprites[2] || coll.gameObject.GetComponent<SpriteRenderer>().sprite == sprites2[2])
            {
                ParticleManager.Instance.BloodParticle(coll.transform.position, 2, coll.transform.localScale.y);
            }
            else if (coll.gameObject.GetComponent<SpriteRenderer>().sprite == sprites[3] || coll.gameObject.GetComponent<SpriteRenderer>().sprite == sprites2[3])
            {
                ParticleManager.Instance.BloodParticle(coll.transform.position, 3, coll.transform.localScale.y);
            }
            else if (coll.gameObject.GetComponent<SpriteRenderer>().sprite == sprites[4] || coll.gameObject.GetComponent<SpriteRenderer>().sprite == sprites2[4])
            {
                ParticleManager.Instance.BloodParticle(coll.transform.position, 4, coll.transform.localScale.y);
            }
            else if (coll.gameObject.GetComponent<SpriteRenderer>().sprite == sprites[5] || coll.gameObject.GetComponent<SpriteRenderer>().sprite == sprites2[5])
            {
                ParticleManager.Instance.BloodParticle(coll.transform.position, 5, coll.transform.localScale.y);
            }
            else if (coll.gameObject.GetComponent<SpriteRenderer>().sprite == sprites[6] || coll.gameObject.GetComponent<SpriteRenderer>().sprite == sprites2[6])
            {
                ParticleManager.Instance.BloodParticle(coll.transform.position, 6, coll.transform.localScale.y);
            }

            int currentSkin = GameController.GetInstance().getCurrentSkin();
            // The remaining number picks a sprite index by fractions of levelMax: up to a tenth
            // gives 0, then steps of one tenth up to index 3, steps of a fifth for 4 and 5, and
            // above eight tenths 6. With levelMax 100, a value of 7 gives index 0, 35 gives 3, 50
            // gives 4 and 90 gives 6. A negative number matches no branch and keeps the current
            // sprite. Skins 8, 9 and 12 take the sprite from sprites2, all others from sprites.
            if (newNumber >= 0f && newNumber <= levelMax/10)
            {
                if (currentSkin==8|| currentSkin == 9 || currentSkin == 12)
                {
                    coll.gameObject.GetComponent<SpriteRenderer>().sprite = sprites2[0];
                }
                else
                {
                    coll.gameObject.GetComponent<SpriteRenderer>().sprite = sprites[0];
                }
            }
            else if (newNumber > levelMax/10 && newNumber <= levelMax/10*2)
            {
                if (currentSkin == 8 || currentSkin == 9 || currentSkin == 12)
                {
                    coll.gameObject.GetComponent<SpriteRenderer>().sprite = sprites2[1];
                }
                else
                {
                    coll.gameObject.GetComponent<SpriteRenderer>().sprite = sprites[1];
                }
            }
            else if (newNumber > levelMax/10*2 && newNumber <= levelMax/10*3)
            {
                if (currentSkin == 8 || currentSkin == 9 || currentSkin == 12)
                {
                    coll.gameObject.GetComponent<SpriteRenderer>().sprite = sprites2[2];
                }
                else
                {
                    coll.gameObject.GetComponent<SpriteRenderer>().sprite = sprites[2];
                }
            }
            else if (newNumber > levelMax / 10 * 3 && newNumber <= levelMax/10*4)
            {
                if (currentSkin == 8 || currentSkin == 9 || currentSkin == 12)
                {
                    coll.gameObject.GetComponent<SpriteRenderer>().sprite = sprites2[3];
                }
                else
                {
                    coll.gameObject.GetComponent<SpriteRenderer>().sprite = sprites[3];
                }
            }
            else if (newNumber > levelMax/10*4 && newNumber <= levelMax/10*6)
            {
                if (currentSkin == 8 || currentSkin == 9 || currentSkin == 12)
                {
                    coll.gameObject.GetComponent<SpriteRenderer>().sprite = sprites2[4];
                }
                else
                {
                    coll.gameObject.GetComponent<SpriteRenderer>().sprite = sprites[4];
                }
            }
            else if ( newNumber > levelMax/10*6 && newNumber <= levelMax/10*8)
            {
                if (currentSkin == 8 || currentSkin == 9 || currentSkin == 12)
                {
                    coll.gameObject.GetComponent<SpriteRenderer>().sprite = sprites2[5];
                }
                else
                {
                    coll.gameObject.GetComponent<SpriteRenderer>().sprite = sprites[5];
                }
            }
            else if (newNumber > levelMax/10*8 )
            {
                if (currentSkin == 8 || currentSkin == 9 || currentSkin == 12)
                {
                    coll.gameObject.GetComponent<SpriteRenderer>().sprite = sprites2[6];
                }
                else
                {
                    coll.gameObject.GetComponent<SpriteRenderer>().sprite = sprites[6];
                }
            }

            
            // At zero or below, a small ball is removed outright and drops coins at its position,
            // while larger balls are split through SeparateBalls.
            if (newNumber <= 0f)
            {
                // destroy the whole ball
                if (coll.gameObject.tag == "Ball_s")
                {
                    Destroy(coll.gameObject);
                    Macros.GetInstance().blastBallsNum++;
                    PlayerObj.GetComponent<PlayerController>().GenerateCoins(pos);
                    ParticleManager.Instance.ExploreParticle(pos, 0);
                    AudioManager.Instance.exploreAudio();
                }
                else
                {
                    if (PlayerObj)
                    {
                        // Size index 1 to 3 stands for medium, large and extra large; it is passed
                        // to both the split and the explosion particle.
                        int BallSizeType = 0;
                        if (coll.gameObject.tag == "Ball_m")
                        {
                            BallSizeType = 1;
                        }
                        else if (coll.gameObject.tag == "Ball_l")
                        {
                            BallSizeType = 2;
                        }
                        else if (coll.gameObject.tag == "Ball_xl")
                        {
                            BallSizeType = 3;
                        }
                        // The split is skipped when the last split happened at this exact
                        // position, so a second hit there does not split the ball twice; the blast
                        // count, particle and sound still run in either case.
                        if (coll.gameObject!=null && Macros.GetInstance().lastBlockPos != pos)
                        {
                            PlayerObj.GetComponent<PlayerController>().SeparateBalls(label.text, pos, BallSizeType);
                            Macros.GetInstance().lastBlockPos = pos;
                            Destroy(coll.gameObject);
                        }
                        Macros.GetInstance().blastBallsNum++;
                        ParticleManager.Instance.ExploreParticle(pos, BallSizeType);
                        AudioManager.Instance.exploreAudio();
                    }
                }

            }
            else
            {
                // Above zero, the full number is stored back and the label is shortened by
                // dividing by 1000 until the value is at most 1000. For example, 12345 becomes
                // 12.345 with i at 1 and shows "12.3K"; 2500000 becomes 2.5 with i at 2 and shows
                // "2.5M"; exactly 1000 stays "1000". When i reaches 3 or more, the label is left
                // unchanged.
                coll.gameObject.GetComponent<Text>().text = newNumber.ToString();
                int i = 0;
                while (newNumber > 1000)
                {
                    newNumber /= 1000;
                    i++;
                }
                Debug.Log("////////////// new Text" + newNumber + " i "+i);
                if (i == 0)
                {
                    label.text = newNumber.ToString();
                }
                else if (i == 1)
                {
                    label.text = newNumber.ToString("f1") + "K";
                }
                else if (i == 2)
                {
                    label.text = newNumber.ToString("f1") + "M";
                }
            }
        }



    }


}
