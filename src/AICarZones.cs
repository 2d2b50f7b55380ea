using UnityEngine;

/// <summary>
/// Holds no state; Start is empty.
/// </summary>
public class AICarZones : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
}
