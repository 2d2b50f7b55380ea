/*
 * When a part of another car touches a trigger tagged "top", the AI car owning this trigger
 * advances one waypoint and is moved back onto the waypoint before it. Its recovery counters are
 * reset and the shared spawn flag is raised for five seconds.
 */
using UnityEngine;

public class Respawn : MonoBehaviour {
	
	public AICarScript AICarObj;

	void Start(){

		AICarObj = transform.root.GetComponent<AICarScript> ();
	}

	void OnTriggerEnter(Collider other)
	{
		if (gameObject.CompareTag ("top")) 
		{
		if (other.tag == "AI" || other.tag == "Car Collider" || other.tag == "wheel" || other.tag == "playercollider" || other.tag == "Player") 
		{
			if(transform.root.transform != other.transform.root.transform) 
			{

				// The index wraps. With 4 waypoints, index 3 becomes 0 and the car is placed on
				// path[3]; index 1 becomes 2 and the car is placed on path[1].
				if (AICarObj.currentPathObj >= AICarObj.path.Length - 1) {
					AICarObj.currentPathObj = 0;
				} else {
					AICarObj.currentPathObj++;
				}
				if (AICarObj.currentPathObj == 0) {
					AICarObj.transform.position = AICarObj.path [AICarObj.path.Length - 1].position;
					AICarObj.transform.localEulerAngles = new Vector3 (AICarObj.transform.localEulerAngles.x, AICarObj.path [AICarObj.path.Length - 1].localEulerAngles.y, 0f);
				} else {
					AICarObj.transform.position = AICarObj.path [AICarObj.currentPathObj - 1].position;
					AICarObj.transform.localEulerAngles = new Vector3 (AICarObj.transform.localEulerAngles.x, AICarObj.path [AICarObj.currentPathObj - 1].localEulerAngles.y, 0f);
				}
				AICarObj.respawnCounter = 0;
				AICarObj.deadlockcounter = 0;
				PathScripts.isreadytospawn = true;
				AICarObj.reverCounter = 0;
				AICarObj.reversing = false;
				Invoke ("spawnCar", 5);
								
							}

					}

				}
			}

	public void spawnCar()
	{
		PathScripts.isreadytospawn = false;


	}

}
