using UnityEngine; 

/// <summary>
/// Keeps the minimap camera following the player car and turns the map UI with the car's heading.
/// </summary>
public class MinimapSR : MonoBehaviour
{
	public Transform playerCar;
	public Transform minimapUIObj;

	void Start()
	{

	}

	void Update ()
	{
		transform.position = new Vector3(playerCar.position.x, transform.position.y, playerCar.position.z);
		// Turning the map by the car's yaw keeps the car's forward direction pointing up on the
		// minimap.
		minimapUIObj.eulerAngles = new Vector3(0, 0, playerCar.eulerAngles.y);

	}
}
