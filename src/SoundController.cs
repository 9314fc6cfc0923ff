/*
 * Singleton that owns one music source and one effects AudioSource. Its volume setters also store
 * the value in GameState so it is saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundController : MonoBehaviour {

    public static SoundController instance { get; private set; }

    public AudioClip miningLaser;
    public AudioClip explosion;
    public AudioClip LevelUp;
    public AudioClip backgroundTheme;
    public AudioSource music;
    public AudioSource sfx;

    public Slider soundSlider;
    public Slider musicSlider;


    public void PlaySingle(AudioClip clip)
    {
        // Each call swaps the clip on the single sfx source, cutting off any effect still playing.
        sfx.clip = clip;
        sfx.Play();
    }

    public void Awake()
    {
         instance = this;   
    }

	// Use this for initialization
	void Start () {
	}

    public void SetMusic(float volume)
    {
        music.volume = volume;
        GameState.instance.musicValue = volume;
    }

    public void SetSound(float volume)
    {
        sfx.volume = volume;
        GameState.instance.soundValue = volume;
    }

    // Update is called once per frame
    void Update () {
		// When both sliders are present, their values override the source volumes every frame,
		// while GameState keeps the last value set through SetMusic or SetSound.
		if(musicSlider != null && soundSlider != null)
        {
            music.volume = musicSlider.value;
            sfx.volume = soundSlider.value;
        }
	}
}
