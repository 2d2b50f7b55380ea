/*
 * Keeps a single background-music object alive across scene loads, destroying any later copy in
 * Awake, and plays a tap sound through a second audio source.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayBackGroundMusic : MonoBehaviour
{
    public static PlayBackGroundMusic _playBackGroundMusic;
    public AudioSource _audioSource;
    public AudioSource _buttonTapSource;
    private void Awake()
    {

        _audioSource = GetComponent<AudioSource>();
        // The first instance claims the static field, and a copy loaded with a later scene is
        // destroyed at once.
        if (_playBackGroundMusic)
        {
            DestroyImmediate(this.gameObject);
        }
        else
        {
            DontDestroyOnLoad(this.gameObject);
            _playBackGroundMusic = this;
        }
    }
    void Start()
    {
        playMusic();
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    public void playMusic()
    {
        if (SceneManager.GetActiveScene().name == "level all")
        {
           
        }
        else if (SceneManager.GetActiveScene().name == "Play2")
        {
           
        }

    }

    public void buttonTapSound()
    {
        // Rapid taps don't restart a tap sound that is still playing.
        if(!_buttonTapSource.isPlaying)
            _buttonTapSource.Play();
    }
}
