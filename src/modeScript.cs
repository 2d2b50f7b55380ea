/*
 * Runs the mode-select screen. It saves "Challange" or "Free" under the MODE pref, then loads
 * missionScene synchronously or freemode asynchronously behind a loading screen. Escape or Back
 * returns to GarageScene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class modeScript : MonoBehaviour
{
    AsyncOperation ao;
    public GameObject _loadingScreen;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Back();
        }
    }
    public void ChallangeMode()
    {
        PlayerPrefs.SetString("MODE", "Challange");
        SceneManager.LoadScene("missionScene");
    }
    public void FreeMode()
    {
        PlayerPrefs.SetString("MODE", "Free");
        StartCoroutine(LoadAsynchronously("freemode"));
    }

    public void Back()
    {
        SceneManager.LoadScene("GarageScene");
    }

    IEnumerator LoadAsynchronously(string levelName)
    {
        // The load starts before the loading screen is shown, and the coroutine yields once
        // without waiting for the load to finish.
        ao = SceneManager.LoadSceneAsync(levelName);
        _loadingScreen.SetActive(true);

        yield return null;
    }
}
