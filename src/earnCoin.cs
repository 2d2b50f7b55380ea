/*
 * Runs an earn-coins panel. Opening it shows the panel, hides the privacy object and plays the
 * box's position tween, and Cross undoes all three. Each reward button credits Tcoins once,
 * guarded by its own PlayerPrefs flag, then opens an external page and closes the panel.
 */
using UnityEngine;

public class earnCoin : MonoBehaviour
{
	public GameObject EarnCoinBox;
	public GameObject EArnObject;
	public GameObject privacy;
	public void EarnCoin()
	{
		EArnObject.SetActive (true);
		privacy.SetActive (false);
		EarnCoinBox.GetComponent<TweenPosition> ().Play ();
	}

	public void GameDownLOadCoin()
	{
		// An unset key reads as 0, so the first press adds 5000 coins and sets the flag; later
		// presses only open the page.
		if(PlayerPrefs.GetInt("DownloadGAmeCoin")==0)
		{
			PlayerPrefs.SetInt ("DownloadGAmeCoin",1);
			PlayerPrefs.SetInt ("Tcoins",PlayerPrefs.GetInt("Tcoins")+5000);
		}
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.bikeraceworld");
		Cross ();
	}

	public void youtube()
	{
		if(PlayerPrefs.GetInt("youtube")==0)
		{
			PlayerPrefs.SetInt ("youtube",1);
			PlayerPrefs.SetInt ("Tcoins",PlayerPrefs.GetInt("Tcoins")+1000);
		}
		Application.OpenURL ("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
		Cross ();
	}

	public void FbookCoin()
	{
		if(PlayerPrefs.GetInt("FbookCoin")==0)
		{
			PlayerPrefs.SetInt ("FbookCoin",1);
			PlayerPrefs.SetInt ("Tcoins",PlayerPrefs.GetInt("Tcoins")+1000);
		}
		Application.OpenURL ("https://www.facebook.com/example-studio/");
		Cross ();

	}
	public void Cross()
	{
		EArnObject.SetActive (false);
		privacy.SetActive (true);
		// Rewinding the tween makes the next Play start from its beginning.
		EarnCoinBox.GetComponent<TweenPosition> ().ResetToBeginning ();
	}
}
