/*
 * Loads the "Home" scene asynchronously once a static GreedyCampaignLoader flag is raised. While
 * it loads, a panel is shown whose fill image tracks load progress and whose text steps through
 * randomtxtvales.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class LoadingGreedy : MonoBehaviour {

	public GameObject LoadingMenuObj;

	private AsyncOperation ao;
	public Image fillImage;
	public Text loadingrandomTXT;
	public string[] randomtxtvales;
	private int index;
	void Start()
	{
	}





	private void FixedUpdate()
	{
		if (GreedyCampaignLoader.isLoadingStartNow) {
			
			// Clearing the flag before starting means each raise starts exactly one load.
			GreedyCampaignLoader.isLoadingStartNow = false;
			MoveToNextLevel ("Home");
		}

	}

	IEnumerator LoadAsynchronously(string levelName)
	{


		ao = SceneManager.LoadSceneAsync (levelName);

		LoadingMenuObj.SetActive (true);
		index = 0;
		StartCoroutine (Loadingrandomtext ());

		//When the load is still in progress, output the Text and progress bar
		while (!(ao.isDone))
		{
			//Output the current progress
			fillImage.fillAmount = ao.progress;
			// randomtxtvales needs at least one entry, or this index throws on the first frame.
			loadingrandomTXT.text = randomtxtvales[index];

			yield return null;
		}

	}


	public  void MoveToNextLevel(string levelName)
	{
		StartCoroutine(LoadAsynchronously(levelName));
	}

		IEnumerator Loadingrandomtext()
	{

		yield return new WaitForSeconds (1f);
		while (true)
		{
			index++;
			// The index advances once a second and then stays on the last entry, so the final text
			// remains until loading ends.
			if(index >= randomtxtvales.Length)
			{
				index = randomtxtvales.Length - 1;
			
			}
			yield return new WaitForSeconds (1f);
		}
			
	}

		
		

}
