using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// RCC customization and tuning.
/// </summary>
public class VehicleCustomization : MonoBehaviour {

	
	void Start () {

	}

	/// <summary>
	/// Sets the front cambers by the value of slider.
	/// </summary>
	/// <param name="slider">Slider.</param>
	public void SetFrontCambersBySlider(Slider slider){

		// Applies to whichever vehicle RCC_SceneManager reports as the active player, and saves
		// the raw slider value.
		RCC_Customization.SetFrontCambers(RCC_SceneManager.Instance.activePlayerVehicle, slider.value);
        PlayerPrefs.SetFloat("CamberF", slider.value);
    }

	/// <summary>
	/// Sets the rear cambers by the value of slider.
	/// </summary>
	/// <param name="slider">Slider.</param>
	public void SetRearCambersBySlider(Slider slider){

		RCC_Customization.SetRearCambers(RCC_SceneManager.Instance.activePlayerVehicle, slider.value);
        PlayerPrefs.SetFloat("CamberR", slider.value);
    }

	/// <summary>
	/// Sets the front suspension targets by the slider value.
	/// </summary>
	/// <param name="slider">Slider.</param>
	public void SetFrontSuspensionTargetsBySlider(Slider slider){

		RCC_Customization.SetFrontSuspensionsTargetPos(RCC_SceneManager.Instance.activePlayerVehicle, slider.value);
        // Saved under its own key; "SuspenFront" holds the front distance that the levels restore.
        PlayerPrefs.SetFloat("SuspenFrontTarget", slider.value);
    }

	/// <summary>
	/// Sets the rear suspension targets by the slider value.
	/// </summary>
	/// <param name="slider">Slider.</param>
	public void SetRearSuspensionTargetsBySlider(Slider slider){

		RCC_Customization.SetRearSuspensionsTargetPos (RCC_SceneManager.Instance.activePlayerVehicle, slider.value);
        // Saved under its own key, apart from the rear distance in "SuspenRear".
        PlayerPrefs.SetFloat("SuspenRearTarget", slider.value);
    }

	/// <summary>
	/// Sets all suspension targets by the given strength.
	/// </summary>
	/// <param name="strength">Strength.</param>
	public void SetAllSuspensionTargetsByButton(float strength){

		RCC_Customization.SetAllSuspensionsTargetPos (RCC_SceneManager.Instance.activePlayerVehicle, strength);
        // Saved under its own key, separate from the front and rear values.
        PlayerPrefs.SetFloat("SuspenAll", strength);
    }
	
	/// <summary>
	/// Sets the front suspension distances by the slider value.
	/// </summary>
	/// <param name="slider">Slider.</param>
	public void SetFrontSuspensionDistancesBySlider(Slider slider){

		RCC_Customization.SetFrontSuspensionsDistances (RCC_SceneManager.Instance.activePlayerVehicle, slider.value);
        PlayerPrefs.SetFloat("SuspenFront", slider.value);
    }
	
	/// <summary>
	/// Sets the rear suspension distances by the slider value.
	/// </summary>
	/// <param name="slider">Slider.</param>
	public void SetRearSuspensionDistancesBySlider(Slider slider){

		RCC_Customization.SetRearSuspensionsDistances (RCC_SceneManager.Instance.activePlayerVehicle, slider.value);
        PlayerPrefs.SetFloat("SuspenRear", slider.value);
    }

}
