/*
 * Drives the level-complete screen. Each navigation handler adds the level manager's TotalBonus to
 * the stored Tcoins total before leaving. The star coroutine colours three star sprites from the
 * manager's StarValue. next also advances Levelno up to a cap and loads the level scene
 * asynchronously through the manager.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class completeScript : MonoBehaviour
{
	public GameObject Star1;
	public GameObject Star2;
	public GameObject Star3;
	
	void Start()
	{
	}
	public void Home()
	{
		PlayerPrefs.SetInt("Tcoins",PlayerPrefs.GetInt("Tcoins")+MountainLevelManager._levelManagerInstance.TotalBonus);
		SceneManager.LoadScene("home");
	}
	public void next()
	{
		print(PlayerPrefs.GetInt("Levelno"));
		// Levelno only advances while it is 19 or less: 19 becomes 20, while 20 stays 20;
		// level.levelno is kept in step with the stored value.
		if (PlayerPrefs.GetInt("Levelno") <= 19)
		{
			PlayerPrefs.SetInt("Levelno", PlayerPrefs.GetInt("Levelno") + 1);
			level.levelno = PlayerPrefs.GetInt("Levelno");
		}
		PlayerPrefs.SetInt("Tcoins",PlayerPrefs.GetInt("Tcoins")+MountainLevelManager._levelManagerInstance.TotalBonus);

		StartCoroutine(MountainLevelManager._levelManagerInstance.LoadAsynchronously ("level all"));
	}

	public IEnumerator StarShow()
	{
		// After the short wait, a StarValue outside 1 to 3 leaves all three sprites unchanged.
		yield return new WaitForSeconds(0.05f);
		{
			if (MountainLevelManager._levelManagerInstance.StarValue == 3)
			{				Star1.GetComponent<UISprite>().spriteName = "star_yellow";
				Star2.GetComponent<UISprite>().spriteName = "star_yellow";
				Star3.GetComponent<UISprite>().spriteName = "star_yellow";
			}
			else if (MountainLevelManager._levelManagerInstance.StarValue == 2)
            {
				// Only the two-star case animates, scaling Star2 toward unit size with iTween.
				iTween.ScaleTo(Star2, iTween.Hash("scale", new Vector3(1f, 1f, 1), "speed", 1, "easetype", iTween.EaseType.easeInOutBack));
				Star1.GetComponent<UISprite>().spriteName = "star_yellow";
				Star2.GetComponent<UISprite>().spriteName = "star_yellow";
				Star3.GetComponent<UISprite>().spriteName = "star_dark";
			}
			else if (MountainLevelManager._levelManagerInstance.StarValue == 1)
			{
				Star1.GetComponent<UISprite>().spriteName = "star_yellow";
				Star2.GetComponent<UISprite>().spriteName = "star_dark";
				Star3.GetComponent<UISprite>().spriteName = "star_dark";
			}
		}
	}

	public void Level()
	{
		PlayerPrefs.SetInt("Tcoins",PlayerPrefs.GetInt("Tcoins")+MountainLevelManager._levelManagerInstance.TotalBonus);
		print(level.levelno);
		SceneManager.LoadScene("missionScene");
	}
}
