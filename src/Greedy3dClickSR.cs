/*
 * Turns left mouse clicks on named 3D scene objects into GreedyGame engagement windows. Each press
 * casts a ray from the camera on this same GameObject through the pointer. The hit object's name
 * then picks one of five RegisterMy3DGameObj fields, and that field's ShowFloatGG opens the window
 * for its unit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Greedy3dClickSR : MonoBehaviour
{
	private Camera cam;

 
	//Banners
	public RegisterMy3DGameObj greedyAdsObj;
	public RegisterMy3DGameObj greedyAdsObjad;
	public RegisterMy3DGameObj greedyAdsObjad1;
	public RegisterMy3DGameObj greedyAdsObjad2;
	public RegisterMy3DGameObj greedyAdsObjad3;


	void Start()
	{
		// Requires a Camera on this GameObject; without one cam stays null and the first click
		// throws in Update.
		cam = GetComponent<Camera>();
	}

	void Update() 
	{
		if ( Input.GetMouseButtonDown(0) )
		{
			Ray ray = cam.ScreenPointToRay ( Input.mousePosition );
			RaycastHit hit;
 
			if ( Physics.Raycast(ray, out hit) ) {
				// Matching is by exact GameObject name. Both garage objects share greedyAdsObj,
				// while "ad" through "ad3" each map to their own field.
				if (hit.transform.gameObject.name == "citygarage")
				{
					
					// PlayerPrefs returns 0 for a missing key, so the window shows until RemoveAds
					// is stored as 1 or higher.
					if (PlayerPrefs.GetInt("RemoveAds") < 1)
					{
						if (greedyAdsObj != null)
						{
							greedyAdsObj.ShowFloatGG();

						}


					}
				}
				else if (hit.transform.gameObject.name == "offroadgarage")
				{
					
					if (PlayerPrefs.GetInt("RemoveAds") < 1)
					{
						if (greedyAdsObj != null)
						{
							greedyAdsObj.ShowFloatGG();

						}


					}
				}
				else if (hit.transform.gameObject.name == "ad")
				{
					if (PlayerPrefs.GetInt("RemoveAds") < 1)
					{
						if (greedyAdsObjad != null)
						{
							greedyAdsObjad.ShowFloatGG();

						}


					}
					
				
				}
				else if (hit.transform.gameObject.name == "ad1")
				{
					if (PlayerPrefs.GetInt("RemoveAds") < 1)
					{
						if (greedyAdsObjad1 != null)
						{
							greedyAdsObjad1.ShowFloatGG();

						}


					}
					
				
				}
				else if (hit.transform.gameObject.name == "ad2")
				{
					if (PlayerPrefs.GetInt("RemoveAds") < 1)
					{
						if (greedyAdsObjad2 != null)
						{
							greedyAdsObjad2.ShowFloatGG();

						}


					}
					
				
				}
				else if (hit.transform.gameObject.name == "ad3")
				{
				if (PlayerPrefs.GetInt("RemoveAds") < 1)
				{
					if (greedyAdsObjad3 != null)
					{
						greedyAdsObjad3.ShowFloatGG();

					}


				}
					
				
				}

			
			}
		}
	}
}
