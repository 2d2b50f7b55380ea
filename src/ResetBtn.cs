/*
 * Connects TaskOnClick to the assigned button. A click resets DemoCaller's browse button, then,
 * depending on the saved CityMode and MODE, disables the play-music button, hides the text canvas
 * and clears isfilecloseed on the matching manager.
 */
using UnityEngine;
using UnityEngine.UI;
using GracesGames.SimpleFileBrowser.Scripts;
 
public class ResetBtn : MonoBehaviour
{
 public Button m_YourFirstButton;
	public DemoCaller democallerObj;
		 
	    void Start()
	    {
	        //Calls the TaskOnClick method when you click the Button
	       Button  btn = m_YourFirstButton.GetComponent<Button>();
	        btn.onClick.AddListener(TaskOnClick);

	         // This replaces any value set in the inspector with the first DemoCaller found in the
	         // scene.
	         democallerObj=FindObjectOfType<DemoCaller>();
	    }
	 
	    void TaskOnClick()
	    {
	        //Output this to console when the Button is clicked
	        Debug.Log("You have clicked the button!");
	        	
	        	democallerObj.ResetBrowseBtn();

	        	// A CityMode of 4 or less uses LevelManager. A CityMode of 5 uses the mountain
	        	// manager for Challange or the free-mode manager for Free. Any other value only
	        	// resets the browse button.
	        	if( PlayerPrefs.GetInt("CityMode")<=4){

		        		LevelManager.StaticInstance.playmusicBtn.interactable = false;
			LevelManager.StaticInstance.textcanvas.SetActive(false);
			LevelManager.StaticInstance.musciSRObj.isfilecloseed = false;
		        	}else if(PlayerPrefs.GetInt("CityMode")== 5){
        			if(PlayerPrefs.GetString("MODE")=="Challange")
        			{
			        		MountainLevelManager._levelManagerInstance.playmusicBtn.interactable = false;
				MountainLevelManager._levelManagerInstance.textcanvas.SetActive(false);
				MountainLevelManager._levelManagerInstance.musciSRObj.isfilecloseed = false;
				
        			}else if(PlayerPrefs.GetString("MODE")=="Free")
        			{
								FreeModeManeger._Instance.playmusicBtn.interactable = false;
				FreeModeManeger._Instance.textcanvas.SetActive(false);
				FreeModeManeger._Instance.musciSRObj.isfilecloseed = false;

        			}
		        	}


	    }
	  
	    // Update is called once per frame
	    void Update()
	    {
	        
	    }


	      
}
