/*
 * Pause shows pauseBoxnew and stops game time; Continue hides it and restores normal speed.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour
{
	public GameObject pauseBoxnew;

	public void Pause()
	{
		pauseBoxnew.SetActive(true);
		Time.timeScale = 0;
	}

	public void Continue()
	{
		pauseBoxnew.SetActive(false);
		Time.timeScale = 1;
	}
}
