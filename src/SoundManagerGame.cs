/*
 * Persistent singleton that adds one AudioSource per game clip in Awake and exposes play and stop
 * calls gated by saved settings. Background music checks the saved music setting at each call,
 * while effects use the SFX setting read once in Start and cached in the static isGameSFXEnable.
 */
using UnityEngine;

public class SoundManagerGame : MonoBehaviour
{
    const float lowPtich = 0.5f;
    const float highPitch = 5f;
    const float reductionFactor = 0.1f;

    public static SoundManagerGame instance;

    public AudioClip clipBgMusic;
    public AudioClip clipCollectCoin;
    public AudioClip clipCollectEnergy;
    public AudioClip clipLowEnergy;
    public AudioClip clipGameWin;
    public AudioClip clipGameLose;

    AudioSource SpeakerBgMusic;
    AudioSource SpeakerCollectCoin;
    AudioSource SpeakerCollectEnergy;
    AudioSource SpeakerLowEnergy;
    AudioSource SpeakerGameWin;
    AudioSource SpeakerGameLose;

    public static bool isGameSFXEnable;

    float userInput;

    public void Awake()
    {
        // Keeps the first instance; a duplicate is destroyed, though Destroy takes effect at end
        // of frame, so the rest of Awake still runs on it.
        if (!instance) //If instance is empty
        {
            instance = this;
        } else
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);

        // Background music loops and plays on awake, at volume 0.1 taken from reductionFactor.
        SpeakerBgMusic = AddAudioSourceByElmevo(clipBgMusic, true, true, reductionFactor);
        SpeakerCollectCoin = AddAudioSourceByElmevo(clipCollectCoin, false, false, 0.7f);
        SpeakerCollectEnergy = AddAudioSourceByElmevo(clipCollectEnergy, false, false, 0.8f);
        SpeakerLowEnergy = AddAudioSourceByElmevo(clipLowEnergy, false, false, 0.07f);
        SpeakerGameWin = AddAudioSourceByElmevo(clipGameWin, false, false, 0.8f);
        SpeakerGameLose = AddAudioSourceByElmevo(clipGameLose, false, false, 0.8f);
    }

    void Start()
    {
        // Read once; later setting changes only reach effects if this static is assigned again.
        isGameSFXEnable = DataPreferance.instance.isSFXEnable();
    }

    /// <summary>
    /// Attaches a new source to this GameObject and applies clip, looping, play-on-awake and
    /// volume.
    /// </summary>
    public AudioSource AddAudioSourceByElmevo(AudioClip clip, bool loop, bool playAwake, float vol)
    {
        AudioSource newSource = gameObject.AddComponent<AudioSource>();
        newSource.clip = clip;
        newSource.loop = loop;
        newSource.playOnAwake = playAwake;
        newSource.volume = vol;
        return newSource;
    }

    void FixedUpdate()
    {
    }

    //ON\/OFF trigger function for all games sfx and musics
    public void playStopBgMusic(bool playOrStop)
    {
        // Plays only when asked and music is enabled in saved settings; every other case stops it.
        if (playOrStop == true && DataPreferance.instance.isBGMusicEnable())
        {
            SpeakerBgMusic.Play();
        } else
        {
            SpeakerBgMusic.Stop();
        }
    }

    public void playStopCollectCoinSound(bool playOrStop)
    {
        // A false request stops the coin sound; a true one plays it only when effects are on.
        if (playOrStop == true && isGameSFXEnable)
        {
            SpeakerCollectCoin.Play();
        } else
        {
            SpeakerCollectCoin.Stop();
        }
    }

    public void playCollectEnergy()
    {
        if (isGameSFXEnable)
        {
            SpeakerCollectEnergy.Play();
        }
    }

    public void playLowEnergy()
    {
        if (isGameSFXEnable)
        {
            SpeakerLowEnergy.Play();
        }
    }

    public void playGameWin()
    {
        if (isGameSFXEnable)
        {
            SpeakerGameWin.Play();
        }
    }

    public void playGameLose()
    {
        if (isGameSFXEnable)
        {
            SpeakerGameLose.Play();
        }
    }

}
