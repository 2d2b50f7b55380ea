/*
 * Draws editor gizmos that gather this object's child transforms into path and join consecutive
 * ones with lines. Other scripts read the static isreadytospawn flag.
 */
using UnityEngine;


public class PathScripts : MonoBehaviour {

	public static bool isreadytospawn;

	public Transform[] path;

	void Start(){
		isreadytospawn = false;
	}
	void OnDrawGizmos()
	{
		if (gameObject.name == "Paths") 
		{
			Gizmos.color = Color.red;
		} else if (gameObject.name == "Paths2") 
		{
			Gizmos.color = Color.green;
		} else if (gameObject.name == "Paths5") 
		{
			Gizmos.color = Color.blue;
		} 



		Transform[] paths = transform.GetComponentsInChildren<Transform>();
		// GetComponentsInChildren includes this transform itself, so the array is one shorter and
		// the loop below skips the root.
		path = new Transform[paths.Length - 1];
		int j = 0;

		foreach (Transform p in paths) 
		{
			if (p != transform) {
				path[j] = p;
				++j;
			}
		}
		for (int i = 0; i < path.Length; i++) 
		{
			Vector3 current = path[i].position;
			if (i > 0) {
				
				Vector3 previous = path [i - 1].position;
					Gizmos.DrawLine (previous, current);
				      	Gizmos.DrawWireSphere (current, .5f);
			
			}
		}
	}
}
