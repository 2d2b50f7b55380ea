/*
 * Drives an AI car around a loop of waypoints using WheelColliders. Each physics step it may steer
 * toward the current waypoint, then applies drive or brake torque, casts obstacle rays that can
 * override the steering and start reversing, and finally moves the car back to a waypoint when it
 * has been stuck too long. Fields such as obstacleHits, reversing, isBreakFront and the counters
 * carry state from one step to the next. Respawn is gated by the static flag
 * PathScripts.isreadytospawn.
 */
using UnityEngine;

public partial class AICarScript : MonoBehaviour {

	public Transform[] path;
	public Transform pathGroup;
	public Vector3 centerOfMass;

	public WheelCollider wheelFL;
	public WheelCollider wheelFR;
	public WheelCollider wheelRL;
	public WheelCollider wheelRR;

	public float maxSteer = 15f;
	public float distFromPath = 20f;
	public float maxTorque = 50f;
	public float topSpeed = 150f;
	public float decellarationSpeed = 10f;

	public float sensorLength = 5f;
	public float frontSensorStartPoint = 5f;

	public float frontSensorSideDist = 5f;
	public float frontSensorsAngle = 30f;
	public float sidewaySensorLength = 5f;
	public float avoidSpeed = 10f;
	
	public int currentPathObj;

	public float currentSpeed;

	public bool inSector = false;
	public bool isBreaking = false;
	int obstacleHits = 0;

	public float waitToReverse = 2f;
	public float reverFor = 1.5f;
	public bool reversing = false;
	public float reverCounter;

	public float deadlockcounter;
	public float respawnCounter;

	public float respawnWait = 5f;

	public Rigidbody rigid;
	private int layerMask = 1<<12;
	public bool isBreakFront;
	public bool isfrontSTRTsensor;
	public bool isfrontstRTANsensor;
	public bool isfrontSTLtsensor;
	public bool isfrontstLFANsensor;
	public bool isLestside;
	public bool isrightside;
	public bool isFrontMidSensor;

	public bool isFastCar;

	public  MeshRenderer AICarMeshRender;
	// Use this for initialization
	void Start () {
	
		layerMask = ~layerMask;
		GetComponent<Rigidbody> ().centerOfMass = centerOfMass;
		rigid = GetComponent<Rigidbody> ();
		GetPath ();

		AICarMeshRender=transform.GetComponentInChildren<MeshRenderer>();

	}

	public void GetPath() {
		// GetComponentsInChildren also returns pathGroup itself and includes every descendant in
		// hierarchy order, so the array is one longer than the number of waypoints.
		Transform[] pathTransforms = pathGroup.GetComponentsInChildren<Transform> ();
		path = new Transform[pathTransforms.Length-1];

		int i = 0;
		foreach (Transform path_point in pathTransforms) {
			if (path_point != pathGroup) {
				path [i] = path_point;
				i++;
			}
		}
	}

	/// <summary>
	/// GetSteer runs only if the previous step's Sensors found nothing. Sensors then resets obstacleHits
	/// and may overwrite the steer angle through AvoidSteer.
	/// </summary>
	void FixedUpdate() {
		if (obstacleHits == 0) {
			GetSteer ();
		}
		Move ();
		Sensors ();
		Respawn ();
	}

	private void GetSteer() {

		// The waypoint is projected to the car's own height before conversion to local space, so
		// the waypoint's height doesn't shrink the sideways share.
		Vector3 relativeVector = transform.InverseTransformPoint (new Vector3 (path [currentPathObj].position.x, transform.position.y, path [currentPathObj].position.z));
		// x over magnitude is the sine of the bearing. A waypoint 10 right and 10 ahead gives
		// 10/14.14 = 0.707, so with maxSteer 15 both front wheels turn about 10.6 degrees.
		float newSteer = maxSteer * (relativeVector.x / relativeVector.magnitude);
		wheelFL.steerAngle = newSteer;
		wheelFR.steerAngle = newSteer;

		// Within distFromPath of the waypoint, the target moves to the next one and wraps to 0
		// after the last, so the car laps the path.
		if (relativeVector.magnitude <= distFromPath) {
			currentPathObj++;
			if (currentPathObj >= path.Length) {
				currentPathObj = 0;
			}
		}
	}

