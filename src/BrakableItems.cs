/*
 * When something whose root is tagged Player first collides with this object, it hides 5 seconds
 * later. After another 10 seconds it returns to its start position and can trigger again, and
 * iscolling blocks repeat triggers in between.
 */
using UnityEngine;

public partial class BrakableItems : MonoBehaviour {

	Rigidbody itemBody;
	bool iscolling;
	Vector3 startPosition;
	// Use this for initialization
	void Start () {
		itemBody = GetComponent<Rigidbody>();
		startPosition = transform.position;
		
	}

	private void OnCollisionEnter(Collision collision)
	{

		if(!iscolling && collision.transform.root.CompareTag("Player") ){

			Invoke("HideObjects1",5f);
			iscolling = true;
		}
	}
	
 

	public void HideObjects1(){
	
		Invoke("Reposition",10f);
	
		gameObject.SetActive(false);
		
	}

	public void Reposition(){

		transform.position = startPosition;
		gameObject.SetActive(true);
		iscolling = false;

	}
}
