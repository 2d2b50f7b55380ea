/*
 * Loads an audio file chosen by the user into an AudioSource and plays it, working through
 * PlayerPrefs keys. "path" holds the chosen file and "prevpath" the value it had when storage
 * access was last requested. "MusicName" holds the last path segment, and "neverask" records a
 * permanent permission refusal. SetMusicPath1 saves prevpath and asks for storage permission.
 * ChooseMusictoPlay reloads the clip only when path has changed and is non-empty, and PlayMenu
 * plays it once its data is loaded. Setting isfilecloseed makes Update call PlayMenu two seconds
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class MusicPlaySR : MonoBehaviour
{
    DirectoryInfo MusicFolder;
    WWW myClip;

    string myPath;

    public AudioSource soundPlayer;

    List<string> _curDirectoryFolderPaths = new List<string>();
    string _curPath;
    bool ispauseactive;

    public Text pathtxt1;

    public LoadedSongs loadedsongObj;

    public bool isfilecloseed;

    public Text songname;

    public Text loading;

    public Text nopermisisonTXT;
    public GameObject textcanvas;

    //-- Wait 1s before playing any music at start,
    //-- as music could start before the music and
    //-- sound volume is set.
    readonly WaitForSeconds delay = new WaitForSeconds(1f);

    /// <summary>
    /// After a one-second wait, clears the stored path, so each session starts with no chosen file,
    /// and pauses any clip already assigned.
    /// </summary>
    IEnumerator Start()
    {

        yield return delay;
        PlayerPrefs.SetString("path", string.Empty);
        if (soundPlayer.clip != null)
        {
            soundPlayer.Pause();
        }


    }

    private void Update()
    {
        if (isfilecloseed)
        {
            isfilecloseed = false;
            // Clearing the flag first means only one PlayMenu call is queued each time the flag is
            // set.
            Invoke("PlayMenu", 2f);

        }
    }

    public void GetCurDirFolders()
    {
    }
    /// <summary>
    /// Asks the Android Environment class for the external storage directory's absolute path; if
    /// the call throws, for example off Android, it logs the message and returns an empty string.
    /// </summary>
    public string GetAndroidExternalStoragePath()
    {
        string location = string.Empty;
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("android.os.Environment");
            location = jc.CallStatic<AndroidJavaObject>("getExternalStorageDirectory").Call<string>("getAbsolutePath");
            return location;
        }
        catch (System.Exception e)
        {
            Debug.Log(e.Message);
        }
        return location;
    }


    public void ChooseMusictoPlay()
    {

        Debug.Log("path string::" + PlayerPrefs.GetString("path"));
        // When path still equals what SetMusicPath1 saved as prevpath, nothing is reloaded and the
        // current clip stays.
        if (PlayerPrefs.GetString("prevpath") != PlayerPrefs.GetString("path"))
        {
            if (PlayerPrefs.GetString("path") != string.Empty)
            {
                MusicFolder = new FileInfo(PlayerPrefs.GetString("path")).Directory;
            }



            if (PlayerPrefs.GetString("path") != string.Empty)
            {
                if (MusicFolder != null)
                {
                        // Loads the file through WWW with a file URL; GetAudioClip(false, false)
                        // requests a 2D, non-streamed clip that may still be loading, which is why
                        // PlayMenu checks loadState.
                        myClip = new WWW("file:///" + PlayerPrefs.GetString("path"));
                        soundPlayer.clip = myClip.GetAudioClip(false, false);
                        setpass();
                    
                }
            }
        }

    }

    /// <summary>
    /// Runs only when myPath is non-null; it treats the stored path, or myPath when none is stored,
    /// as a folder and loads the first file GetFiles returns.
    /// </summary>
    public void ChooseMusictoPlay2()
    {

        if (myPath != null)
        {
            MusicFolder = new DirectoryInfo(PlayerPrefs.GetString("path", myPath));
        }


        if (MusicFolder != null && MusicFolder.GetFiles().Length > 0)
        {
            myClip = new WWW("file:///" + MusicFolder.GetFiles()[0].FullName);
            soundPlayer.clip = myClip.GetAudioClip(false, false);
           
        }
    }
    public void PauseMenu()
    {
        soundPlayer.Pause();

        ispauseactive = true;
    }
    public void PlayMenu()
    {

        // Plays only when a clip exists, is not already playing and has finished loading;
        // otherwise the call just clears both flags.
        if (soundPlayer != null && soundPlayer.clip != null)
        {
            if (!soundPlayer.isPlaying)
            {
                if (soundPlayer.clip.loadState.Equals(AudioDataLoadState.Loaded))
                {
                    soundPlayer.Play();
                }
            }

        }

        ispauseactive = false;
        isfilecloseed = false;
    }



    public void SetMusicPath1() //Set Music folder Path
    {
        // Saved before the permission request so the next ChooseMusictoPlay can tell whether a new
        // file was picked.
        PlayerPrefs.SetString("prevpath", PlayerPrefs.GetString("path"));
        if (UniAndroidPermission.IsPermitted(AndroidPermission.WRITE_EXTERNAL_STORAGE))
        {
            Debug.Log("WRITE_EXTERNAL permission already added!");

        }
        else
        {
            UniAndroidPermission.RequestPermission(
               AndroidPermission.WRITE_EXTERNAL_STORAGE,
               OnAllow,
               OnDeny,
               OnDenyAndNeverAskAgain);

        }
        // Once a permanent refusal is recorded, every later call shows the help canvas, whatever
        // the permission check above found.
        if (PlayerPrefs.GetInt("neverask") == 1)
        {
            textcanvas.SetActive(true);

        }

    }

    void OnAllow()
    {
        textcanvas.SetActive(false);

    }
    void OnDeny()
    {
    }

    void OnDenyAndNeverAskAgain()
    {
        textcanvas.SetActive(true);

        // Persisted, so the refusal is remembered in later sessions.
        PlayerPrefs.SetInt("neverask", 1);
    }

    IEnumerator ShowPermissTXT()
    {
        yield return new WaitForSeconds(1);
        textcanvas.SetActive(true);
        nopermisisonTXT.text = "We need your permission to access your music gallery.Please go to the application settings and turn on the Storage Permission for the same.";
        
    }

    public void HideLoading()
    {

    }

    /// <summary>
    /// Stores the text after the last '/' of the path as "MusicName"; for example
    /// "/sdcard/Music/song.mp3" gives "song.mp3", and a path with no '/' is stored whole.
    /// </summary>
    public void setpass()
    {
        string[] pathSegments = PlayerPrefs.GetString("path").Split(new char[] { '/' });

        string[] commaParts = PlayerPrefs.GetString("path").Split(new char[] { ',' });

        for (int i = 0; i < pathSegments.Length; i++)

        {

        }
        Debug.Log("name:" + pathSegments.Length);
        PlayerPrefs.SetString("MusicName", pathSegments[pathSegments.Length - 1]);

    }

}
