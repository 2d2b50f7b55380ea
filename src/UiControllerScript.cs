/*
 * Runs the home menu. It seeds the coin balance with 500 on first run and refreshes the coin label
 * from PlayerPrefs every frame. It hides the special-offer items once "specialOffer" is 1 and
 * loads the garage or shop scene from buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UiControllerScript : MonoBehaviour {
	public UILabel coinlebel;

	public GameObject specialofferBoard,SpecialOfferkit,bluebg;

	// Use this for initialization
	void Start ()
	{
		if (!PlayerPrefs.HasKey ("Tcoins")){
			print ("coin");
			PlayerPrefs.SetInt ("Tcoins",500);
		
		}




		
	}


	public void BAckSpecial (){
		specialofferBoard.GetComponent<TweenScale> ().ResetToBeginning ();
		bluebg.SetActive (false);
	}
	
	// Update is called once per frame
	void Update ()
	{


		// Read every frame, so a change to "Tcoins" made by other code shows up without a separate
		// refresh.
		coinlebel.text = PlayerPrefs.GetInt ("Tcoins").ToString();
		if (PlayerPrefs.GetInt ("specialOffer") == 1) {
			SpecialOfferkit.SetActive (false);

			specialofferBoard.SetActive (false);
		}
	}

	public void PLAY ()
	{
		SceneManager.LoadScene ("GarageScene");


	}
	public void InApp(){
		// Written before the scene change; PlayerPrefs values remain readable after the next scene
		// loads.
		PlayerPrefs.SetString("shop","fromHome");

		SceneManager.LoadScene ("SHOP");


	}
	public void option (){
		
	}
	public void moregames (){


		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio+Games");
	}
}
