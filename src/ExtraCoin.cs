/*
 * Loads the Home scene and records BuyCoinFrom as 1 in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ExtraCoin : MonoBehaviour {
	
	void Start ()
	{
			
	}
	
	void Update ()
	{
		
	}
	public void FreeModeForCoin() 
	{
		SceneManager.LoadScene ("Home");
		PlayerPrefs.SetInt ("BuyCoinFrom",1);
		print ("Hi");
	}
}