	public void Move() {
		// Speed is estimated from the left rear wheel only. For example, radius 0.4 and rpm 500
		// give 6*0.4*500*60/1000 = 72, which is then rounded to a whole number.
		currentSpeed = (2 * 3 * wheelRL.radius * wheelRL.rpm * (60f) / 1000);
		currentSpeed = Mathf.Round (currentSpeed);

		// The car drives (backward while reversing) and releases the rear brakes only when it is
		// at or under topSpeed and neither inSector nor isBreaking is set.
		if (currentSpeed <= topSpeed && !inSector && !isBreaking) {
			if (!reversing) {
				wheelRL.motorTorque = maxTorque;
				wheelRR.motorTorque = maxTorque;

			} else {
				wheelRL.motorTorque = -maxTorque;
				wheelRR.motorTorque = -maxTorque;
			}
			wheelRL.brakeTorque = 0;
			wheelRR.brakeTorque = 0;

		}
		else {
			// While isBreaking, torque is still applied below speed 20. Rear brake torque is
			// written here only when isBreakFront is set; otherwise it keeps its last value.
			if (isBreaking && currentSpeed < 20) {
				wheelRL.motorTorque = maxTorque;
				wheelRR.motorTorque = maxTorque;
			} else {
				wheelRL.motorTorque = 0f;
				wheelRR.motorTorque = 0f;
			}
			if (isBreakFront) {
				wheelRL.brakeTorque = decellarationSpeed;
				wheelRR.brakeTorque = decellarationSpeed;
			}
		}

		if (currentSpeed > topSpeed) {}
	}

	public void Sensors() {
		
		obstacleHits = 0;
		// Hits on right-hand rays subtract and hits on left-hand rays add; the total times
		// avoidSpeed becomes the steer angle.
		float avoidSensitivity = 0;


		Vector3 right = Quaternion.AngleAxis (frontSensorsAngle, transform.up) * transform.forward;
		Vector3 left = Quaternion.AngleAxis (-frontSensorsAngle, transform.up) * transform.forward;
		Vector3 position = transform.position;

		//FrontMiddle Sensors

		position = transform.position + transform.forward * frontSensorStartPoint;
		RaycastHit hit;

		// The centre ray starts frontSensorStartPoint ahead and 0.1 up. A non-road hit brakes the
		// rear wheels unless reversing, but only while isBreakFront is already set. Hitting
		// nothing while outside a sector releases the brakes.
		if (Physics.Raycast (new Vector3(position.x,position.y +0.1f,position.z), transform.forward, out hit, sensorLength,layerMask)) {
			if(isBreakFront){
				if (hit.transform.tag != "road") {
					obstacleHits++;
					if (!reversing) {
						wheelRL.brakeTorque = decellarationSpeed;
						wheelRR.brakeTorque = decellarationSpeed;
					}
					isBreakFront = true;
					Debug.DrawLine (new Vector3(position.x,position.y +0.1f,position.z), hit.point, Color.red);	
				}
				else {
					isBreakFront = false;
				}
			}
		} else if(inSector == false) {
			wheelRL.brakeTorque = 0;
			wheelRR.brakeTorque = 0;
			isBreakFront = false;
		}	

		//	Front Side
		position += transform.right * frontSensorSideDist;
		// For the right-hand pair, a straight hit adds -1 and an angled hit adds -0.5. Both
		// together give -1.5, which with avoidSpeed 10 means a -15 degree steer.
		if (Physics.Raycast (position, transform.forward, out hit, sensorLength,layerMask)) {
			if (hit.transform.tag != "road") {
				obstacleHits++;
				avoidSensitivity-=1;
				isfrontSTRTsensor = true;
				Debug.DrawLine (position, hit.point, Color.white);
			}
			else {
				isfrontSTRTsensor = false;
			}	
		}
		if (Physics.Raycast (position, right, out hit, sensorLength,layerMask)) {
			if (hit.transform.tag != "road") {
				obstacleHits++;
				avoidSensitivity-=0.5f;
				isfrontstRTANsensor = true;
				Debug.DrawLine (position, hit.point, Color.white);
			}
			else {
				isfrontstRTANsensor = false;
			}
		}

		position = transform.position + transform.forward * frontSensorStartPoint;
		position -= transform.right * frontSensorSideDist;

		if (Physics.Raycast (position, transform.forward, out hit, sensorLength,layerMask)) {
			if (hit.transform.tag != "road") {
				obstacleHits++;
				avoidSensitivity+=1;
				isfrontSTLtsensor = true;
				Debug.DrawLine (position, hit.point, Color.white);
			}
			else {
				isfrontSTLtsensor = false;
			}
		}
		if (Physics.Raycast (position, left, out hit, sensorLength,layerMask)) {
			if (hit.transform.tag != "road") {
				obstacleHits++;
				avoidSensitivity+=0.5f;
				isfrontstLFANsensor = true;
				Debug.DrawLine (position, hit.point, Color.white);
			}
			else {
				isfrontstLFANsensor = false;
			}
		}

		//	side Sensors

		if (Physics.Raycast (transform.position, transform.right, out hit, sidewaySensorLength,layerMask)) {
			// The side rays start at the car's centre. The ray along transform.right subtracts 0.5
			// and the opposite ray adds 0.5.
			if (hit.transform.tag != "road") {
				obstacleHits++;
				avoidSensitivity-=0.5f;
				isLestside = true;
				Debug.DrawLine (transform.position, hit.point, Color.white);
			}
			else {
				isLestside = false;
			}
		}
		if (Physics.Raycast (transform.position, -transform.right, out hit, sidewaySensorLength,layerMask)) {
			if (hit.transform.tag != "road") {
				obstacleHits++;
				avoidSensitivity+=0.5f;
				isrightside = true;
				Debug.DrawLine (transform.position, hit.point, Color.white);
			}
			else {
				isrightside = false;
			}
		}

		position = transform.position;
		position += transform.forward * frontSensorStartPoint;

		// Runs when hits cancelled out, e.g. both straight rays (+1 and -1). It picks a side from
		// the sign of the hit normal's world x. It does not add to obstacleHits, so it steers only if
		// another ray counted.
		if (avoidSensitivity == 0) {
			if (Physics.Raycast (position, transform.forward, out hit, sensorLength,layerMask)) {
				if (hit.transform.tag != "road") {
					if (hit.normal.x < 0) {
						avoidSensitivity = -1;						
					}
					else {
						avoidSensitivity = 1;
					}
					Debug.DrawLine (position, hit.point, Color.white);
				}
			}
		}


		//	Reverse Logic

		if (rigid.velocity.magnitude < 2) {
			
			// Below speed 2 both counters grow, and after waitToReverse seconds reversing starts.
			// When faster and not reversing, reverCounter resets and deadlockcounter keeps growing
			// only while under speed 10.
			reverCounter += Time.deltaTime;
			deadlockcounter += Time.deltaTime;

			if (reverCounter >= waitToReverse) {
				reverCounter = 0;
				reversing = true;
			}
		} else {
			if (!reversing) {
				reverCounter = 0;
				if (rigid.velocity.magnitude < 10) {
					deadlockcounter += Time.deltaTime;
				} else {
					deadlockcounter = 0;
				}
			}
		}

		if (reversing) {
			// Steering is mirrored while backing up. If the car is also under speed 2,
			// reverCounter grows twice per step. Reversing ends after reverFor seconds, but only
			// once isBreakFront is clear.
			avoidSensitivity *= -1;
			reverCounter += Time.deltaTime;

			if (reverCounter >= reverFor && !isBreakFront) {
				reverCounter = 0;
				reversing = false;
			}

			inSector = false;
			isBreaking = false;
		}

		//	AvoidSteer


		if (obstacleHits != 0) {
			AvoidSteer (avoidSensitivity);
		} 
	}

