/*
 * Plays short interface sounds and background music, and keeps both volume levels in PlayerPrefs.
 * Startup must run first. It publishes the instance and its own AudioSource through static fields,
 * loads the saved volumes and picks which of the two music sources is active. Effects play as
 * one-shots on the component's AudioSource, so they follow the global AudioListener volume. The
 * music sources ignore that volume and use musicVolume instead. Changing track cross-fades from
 * the active music source to the idle one in a coroutine, and then the two swap roles.
 */
using UnityEngine;
using System.Collections;

public class AudioManager : MonoBehaviour, IGameManager {
    [SerializeField] private AudioSource music1Source;
    [SerializeField] private AudioSource music2Source;

    public ManagerStatus status { get; private set; }
    
    /// <summary>
    /// Global listener volume. It scales every source except the two music sources, which Startup
    /// sets to ignore it.
    /// </summary>
    public float soundVolume
    {
        get { return AudioListener.volume; }
        set { AudioListener.volume = value; }
    }

    public float musicVolume
    {
        get { return _musicVolume; }
        // While a cross-fade runs, the coroutine owns both source volumes, so the new value is
        // only stored here; the end of the fade applies it to the new active source.
        set
        {
            _musicVolume = value;
            if(music1Source != null && !_crossFading)
            {
                music1Source.volume = _musicVolume;
                music2Source.volume = _musicVolume;
            }
        }
    }

    public bool musicMute
    {
        // Reports the first music source only; the setter keeps both sources in step.
        get
        {
            if (music1Source != null) {
                return music1Source.mute;
            } else {
                return false;
            }
        }

        set
        {
            if (music1Source != null)
            {
                music1Source.mute = value;

                music2Source.mute = value;
            }
        }
    }

    public AudioClip soundButtonsClickStart;
    public AudioClip soundButtonsClickButtonMenu;
    public AudioClip soundButtonClick;
    
    public AudioClip soundFanfare;
    public AudioClip soundScan;

    public AudioClip soundStop;
    public AudioClip soundGarbage;
    public AudioClip soundToggle;
    

    /// <summary>
    /// Swapped at the end of every cross-fade: _activeMusic holds the track being heard, and
    /// _inactiveMusic is the one faded in next.
    /// </summary>
    private AudioSource _activeMusic;
    private AudioSource _inactiveMusic;
    /// <summary>
    /// True while CrossFadeMusic runs. PlayMusic drops requests and the musicVolume setter defers
    /// while it is set.
    /// </summary>
    private bool _crossFading;

    /// <summary>
    /// Assigned in Startup, and the one-shot methods and other classes reach the manager through
    /// these, so they stay null until Startup has run.
    /// </summary>
    public static AudioSource _AudioSource;
    public static AudioManager _AudioManager;
    
    private float _FxVolume = 1.0f;
    private float _musicVolume = 1.0f;
    
    public void Startup()
    {
        Debug.Log("Audio manager starting...");
        _AudioManager = this;

        _AudioSource = GetComponent<AudioSource>();

        if (PlayerPrefs.HasKey("SoundFxVolume"))
        {
            _FxVolume = PlayerPrefs.GetFloat("SoundFxVolume");
            Managers.Audio.soundVolume = _FxVolume;
            SetSoundVolume(_FxVolume);
        }
        else
        {
            _FxVolume = 1.0f;
            Managers.Audio.soundVolume = _FxVolume;
            SetSoundVolume(_FxVolume);
        }

        // Music ignores both AudioListener.volume and AudioListener.pause, so the effects volume
        // and a paused listener leave music untouched.
        music1Source.ignoreListenerVolume = true;
        music2Source.ignoreListenerVolume = true;

        music1Source.ignoreListenerPause = true;
        music2Source.ignoreListenerPause = true;
        
        // With no saved value, music starts at 0.5, and SetMusicVolume writes that back so the key
        // exists on the next launch.
        if(PlayerPrefs.HasKey("SoundMusicVolume"))
        {
            _musicVolume = PlayerPrefs.GetFloat("SoundMusicVolume");
            Managers.Audio._musicVolume = _musicVolume;
            SetMusicVolume(_musicVolume);
        }
        else
        {
            _musicVolume = 0.5f;
            SetMusicVolume(_musicVolume);
            Managers.Audio._musicVolume = _musicVolume;
        }

        // PlayMusic and onStopMusic use these fields, so music can only start after Startup.
        _activeMusic = music1Source;
        _inactiveMusic = music2Source;

        status = ManagerStatus.Started;
    }


    /// <summary>
    /// Each handler plays its clip as a one-shot, so repeated clicks overlap rather than cut each
    /// other off.
    /// </summary>
    public void onPlaySoundButtonsClickStart()
    {
        Debug.Log("soundButtonsClickStart");
        _AudioSource.PlayOneShot(soundButtonsClickStart);
    }

    public void onPlaySoundButtonsClickButtonMenu()
    {
        Debug.Log("soundButtonsClickButtonMenu");
        _AudioSource.PlayOneShot(soundButtonsClickButtonMenu);
    }

    public void onPlaySoundFanfare()
    {
        Debug.Log("soundFanfare");
        _AudioSource.PlayOneShot(soundFanfare);
    }

