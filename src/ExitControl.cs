/*
 * Shows an exit confirmation box when Escape is released, giving it one of four randomly chosen
 * sprites, and handles that box's buttons: quit the application, hide the box, or open a store
 * page.
 */
using UnityEngine;

public class ExitControl : MonoBehaviour {

	private int exitSpriteNo;
	public GameObject exitbox;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape)) {
            exit();

        }
	}
	public void exit ()
	{
        
		print ("exit");
		
		// Integer Random.Range excludes the upper bound, so exitSpriteNo is 1 to 4.
		exitSpriteNo = Random.Range(1, 5);
		if (exitSpriteNo == 1)
		{
			exitbox.GetComponent<UIButton> ().normalSprite = "1e";
		}
		else if (exitSpriteNo == 2)
		{
			exitbox.GetComponent<UIButton> ().normalSprite = "2e";
		}
		else if (exitSpriteNo == 3)
		{
			exitbox.GetComponent<UIButton> ().normalSprite = "3e";
		}
		else if (exitSpriteNo == 4)
		{
			exitbox.GetComponent<UIButton> ().normalSprite = "4e";
		}
		else if (exitSpriteNo == 5)
		{
			exitbox.GetComponent<UIButton> ().normalSprite = "5e";
		}
		// The sprite is set before the box is shown, so it appears with the face picked on this
		// call.
		exitbox.SetActive (true);


	}

	public void yes()
	{
		Application.Quit ();
	}
	public void No()
	{
		// Hiding the box lets the next Escape press pick a fresh sprite.
		exitbox.SetActive (false);
	}
	public void Download()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.stuntbike");
	}
}
