/*
 * Registers a UI Image with the GreedyGame agent and swaps in branded textures as the agent
 * reports them. When no branded texture arrives, it hides the Image and disables any Button.
 */
using UnityEngine;
using GreedyGame.Runtime;

using System;
using UnityEngine.UI;
using System.IO;

public class RegisterMyGameObj : MonoBehaviour {


	public Texture2D defaultTexture;
	public string unitId;

	public Sprite mySprite;

	// Use this for initialization
	void Start () {

		try {
			// A missing Image component throws here, and the catch below then skips registration
			// entirely.
			mySprite = GetComponent<Image>().sprite;

			GreedyGameAgent.Instance.registerGameObject(gameObject, defaultTexture, unitId,
				(registeredUnitId, brandedTexture, isBranded) =>
				{

					// Receiving the default texture counts as unbranded, the same as null.
					if (brandedTexture != null && brandedTexture != defaultTexture) 
					{
						// Render Image
						if (mySprite != null) {  
							// The sprite spans the whole texture with a centred pivot. It is only
							// replaced if the Image had a sprite at Start.
							GetComponent<Image>().sprite = Sprite.Create (brandedTexture, new Rect (0.0f, 0.0f, brandedTexture.width, brandedTexture.height), new Vector2 (0.5f,0.5f));
							if (GetComponent<Button>()) { GetComponent<Button> ().interactable = true; }
							GetComponent<Image>().enabled = true; 
						}

					} else 
					{
						// Blank Image 
						if (GetComponent<Button>()) { GetComponent<Button> ().interactable = false; }
						GetComponent<Image>().enabled = false;  

					}

				});
		} catch (Exception) {
			Debug.Log ("Exception occured");
		}
	}
	public void ShowFloatGG()
	{
		GreedyGameAgent.Instance.showEngagementWindow(unitId);

	}
	private void OnDestroy()
	{
		Debug.Log("Calling unregister : ");

		if (GreedyGameAgent.Instance != null)
		{
			GreedyGameAgent.Instance.unregisterGameObject(gameObject);
		}
	}
}
