/*
 * Awake publishes this instance as _Instance; Start caches the AudioSource on the object named
 * Music, and PlaySelectedMusic1 then hides the music canvas, pauses that source, shows playpause,
 * refreshes the song texts and restores normal time.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Music UI of the free-drive mountain scene, the counterpart of MountainLevelManager's.
/// </summary>
public class FreeModeManeger : MonoBehaviour
{
	public static FreeModeManeger _Instance;
	public Button playmusicBtn;
	public GameObject loadingMusicObj;
	public GameObject textcanvas;
	public MusicPlaySR musciSRObj;
	public GameObject musicCanvas;
	public GameObject playpause;
	public LoadedSongs loadedsongObj;
	AudioSource Bgmusic;

	void Awake()
	{
		_Instance = this;
	}

	void Start()
	{
		Bgmusic = GameObject.Find("Music").GetComponent<AudioSource>();
	}

	public void PlaySelectedMusic1()
	{
		musicCanvas.SetActive(false);
		Bgmusic.Pause();
		playpause.SetActive(true);
		loadedsongObj.SetTextValues();
		Time.timeScale = 1;
	}
}
