/*
 * Drives a four-row song list played through one shared AudioSource. Start fills the labels from
 * the assigned clips. PlaySongs1 toggles playback for one row and swaps each row's icon between
 * the play and pause sprites and its background between green and grey. At most one row shows
 * pause and green at a time. SetTextValues puts every row back to the idle look. A static helper
 * returns the first existing directory from a fixed list of Android storage roots.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class LoadedSongs : MonoBehaviour
{

    /// <summary>
    /// Clips for the list; indices 0 to 3 match the names "play1" to "play4", and index 0 is the
    /// fallback clip when the player has none.
    /// </summary>
    public AudioClip[] songs1;
    /// <summary>
    /// Needs at least as many entries as songs1, because Start writes one label per clip.
    /// </summary>
    public Text[] songTxt;
    public Text[] SingerTxt;
    public Text[] BtnTxt;
    /// <summary>
    /// Per-row play/pause icon; the code indexes 0 to 3 directly, so four entries are required.
    /// </summary>
    public Image[] img;
    public Sprite play;
    public Sprite pause;
    /// <summary>
    /// Per-row background: green for the current selection, grey otherwise; also needs four
    /// entries.
    /// </summary>
    public Image[] imgBase;
    public Sprite selectedGreen, UnselectedGrey;
    bool ispauseactive;

    /// <summary>
    /// One AudioSource for every row, so starting one song replaces whatever clip was loaded.
    /// </summary>
    public AudioSource playersong;
    // Use this for initialization
    void Start()
    {

      

        // Gives the player a clip up front, so the clip.name comparisons in PlaySongs1 have
        // something to read.
        if (playersong.clip == null)
        {
            playersong.clip = songs1[0];

        }
        // Keeps the clip assigned but silent until a row is tapped.
        playersong.Pause();


        // songTxt must be at least as long as songs1, or an IndexOutOfRangeException stops Start
        // here before the singer labels are set.
        for (int j = 0; j < songs1.Length; j++)
        {
            songTxt[j].text = string.Empty + songs1[j].name;
        }

        for (int j = 0; j < SingerTxt.Length; j++)
        {
            // Every singer label gets the same fixed text, whatever the clip.
            SingerTxt[j].text = "www.music-artist.example";
        }
        // Logs the "path" preference that MusicPlaySR also reads and writes.
        Debug.Log("path>>2" + PlayerPrefs.GetString("path"));
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Checks four hard-coded storage roots in order and returns the first that exists on an
    /// Android device; on any other platform, or when none exists, it returns an empty string.
    /// </summary>
    public static string GetAndroidInternalFilesDir()
    {
        string[] androidFilesPath = new string[]
        {
            "/mnt/sdcard",

            "/sdcard",

            "/storage/sdcard0",

            "/storage/sdcard1"
        };

        if (Application.platform == RuntimePlatform.Android)
        {
            for (int i = 0; i < androidFilesPath.Length; i++)
            {
                if (Directory.Exists(androidFilesPath[i]))
                {
                    return androidFilesPath[i];
                }
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Sets all four rows to idle: play icon and grey background. It does not touch the
    /// AudioSource, so a song may keep playing while no row looks selected.
    /// </summary>
    public void SetTextValues()
    {
        img[0].sprite = play;
        img[1].sprite = play;
        img[2].sprite = play;
        img[3].sprite = play;

        imgBase[0].sprite = UnselectedGrey;
        imgBase[1].sprite = UnselectedGrey;
        imgBase[2].sprite = UnselectedGrey;
        imgBase[3].sprite = UnselectedGrey;

        print("1");
    }

    /// <summary>
    /// Toggles the row named by songname, where "play1" to "play4" map to songs1 indices 0 to 3;
    /// any other string does nothing. There are three cases. If nothing is playing, the row's clip
    /// is loaded when it differs and then played. If a different clip is playing, the player
    /// switches to this one and plays it. If this clip is playing, it is paused and every row goes
    /// idle. For example, "play2" while songs1[0] plays loads songs1[1], shows pause and green on
    /// row 1, and resets rows 0, 2 and 3.
    /// </summary>
    public void PlaySongs1(string songname)
    {
        // Any exception, such as a null clip or a short array, is only logged, so the rows may be
        // left partly updated.
        try
        {
            if (songname == "play1")
            {
                print("play1");
                if (!playersong.isPlaying)
                {
                    // Clips are matched by name, not by reference, so a different asset with the
                    // same name counts as already loaded.
                    if (playersong.clip.name != songs1[0].name)
                    {
                        playersong.clip = songs1[0];
                    }



                    img[0].sprite = pause;
                    img[1].sprite = play;
                    img[2].sprite = play;
                    img[3].sprite = play;

                    imgBase[0].sprite = selectedGreen;
                    imgBase[1].sprite = UnselectedGrey;
                    imgBase[2].sprite = UnselectedGrey;
                    imgBase[3].sprite = UnselectedGrey;

                    playersong.Play();
                }
                else
                {
                    // Something is playing, but it is not this row's song: switch clips and play,
                    // marking this row as selected.
                    if (playersong.clip.name != songs1[0].name)
                    {
                        print("play12");

                        playersong.clip = songs1[0];
                        img[0].sprite = pause;
                        img[1].sprite = play;
                        img[2].sprite = play;
                        img[3].sprite = play;

                        imgBase[0].sprite = selectedGreen;
                        imgBase[1].sprite = UnselectedGrey;
                        imgBase[2].sprite = UnselectedGrey;
                        imgBase[3].sprite = UnselectedGrey;

                        playersong.Play();
                    }
                    else
                    {
                        // Tapping the row that is already playing pauses it and returns every row
                        // to idle, so no row looks selected while paused.
                        print("play13");
                        img[0].sprite = play;
                        img[1].sprite = play;
                        img[2].sprite = play;
                        img[3].sprite = play;
                        imgBase[0].sprite = UnselectedGrey;
                        imgBase[1].sprite = UnselectedGrey;
                        imgBase[2].sprite = UnselectedGrey;
                        imgBase[3].sprite = UnselectedGrey;
                        playersong.Pause();

                    }
                }
            }

            else if (songname == "play2")
            {
                // Same three-way toggle as "play1", using songs1[1] and row 1.
                if (!playersong.isPlaying)
                {
                    if (playersong.clip.name != songs1[1].name)
                    {

                        playersong.clip = songs1[1];
                    }


                    img[1].sprite = pause;
                    img[0].sprite = play;
                    img[2].sprite = play;
                    img[3].sprite = play;

                    imgBase[1].sprite = selectedGreen;
                    imgBase[0].sprite = UnselectedGrey;
                    imgBase[2].sprite = UnselectedGrey;
                    imgBase[3].sprite = UnselectedGrey;

                    playersong.Play();
                }
                else
                {
                    if (playersong.clip.name != songs1[1].name)
                    {
                        playersong.clip = songs1[1];
                        img[1].sprite = pause;
                        img[0].sprite = play;
                        img[2].sprite = play;
                        img[3].sprite = play;

                        imgBase[1].sprite = selectedGreen;
                        imgBase[0].sprite = UnselectedGrey;
                        imgBase[2].sprite = UnselectedGrey;
                        imgBase[3].sprite = UnselectedGrey;
                        playersong.Play();
                    }
                    else
                    {
                        img[0].sprite = play;
                        img[1].sprite = play;
                        img[2].sprite = play;
                        img[3].sprite = play;

                        imgBase[0].sprite = UnselectedGrey;
                        imgBase[1].sprite = UnselectedGrey;
                        imgBase[2].sprite = UnselectedGrey;
                        imgBase[3].sprite = UnselectedGrey;

                        playersong.Pause();

                    }

                }
            }

            else if (songname == "play3")
            {
                // Same three-way toggle, using songs1[2] and row 2.
                if (!playersong.isPlaying)
                {
                    if (playersong.clip.name != songs1[2].name)
                    {

                        playersong.clip = songs1[2];
                    }

                    img[2].sprite = pause;
                    img[1].sprite = play;
                    img[0].sprite = play;
                    img[3].sprite = play;

                    imgBase[2].sprite = selectedGreen;
                    imgBase[1].sprite = UnselectedGrey;
                    imgBase[0].sprite = UnselectedGrey;
                    imgBase[3].sprite = UnselectedGrey;

                    playersong.Play();
                }
                else
                {
                    if (playersong.clip.name != songs1[2].name)
                    {
                        playersong.clip = songs1[2];
                        img[2].sprite = pause;
                        img[1].sprite = play;
                        img[0].sprite = play;
                        img[3].sprite = play;

                        imgBase[2].sprite = selectedGreen;
                        imgBase[1].sprite = UnselectedGrey;
                        imgBase[0].sprite = UnselectedGrey;
                        imgBase[3].sprite = UnselectedGrey;
                        playersong.Play();
                    }
                    else
                    {
                        img[0].sprite = play;
                        img[1].sprite = play;
                        img[2].sprite = play;
                        img[3].sprite = play;
                        imgBase[0].sprite = UnselectedGrey;
                        imgBase[1].sprite = UnselectedGrey;
                        imgBase[2].sprite = UnselectedGrey;
                        imgBase[3].sprite = UnselectedGrey;

                        playersong.Pause();

                    }
                }
            }

            else if (songname == "play4")
            {
                // Same three-way toggle, using songs1[3] and row 3.
                if (!playersong.isPlaying)
                {
                    if (playersong.clip.name != songs1[3].name)
                    {

                        playersong.clip = songs1[3];
                    }


                    img[3].sprite = pause;
                    img[1].sprite = play;
                    img[0].sprite = play;
                    img[2].sprite = play;

                    imgBase[3].sprite = selectedGreen;
                    imgBase[1].sprite = UnselectedGrey;
                    imgBase[2].sprite = UnselectedGrey;
                    imgBase[0].sprite = UnselectedGrey;

                    playersong.Play();
                }
                else
                {
                    if (playersong.clip.name != songs1[3].name)
                    {
                        playersong.clip = songs1[3];
                        img[3].sprite = pause;
                        img[1].sprite = play;
                        img[2].sprite = play;
                        img[0].sprite = play;

                        imgBase[3].sprite = selectedGreen;
                        imgBase[1].sprite = UnselectedGrey;
                        imgBase[2].sprite = UnselectedGrey;
                        imgBase[0].sprite = UnselectedGrey;
                        playersong.Play();
                    }
                    else
                    {
                        img[0].sprite = play;
                        img[1].sprite = play;
                        img[2].sprite = play;
                        img[3].sprite = play;

                        imgBase[0].sprite = UnselectedGrey;
                        imgBase[1].sprite = UnselectedGrey;
                        imgBase[2].sprite = UnselectedGrey;
                        imgBase[3].sprite = UnselectedGrey;
                        playersong.Pause();
                    }

                }
            }



        }
        catch (System.Exception)
        {
            // Only a fixed message is logged; the exception details are not kept.
            Debug.Log("Exception occured");
        }
        
    }

}
