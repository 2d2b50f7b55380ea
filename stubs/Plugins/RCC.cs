// Stand-in for Realistic Car Controller (with the game's additions): no vehicle physics. The controller measures its
// speed and distance from how far the car moves each fixed step; the rest keeps the values and links it is given.
using UnityEngine;

public static class RCC
{
	public static void RegisterPlayerVehicle(RCC_CarControllerV3 vehicle) { RCC_SceneManager.Instance.activePlayerVehicle = vehicle; }
}

public class RCC_CarControllerV3 : MonoBehaviour
{
	public float speed;             // km/h
	public float mySpeed;           // km/h, for the mountain HUD
	public float distanceTravelled; // km driven since the car appeared
	public bool canControl = true;  // driver input allowed (no input here: the host moves the car)
	public float frontCamber, rearCamber;
	public float frontSuspensionTarget, rearSuspensionTarget, frontSuspensionDistance, rearSuspensionDistance;

	Vector3 lastPosition;
	bool measured;

	void OnEnable() { measured = false; } // a car placed or copied elsewhere starts measuring afresh

	void FixedUpdate()
	{
		Vector3 p = transform.position;
		float d = measured ? Vector3.Distance(p, lastPosition) : 0f;
		lastPosition = p;
		measured = true;
		speed = mySpeed = d / Time.fixedDeltaTime * 3.6f;
		distanceTravelled += d / 1000f;
	}

	// Applies the sound prefs (1 = off): VSound mutes the car's own audio; GMusic switches the "Music" source as the menus do.
	public void SoundSettingMenu()
	{
		foreach (AudioSource a in GetComponentsInChildren<AudioSource>()) a.mute = PlayerPrefs.GetInt("VSound") == 1;
		GameObject music = GameObject.Find("Music");
		AudioSource source = music != null ? music.GetComponent<AudioSource>() : null;
		if (source != null) source.enabled = PlayerPrefs.GetInt("GMusic") != 1;
	}
}

public class RCC_Camera : MonoBehaviour
{
	public RCC_CarControllerV3 playerCar;
	public int cameraSwitchCount;

	public void SetTarget(GameObject player) { playerCar = player.GetComponent<RCC_CarControllerV3>(); }
}

public class RCC_SceneManager : MonoBehaviour
{
	static RCC_SceneManager instance;
	public RCC_CarControllerV3 activePlayerVehicle;

	// The scene's manager, made on a new object if the scene has none.
	public static RCC_SceneManager Instance
	{
		get
		{
			if (instance == null) instance = FindObjectOfType<RCC_SceneManager>();
			if (instance == null) instance = new GameObject("RCC_SceneManager").AddComponent<RCC_SceneManager>();
			return instance;
		}
	}
}

// Stores the settings on the given car; with no car, nothing happens.
public static class RCC_Customization
{
	public static void SetFrontCambers(RCC_CarControllerV3 car, float v) { if (car != null) car.frontCamber = v; }
	public static void SetRearCambers(RCC_CarControllerV3 car, float v) { if (car != null) car.rearCamber = v; }
	public static void SetFrontSuspensionsTargetPos(RCC_CarControllerV3 car, float v) { if (car != null) car.frontSuspensionTarget = v; }
	public static void SetRearSuspensionsTargetPos(RCC_CarControllerV3 car, float v) { if (car != null) car.rearSuspensionTarget = v; }
	public static void SetAllSuspensionsTargetPos(RCC_CarControllerV3 car, float v) { SetFrontSuspensionsTargetPos(car, v); SetRearSuspensionsTargetPos(car, v); }
	public static void SetFrontSuspensionsDistances(RCC_CarControllerV3 car, float v) { if (car != null) car.frontSuspensionDistance = v; }
	public static void SetRearSuspensionsDistances(RCC_CarControllerV3 car, float v) { if (car != null) car.rearSuspensionDistance = v; }
}

public class RCC_MobileButtons : MonoBehaviour
{
	public enum MobileControllerType { TouchScreenBasic = 0, SteeringWheel = 2 }
	public int controllerType; // 0 arrows, 2 steering wheel

	public void SetMobileController(int type) { controllerType = type; }
	public void SetMobileController(MobileControllerType type) { controllerType = (int)type; }
}