	public void AvoidSteer(float senstivity) {

		wheelFL.steerAngle = avoidSpeed * senstivity;
		wheelFR.steerAngle = avoidSpeed * senstivity;
	}

	public void Respawn() {
		// A respawn needs the car nearly still, the shared flag clear and 20 seconds on either
		// counter; it then fires after respawnWait more seconds.
		if (rigid.velocity.magnitude < 2 && !PathScripts.isreadytospawn) {
			if (reverCounter >= 20 || deadlockcounter >= 20) {
				respawnCounter += Time.deltaTime;
				if (respawnCounter >= respawnWait) {
					// The car returns to the waypoint before its current target, wrapping to the
					// last one when the target is 0. It takes that waypoint's yaw with roll set to
					// zero.
					if (currentPathObj == 0) {
						transform.position = path [path.Length - 1].position;
						transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, path [path.Length - 1].localEulerAngles.y, 0);
					} else {
						transform.position = path [currentPathObj - 1].position;
						transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, path [currentPathObj-1].localEulerAngles.y, 0);

					}

					respawnCounter = 0;
					deadlockcounter = 0;

					// While this flag is set, the check above stays off; spawnCar clears it 5
					// seconds later.
					PathScripts.isreadytospawn = true;
					reverCounter = 0;
					reversing = false;
					Invoke("spawnCar",5f);
				}
			}
		}
	}

	public void spawnCar(){
		PathScripts.isreadytospawn = false;
	}	
}
