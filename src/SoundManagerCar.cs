using UnityEngine;

//Car sound Effects Are managed here.
public class SoundManagerCar : MonoBehaviour
{
    const float lowPtich = 0.5f;
    const float highPitch = 5f;
    const float reductionFactor = 0.1f;

    public Rigidbody2D carRigidbody; //So i can check car speed.
    public AudioClip clipEngineStart;
    public AudioClip clipEngineLoop;

    AudioSource SpeakerEngineStart;
    AudioSource SpeakerEngineLoop;
    float userInput;

    /// <summary>
    /// Both sources are created here with playOnAwake off. They start only in Start, and only when
    /// SFX are enabled.
    /// </summary>
    public void Awake()
    {

        SpeakerEngineStart = AddAudioSourceByElmevo(clipEngineStart, false, false, 0.3f);
        SpeakerEngineLoop = AddAudioSourceByElmevo(clipEngineLoop, true, false, 1f);
    }

    void Start()
    {
        if (DataPreferance.instance.isSFXEnable())
        {
            SpeakerEngineStart.Play();
            SpeakerEngineLoop.Play();
        }
    }

    public AudioSource AddAudioSourceByElmevo(AudioClip clip, bool loop, bool playAwake, float vol)
    {
        AudioSource newSource = gameObject.AddComponent<AudioSource>();
        newSource.clip = clip;
        newSource.loop = loop;
        newSource.playOnAwake = playAwake;
        newSource.volume = vol;
        return newSource;
    }

    // Update is called once per frame
    void Update()
    {
        // Drops the volume by 0.1 per frame while it is above 0.3, so from 1 it settles near 0.3
        // after about 7 frames.
        if (UISceneManager.GameOverSuccess || UISceneManager.isCarDown || !UISceneManager.hasFuel)
        {
            if (SpeakerEngineLoop.volume > 0.3f)
            {
                SpeakerEngineLoop.volume -= reductionFactor; //Make engine volume little smaller for less engine sound if game over or car down
            }
        }
    }

    void FixedUpdate()
    {
        // userInput ramps by 0.01 per physics step between 0 and about 1, so full input takes
        // about 100 steps. A held GUI control counts as input.
        if (Input.touchCount > 0 || GUIUtility.hotControl > 0 || Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.LeftArrow))//Touch detected or press any key for move
        {
            if (userInput < 1)
            {
                userInput += 0.01f;
            }
        } else if (userInput > 0)
        {
            userInput -= 0.01f;
        }
        float tempVelocity = transform.InverseTransformDirection(carRigidbody.velocity).x;
        // Pitch = |forward speed × 0.1 × userInput|, clamped to 0.5–5. For example, 20 units/s at
        // full input gives 2.0, and standing still gives 0.5.
        float tempPitch = Mathf.Abs((tempVelocity * reductionFactor) * userInput);

        SpeakerEngineLoop.pitch = Mathf.Clamp(tempPitch, lowPtich, highPitch);
    }
}
