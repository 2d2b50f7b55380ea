/*
 * Handles the buttons shown after a failed run. Retry reloads either the challenge level, through
 * the shared level manager's asynchronous loader, or the free mode scene; the other handlers go
 * home or to the mission scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FailScript : MonoBehaviour {
    
	/// <summary>
	/// Static, so the retry count is shared by all instances and survives scene loads.
	/// </summary>
	public static int count;
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

		
	}
	public void Retry()
	{
		count++;
		if (count % 2 == 0)
		{
			if (PlayerPrefs.GetInt ("noAdd") == 0)
			{
			}
		}
		// MODE must equal "Challange" exactly, spelling included; any other value, or an unset key
		// read as an empty string, goes to free mode.
		if (PlayerPrefs.GetString ("MODE") == "Challange")
		{
			StartCoroutine  (MountainLevelManager._levelManagerInstance.LoadAsynchronously ("level all"));
		}
		else
		{
			SceneManager.LoadScene("freemode");
		}
	}
	public void Home()
	{
        if (PlayerPrefs.GetInt ("noAdd") == 0)
        {
        }
        SceneManager.LoadScene ("home");
    }
	public void Level()
	{
        if (PlayerPrefs.GetInt ("noAdd") == 0)
        {
        }
        SceneManager.LoadScene ("missionScene");
	}
}
