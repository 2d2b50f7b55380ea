/*
 * Starts the GreedyGame agent with a fixed list of float units and keeps it refreshing. Start
 * installs a listener, then initialises the agent through LoadAds with a config that carries the
 * unit list and another listener. It then runs a coroutine that waits one second and afterwards
 * calls startEventRefresh every 70 seconds while this GameObject stays active. The Show methods
 * open or fetch single hard-coded units.
 */
using System.Collections;
using System.Collections.Generic;
using GreedyGame.Commons;
using GreedyGame.Runtime;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GreedyAdsShow : MonoBehaviour
{
    /// <summary>
    /// Public, so a list saved in the scene or prefab replaces these initial values when Unity
    /// deserialises the component.
    /// </summary>
    public List<string> unitList = new List<string>()
    {
		"float-3719","float-3727","float-3728","float-3748","float-3749","float-3783","float-3784","float-3785","float-3786","float-3787","float-3788","float-3789",	"float-3790",	"float-3792",	"float-3793",	"float-3794",

	};
	
    readonly WaitForSeconds delay = new WaitForSeconds(1);

	void Awake()
	{
		

	}

	void Start()
	{
		GreedyGameAgent.Instance.setListener(new GreedyAgentListener());
		LoadAds();
		StartCoroutine(RefreshRepeatGreedyAds());
    }

    /// <summary>
    /// Static, so the nested listener class, which holds no reference to this component, can call
    /// it.
    /// </summary>
    private static void moveToNextScene()
	{
		if (SceneManager.GetActiveScene().buildIndex == 0)
					{
				SceneManager.LoadScene(1);
			}
	}



	/// <summary>
	/// The loop never exits; it ends only when Unity stops the coroutine, such as when this
	/// GameObject is destroyed or deactivated.
	/// </summary>
	private IEnumerator RefreshRepeatGreedyAds()
	{
		
		yield return delay;
		while (true)
		{
			

			yield return new WaitForSeconds(70);
			RefreshGreedyAds();
			Debug.Log("GreedyAds Refreshed");

		}


	}

    public void LoadAds()
    {
        GGAdConfig config = new GGAdConfig();
        config.setListener(new GreedyAgentListener());
        config.addUnitList(unitList);
        GreedyGameAgent.Instance.init(config);
	}


    public void ShowGarageBanner()
    {
        GreedyGameAgent.Instance.showEngagementWindow("float-3728");

    }

	public void ShowModeimageAds()
    {
        GreedyGameAgent.Instance.fetchFloatUnit("float-3719");

    }

	public void ShowGamePlayBanner()
    {
        GreedyGameAgent.Instance.fetchFloatUnit("float-3727");

    }

	public void RefreshGreedyAds()
	{
		GreedyGameAgent.Instance.startEventRefresh();
	}


    public class GreedyAgentListener : IAgentListener
    {
        public void onAvailable(string campaignId)
        {
			Debug.Log("Inside onAvailable function");
            Debug.Log("GG[ButtonCarScene] onAvailable calling refreshUnitsWith IdentifierScript (floor textures");
		   



        }

        public void onUnavailable()
        {
            Debug.Log("GG[ButtonCarScene] onUnavailable calling refreshUnitsWith IdentifierScript (floor textures");


        }

        public void onProceed()
        {
          

        }

        public void onFound()
        {
           
		}

        public void onProgress(int progress)
        {

		}

        public void onError(string error)
        {
			// Any agent error moves the player from build index 0 to build index 1; in any other
			// scene nothing happens.
			moveToNextScene();


        }

    }

}
