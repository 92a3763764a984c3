/*
 * Plays the game's sound effects and phone vibration through one AudioSource fetched from the same
 * GameObject. Other code calls it via the static Instance set in Awake, using one public method
 * per sound. Each method starts a coroutine that waits one frame, then plays its clip with
 * PlayOneShot, so sounds can overlap. The source is only fetched in Start, so calls need Start to
 * have run. The volume toggles set that shared source to 1 or 0, muting or restoring every clip at
 * once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AudioManager : MonoBehaviour
{
    public AudioClip coin_audio;
    public AudioClip die_audio;
    public AudioClip hit_audio;
    public AudioClip explore_audio;
    public AudioClip shot_audio;
    public AudioClip upgrade_audio;
    public AudioClip coin_hit;
    public AudioClip record_audio;
    public AudioClip collect_audio;

    private AudioSource audioSource;



    /// <summary>
    /// Each Awake overwrites this, so with several AudioManagers the last one awakened is used.
    /// </summary>
    public static AudioManager Instance { get; set; }


    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }


    public void audioVolumeOn()
    {
        this.audioSource.volume = 1;
    }

    public void audioVolumeOff()
    {
        this.audioSource.volume = 0;
    }

    /// <summary>
    /// Every call starts a separate coroutine, so repeated calls in one frame layer copies of the
    /// clip.
    /// </summary>
    public void shotAudio()
    {
        StartCoroutine(shotAudioIE());
    }
    public void dieAudio()
    {
        StartCoroutine(dieAudioIE());
    }
    public void coinAudio()
    {
        StartCoroutine(coinAudioIE());
    }
    public void hitAudio()
    {
        StartCoroutine(hitAudioIE());
    }
    public void exploreAudio()
    {
        StartCoroutine(exploreAudioIE());
    }
    public void upgradeAudio()
    {
        StartCoroutine(upgradeAudioIE());
    }
    public void coinHitAudio()
    {
        StartCoroutine(coinHitAudioIE());
    }
    public void recordAudio()
    {
        StartCoroutine(recordAudioIE());
    }   
    public void collectAudio()
    {
        StartCoroutine(collectAudioIE());
    }

    IEnumerator collectAudioIE()
    {
        yield return null;
        this.audioSource.PlayOneShot(collect_audio);
    }


    IEnumerator recordAudioIE()
    {
        yield return null;
        this.audioSource.PlayOneShot(record_audio);
    }

    IEnumerator coinHitAudioIE()
    {
        yield return null;
        this.audioSource.PlayOneShot(coin_hit);
    }



    IEnumerator shotAudioIE()
    {
        yield return null;
        this.audioSource.PlayOneShot(shot_audio);

    }

    /// <summary>
    /// Plays the death clip and vibrates twice, 0.5 seconds apart in scaled game time, each pulse
    /// only if vibration is enabled.
    /// </summary>
    IEnumerator dieAudioIE()
    {
        yield return null;
        this.audioSource.PlayOneShot(die_audio);
        playMobileVibrate();
        yield return new WaitForSeconds(0.5f);
        playMobileVibrate();
    }    


    IEnumerator coinAudioIE()
    {
        yield return null;
        this.audioSource.PlayOneShot(coin_audio);
    }

    IEnumerator hitAudioIE()
    {
        yield return null;
        this.audioSource.PlayOneShot(hit_audio);
    }

    IEnumerator exploreAudioIE()
    {
        yield return null;
        this.audioSource.PlayOneShot(explore_audio);
    }

    IEnumerator upgradeAudioIE()
    {
        yield return null;
        this.audioSource.PlayOneShot(upgrade_audio);
    }
    /***************************vibration***************************/
    public void playMobileVibrate()
    {
     // Read on every call, so a changed setting applies from the next pulse, even between the two
     // death pulses.
     if (GameController.GetInstance().getVibrateOn())
        {
            Handheld.Vibrate();
            Debug.Log("Vib Play");
        }
}
}
