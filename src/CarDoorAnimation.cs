/*
 * Looks up the player's car in LevelManager.StaticInstance.AllCars by the saved CarID and toggles
 * its door animation. The opendoor and closedoor animator bools are always set to opposite values,
 * and isDoorOpened records which one was set last.
 */
using UnityEngine;

public class CarDoorAnimation : MonoBehaviour {

public Transform playerCar;


	public Animator caranimtor;

	public bool isDoorOpened;
	void Start () {

		print(PlayerPrefs.GetInt("CarID"));
		playerCar = LevelManager.StaticInstance.AllCars [PlayerPrefs.GetInt("CarID")].transform;

			caranimtor = playerCar.GetComponent<Animator>();
	}

	public void OpenDoorSR(){

			caranimtor.SetBool("opendoor",true);
			caranimtor.SetBool("closedoor",false);
	}

		public void CloseDoorSR(){
		
			caranimtor.SetBool("opendoor",false);
			caranimtor.SetBool("closedoor",true);
	}

	public void DoorOpenAnim(){

		if (!isDoorOpened) {

			OpenDoorSR();
			isDoorOpened = true;

		} else {
			
			CloseDoorSR();
			isDoorOpened = false;
		}
		
	}
	
}