    public void onPlaySoundScan()
    {
        Debug.Log("soundScan");
        _AudioSource.PlayOneShot(soundScan);
    }

    public void onPlaySoundButtonsClick()
    {
        Debug.Log("soundButtonClick");
        _AudioSource.PlayOneShot(soundButtonClick);
    }

    public void onPlaySoundButtonsStop()
    {
        Debug.Log("soundButtonStop");
        _AudioSource.PlayOneShot(soundStop);
    }

    public void onPlaySoundButtonsGarbage()
    {
        Debug.Log("soundButtonGarbage");
        _AudioSource.PlayOneShot(soundGarbage);
    }

    public void onPlaySoundButtonsToggle()
    {
        Debug.Log("soundButtonToggle");
        _AudioSource.PlayOneShot(soundToggle);
    }
    
    public float crossFadeRate = 1.5f;

    public float _timerNextAudioClip = 5.0f;
    
    void Update () { }
    
    public void PlayRandomMusic()
    {
        // The int overload of Random.Range excludes the upper bound, so this picks track 2, 3 or
        // 4.
        PlayNumberMusic(Random.Range(2, 5));
    }

    /// <summary>
    /// Numbers outside 1 to 5 fall to the default and play track 1.
    /// </summary>
    public void PlayNumberMusic(int _nextClip)
    {
        switch (_nextClip)
        {
            case 1:
                onPlayMusic1();
                break;

            case 2:
                onPlayMusic2();
                break;

            case 3:
                onPlayMusic3();
                break;

            case 4:
                onPlayMusic4();
                break;

            case 5:
                onPlayMusic5();
                break;

            default:
                onPlayMusic1();
                break;
        }
    }

    /// <summary>
    /// Each track method loads its clip from a Resources path, asks for a cross-fade and stores a
    /// per-track value in _timerNextAudioClip, even when PlayMusic drops the request during a fade.
    /// </summary>
    public void onPlayMusic1()
    {
        Debug.Log("onPlayMusic1");
        PlayMusic(Resources.Load("Music/Death and Axes") as AudioClip);
        _timerNextAudioClip = 168.0f;
    }

    public void onPlayMusic2()
    {
        Debug.Log("onPlayMusic2");
        PlayMusic(Resources.Load("Music/CarolOfTheBells") as AudioClip);
        _timerNextAudioClip = 94.3f;
    }

    public void onPlayMusic3()
    {
        Debug.Log("onPlayMusic3");
        PlayMusic(Resources.Load("Music/Ocean") as AudioClip);
        _timerNextAudioClip = 178.9f;
    }

    public void onPlayMusic4()
    {
        Debug.Log("onPlayMusic4");
        PlayMusic(Resources.Load("Music/Rock") as AudioClip);
        _timerNextAudioClip = 94.2f;
    }

    public void onPlayMusic5()
    {
        Debug.Log("onPlayMusic5");
        PlayMusic(Resources.Load("Music/Darkling") as AudioClip);
        _timerNextAudioClip = 169.0f;
    }

    public void onPlayMusicIntro()
    {
        Debug.Log("onPlayMusicIntro");
        PlayMusic(Resources.Load("Music/Intro") as AudioClip);
        _timerNextAudioClip = 122.0f;
    }

    public void onStopMusic()
    {
        _activeMusic.Stop();
        _inactiveMusic.Stop();
    }

    /// <summary>
    /// Requests made during a fade are dropped, not queued.
    /// </summary>
    private void PlayMusic(AudioClip clip)
    {
        if(_crossFading) { return; }
        StartCoroutine(CrossFadeMusic(clip));
    }
    
    private IEnumerator CrossFadeMusic(AudioClip clip)
    {
        _crossFading = true;

        _inactiveMusic.clip = clip;
        _inactiveMusic.volume = 0f;
        _inactiveMusic.Play();

        // Fade speed scales with the music volume, so a fade from full music volume takes about
        // 1/crossFadeRate. With a rate of 1.5 and a volume of 0.5, the step is 0.75 per second,
        // and the active source falls from 0.5 to 0 in about 0.67 s while the new one rises by the
        // same amount.
        float scaledRate = crossFadeRate * _musicVolume;

        // Runs one step per frame. AudioSource clamps volume at 0, so the loop ends once the old
        // source reaches silence.
        while(_activeMusic.volume > 0)
        {
            _activeMusic.volume -= scaledRate * Time.deltaTime;
            _inactiveMusic.volume += scaledRate * Time.deltaTime;
            yield return null;
        }

        AudioSource temp = _activeMusic;

        _activeMusic = _inactiveMusic;
        // The incoming source is snapped to the exact music volume, which also applies any
        // musicVolume change made during the fade.
        _activeMusic.volume = _musicVolume;
        _inactiveMusic = temp;
        _inactiveMusic.Stop();

        _crossFading = false;
    }

    public void SetSoundVolume(float _volume)
    {
        PlayerPrefs.SetFloat("SoundFxVolume", _volume);
        soundVolume = _volume;
    }

    public void SetMusicVolume(float _volume)
    {
        PlayerPrefs.SetFloat("SoundMusicVolume", _volume);
        musicVolume = _volume;
    }
}
