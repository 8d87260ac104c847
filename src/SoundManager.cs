/*
 * Holds the game's audio sources, exposes each through a read-only property for others to play or
 * stop, and applies the two volume sliders. Start groups the five effects into Sounds and the two
 * music tracks into Musics. AdjustSound and AdjustMusic copy one slider's value to every source in
 * the matching group.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
    //variables
    [SerializeField]
    private AudioSource hitSound;
    [SerializeField]
    private AudioSource gameOverSoudnd;
    [SerializeField]
    private AudioSource bgMusic;
    [SerializeField]
    private AudioSource gameOverBgMusic;
    [SerializeField]
    private AudioSource diamondSound;
    [SerializeField]
    private AudioSource scoreSound;
    [SerializeField]
    private AudioSource buttonClick;
    AudioSource[] Sounds;
    AudioSource[] Musics;
    [SerializeField]
    private UnityEngine.UI.Slider SoundSlider;
    [SerializeField]
    private UnityEngine.UI.Slider MusicSlider;

    // Use this for initialization
    void Start() {
        Sounds = new AudioSource[5];
        Musics = new AudioSource[2];

        Sounds[0] = hitSound;
        Sounds[1] = gameOverSoudnd;
        Sounds[2] = diamondSound;
        Sounds[3] = scoreSound;
        Sounds[4] = buttonClick;

        Musics[0] = bgMusic;
        Musics[1] = gameOverBgMusic;
    }

    /// <summary>
    /// Relies on Start having built Sounds; calling it before then would hit a null array.
    /// </summary>
    public void AdjustSound() {
        foreach (AudioSource s in Sounds) {
            s.volume = SoundSlider.value;
        }
    }

    public void AdjustMusic() {
        // Musics holds bgMusic and gameOverBgMusic, so one slider sets both music volumes.
        foreach (AudioSource s in Musics) {
            s.volume = MusicSlider.value;
        }
    }

    /// <summary>
    /// The properties return the serialized sources themselves, so Play, Stop or volume changes
    /// made by callers affect the same objects the sliders adjust.
    /// </summary>
    public AudioSource HitSound {
        get {
            return hitSound;
        }
    }

    public AudioSource GameOverSound {
        get {
            return gameOverSoudnd;
        }
    }

    public AudioSource BgMusic {
        get {
            return bgMusic;
        }
    }

    public AudioSource GameOverBGMusic {
        get {
            return gameOverBgMusic;
        }
    }

    public AudioSource CollectDiamondSound {
        get {
            return diamondSound;
        }
    }

    public AudioSource ScoreSound {
        get {
            return scoreSound;
        }
    }

    public AudioSource ButtonClick {
        get {
            return buttonClick;
        }
    }
}
