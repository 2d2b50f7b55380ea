using UnityEngine;
 
public class CameraController : MonoBehaviour {

	public Transform target;

	[SerializeField]
	[Range(0,1)]
	private float _lerpRate;
	private float _xRotation;
	private float _yRotation;

	private void Rotate(float xMovement ,float yMovement){
		
		_xRotation += xMovement;
		_yRotation += yMovement;
	}
	private void Start()
	{
		InputManager.MouseMoved += Rotate;
	}

	// Update is called once per frame
	    void Update()
    {
    	// Accumulated mouse input decays toward zero by _lerpRate each frame. A rate of 0 never
    	// decays; 1 drops it at once.
    	_xRotation = Mathf.Lerp(_xRotation,0,_lerpRate);
		_yRotation = Mathf.Lerp(_yRotation,0,_lerpRate);

    	transform.RotateAround(target.position, Vector3.up, _xRotation);
    	// The yaw turns the camera round target, so LookAt keeps it and ends the frame facing target.
    	transform.LookAt(target);
    }
	
	void OnDestroy() {
		// Unsubscribing stops the static event from calling into a destroyed camera.
		InputManager.MouseMoved -= Rotate;
	}
	
}
