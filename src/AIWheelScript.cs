/*
 * Makes a wheel mesh follow its WheelCollider each physics step. The wheel spins from the rpm,
 * takes its local yaw from the steer angle and sits on the ground beneath the collider. Each write
 * is skipped when the angles or position it depends on are NaN.
 */
using UnityEngine;

public class AIWheelScript : MonoBehaviour
{
    public WheelCollider myWheelCollider;  
    // Use this for initialization
    void Start()
    {
    }

    void FixedUpdate()
    {  
        if (!float.IsNaN(transform.eulerAngles.x) && !float.IsNaN(transform.eulerAngles.y) && !float.IsNaN(transform.eulerAngles.z) ){
            // rpm/60*360 gives degrees per second: 600 rpm is 3600 degrees per second, or 72
            // degrees per 0.02 s step.
            transform.Rotate (myWheelCollider.rpm / 60 * 360 * Time.deltaTime, 0.0f,0.0f);
        }
        
        float steerAngle = myWheelCollider.steerAngle - transform.localEulerAngles.z;
        if (!float.IsNaN(transform.eulerAngles.x) && !float.IsNaN(transform.eulerAngles.y) && !float.IsNaN(transform.eulerAngles.z) && !float.IsNaN(steerAngle) ){
            transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, steerAngle, transform.localEulerAngles.z);
        } 
        
        RaycastHit hit;
        Vector3 position;
        // A ground hit within radius plus suspensionDistance puts the wheel centre one radius
        // above the hit point. Otherwise the wheel hangs at full suspension travel.
        if (Physics.Raycast(myWheelCollider.transform.position, -myWheelCollider.transform.up, out hit, myWheelCollider.radius + myWheelCollider.suspensionDistance))
        {
        	position = hit.point + myWheelCollider.transform.up * myWheelCollider.radius;
        }
        else
        { 
        	position = myWheelCollider.transform.position - myWheelCollider.transform.up * myWheelCollider.suspensionDistance;
        }

        if (!float.IsNaN(position.x) && !float.IsNaN(position.y) && !float.IsNaN(position.z) ){
        	transform.position = position;
    	}
    }
}
