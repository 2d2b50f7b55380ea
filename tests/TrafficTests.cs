/*
 * Checks the city's AI traffic in Play2. A car steers toward its current waypoint, brakes and
 * steers for what its sensors and rays report, reverses and then respawns when stuck, and is shown
 * only near the player. Cars are placed with "move" commands and sensors are fed "trigger" events,
 * after which the AICarScript fields are read. Holding cars kinematic stops physics from moving
 * them, so steering and timers can be read at set positions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// AICar0 starts at (-100, 0, 210) facing +z, 40 m short of its waypoint 1 at (-100, 0, 250); the player's car waits
// at the first Arrival start (0, 0, 0).
public class TrafficTests
{
	static AICarScript Car(string name = "AICar0") => Game.Find(name).GetComponent<AICarScript>();

	// held: AICar0 and AICar2 are kept where they stand (kinematic), as if blocked.
	static AICarScript City(bool held = false)
	{
		Game.Start("Play2", ("CityMode", 1), ("ArrivalHelp", 1));
		// AICar2 is held along with AICar0 in one chained assignment.
		if (held) Car().rigid.isKinematic = Car("AICar2").rigid.isKinematic = true;
		return Car();
	}

	[Fact]
	public void AICarSteersToEachWaypointInTurn()
	{
		var ai = City(true);
		// The path runs from Waypoint0 to Waypoint7 in order.
		Assert.Equal(Enumerable.Range(0, 8).Select(i => "Waypoint" + i), ai.path.Select(t => t.name));
		Assert.Equal(0f, ai.wheelFL.steerAngle, 3);
		Game.Run("move AICar0 -130 0 210");
		Assert.Equal(9f, ai.wheelFL.steerAngle, 3); // 15 * sin(bearing), waypoint 30 m right and 40 m ahead
		Assert.Equal(9f, ai.wheelFR.steerAngle, 3);
		Game.Run("move AICar0 -70 0 210");
		Assert.Equal(-9f, ai.wheelFL.steerAngle, 3);
		// Being 10 m short of waypoint 1 is enough to move the target on to index 2.
		Game.Run("move AICar0 -100 0 240");
		Assert.Equal(2, ai.currentPathObj);
		// From index 7, reaching its waypoint wraps the target back to 0.
		ai.currentPathObj = 7;
		Game.Run("move AICar0 200 0 -90");
		Assert.Equal(0, ai.currentPathObj);
	}

	[Fact]
	public void AICarDrivesItsRearWheelsAndBrakesForWhatIsAhead()
	{
		var ai = City();
		// Drive torque goes to the rear wheels only, and no brake is applied at first.
		Assert.Equal(ai.maxTorque, ai.wheelRL.motorTorque);
		Assert.Equal(ai.maxTorque, ai.wheelRR.motorTorque);
		Assert.Equal(0f, ai.wheelFL.motorTorque);
		Assert.Equal(0f, ai.wheelRL.brakeTorque);
		Game.Run("wait 1");
		float speed = ai.rigid.velocity.magnitude;
		// The player's car 10 m ahead inside BRSensor sets isBreakFront, brakes both rear wheels
		// with decellarationSpeed and slows the car; leaving the sensor releases the brakes.
		Game.Run("move PlayerCar0 -100 0 " + (ai.transform.position.z + 10), "trigger BRSensor PlayerCar0", "frames 1");
		Assert.True(ai.isBreakFront);
		Assert.Equal(ai.decellarationSpeed, ai.wheelRL.brakeTorque);
		Assert.Equal(ai.decellarationSpeed, ai.wheelRR.brakeTorque);
		Assert.True(ai.rigid.velocity.magnitude < speed);
		Game.Run("move PlayerCar0 0 0 0", "trigger BRSensor PlayerCar0 exit", "frames 1");
		Assert.False(ai.isBreakFront);
		Assert.Equal(0f, ai.wheelRL.brakeTorque);
	}

	[Fact]
	public void AICarSteersAwayFromObstaclesAndSensorsFlagWhatEnters()
	{
		var ai = City(true);
		// The road, another AI car, the car's own sensor and its own wheel collider all leave the
		// front-right flag unset.
		foreach (var other in new[] { "Road", "AICar2", "FSLSensor", "WheelColliderFL" })
			Game.Run("trigger FSRSensor " + other);
		Assert.False(ai.isfrontSTRTsensor);
		// The player's car sets the front, right-side and front-middle flags.
		Game.Run("trigger FSRSensor PlayerCar0", "trigger RSSensor PlayerCar0", "trigger FMLSensor PlayerCar0");
		Assert.True(ai.isfrontSTRTsensor && ai.isrightside && ai.isFrontMidSensor);
		Game.Run("trigger FSRSensor PlayerCar0 exit");
		Assert.False(ai.isfrontSTRTsensor);
		Game.Run("move PlayerCar0 -94.5 0 219");
		Assert.True(ai.isfrontSTRTsensor && ai.isfrontstRTANsensor);
		Assert.Equal(-15f, ai.wheelFL.steerAngle, 3); // straight (-1) and angled (-0.5) right rays: steer left
		Game.Run("move PlayerCar0 -105.5 0 219");
		// Mirrored to the left at x -105.5, the steer flips to +15.
		Assert.Equal(15f, ai.wheelFR.steerAngle, 3);
		Game.Run("move PlayerCar0 -104 0 210");
		Assert.Equal(5f, ai.wheelFL.steerAngle, 3); // the left side ray (+0.5): steer right
		Game.Run("move PlayerCar0 -100 0 100", "frames 1");
		Assert.Equal(0f, ai.wheelFL.steerAngle, 3); // back to the waypoint, straight ahead
	}

	[Fact]
	public void StuckCarsReverseThenRespawnOneAtATime()
	{
		var ai = City(true);
		var other = Car("AICar2");
		Vector3 held = other.transform.position;
		// Held and turned 45 degrees, the car makes no progress, so after 2.1 s it reverses at
		// full negative torque for one second.
		ai.transform.eulerAngles = new Vector3(0, 45, 0);
		Game.Run("wait 2.1");
		Assert.True(ai.reversing);
		Assert.Equal(-ai.maxTorque, ai.wheelRL.motorTorque);
		Game.Run("wait 1");
		Assert.False(ai.reversing);
		// After 23 s more it respawns at waypoint 0 facing +z. AICar2, also held, stays put until
		// 5 s later, when it respawns at (500, 0, -100) with a yaw of 270 degrees.
		Game.Run("wait 23");
		Assert.Equal(new Vector3(-100, 0, -100), ai.transform.position); // waypoint 0, the one before its target
		Assert.Equal(1f, ai.transform.forward.z, 3); // facing along it
		Assert.True(PathScripts.isreadytospawn);
		Assert.Equal(held, other.transform.position);
		Game.Run("wait 5");
		Assert.Equal(new Vector3(500, 0, -100), other.transform.position);
		Assert.Equal(270f, other.transform.eulerAngles.y, 2);

		ai.transform.eulerAngles = new Vector3(0, 90, 90); // on its side: the roof sensor touches the player's car
		Game.Run("wait 5", "trigger TopSensor PlayerCar0");
		// The car respawns upright at waypoint 1 with its target set to index 2.
		Assert.Equal(new Vector3(-100, 0, 250), ai.transform.position);
		Assert.Equal(1f, ai.transform.up.y, 3);
		Assert.Equal(1f, ai.transform.forward.z, 3);
		Assert.Equal(2, ai.currentPathObj);
	}

	[Fact]
	public void WheelMeshesFollowTheirColliders()
	{
		City();
		Transform fl = Game.Find("WheelFL").transform, rl = Game.Find("WheelRL").transform;
		Game.Run("move AICar0 -130 0 210", "frames 1");
		// The front wheel mesh turns with the 9-degree steer, while the rear one stays straight.
		Assert.Equal(9f, fl.localEulerAngles.y, 2);
		Assert.Equal(0f, rl.localEulerAngles.y, 2);
		Assert.Equal(0.4f, fl.position.y, 3); // on the road: one radius above the contact point
		Game.Run("move AICar0 -130 0.3 210", "frames 1");
		Assert.Equal(0.5f, fl.position.y, 3); // off the ground: hangs at full suspension below its collider
	}

	[Fact]
	public void AICarDrivesRoundACornerOfItsPath()
	{
		City();
		var ai = Car("AICar2");
		// Picks the AIWheelScript whose collider is the rear-left wheel.
		Transform rl = ai.GetComponentsInChildren<AIWheelScript>().First(w => w.myWheelCollider == ai.wheelRL).transform;
		Game.Run("wait 17");
		Assert.Equal(1, ai.currentPathObj); // past the corner waypoint 0 at (-100, 0, -100)
		Assert.True(ai.transform.position.z > -50 && Mathf.Abs(ai.transform.position.x + 100) < 5);
		Assert.True(ai.transform.forward.z > 0.99f); // heading up the next side
		Vector3 up = rl.up;
		Game.Run("frames 1");
		// A changed up vector after one frame shows that the mesh is rolling.
		Assert.True(up != rl.up); // the wheel mesh rolls
	}

	[Fact]
	public void OnlyAICarsNearThePlayerAreShown()
	{
		City();
		var lm = LevelManager.StaticInstance;
		// The first and third zone cars show near the start, the second after the player moves to
		// (150, 0, 600), and the music picker hides them all.
		Assert.Equal(new[] { true, false, true }, lm.carAIZone1.Select(c => c.activeSelf));
		Game.Run("move PlayerCar0 150 0 600");
		Assert.Equal(new[] { false, true, false }, lm.carAIZone1.Select(c => c.activeSelf));
		Game.Run("tap LevelManager.musicWork");
		Assert.DoesNotContain(lm.carAIZone1, c => c.activeSelf);
	}

	// Faults in branches the jobs rest on.

	[Fact]
	public void ReversingCarSteersTheOtherWay()
	{
		var ai = City(true);
		Game.Run("wait 2.05");
		Assert.True(ai.reversing);
		Game.Run("move PlayerCar0 -94.5 0 219");
		// At the spot where a forward-driving car steers -15, the reversing car steers +15.
		Assert.Equal(15f, ai.wheelFL.steerAngle, 3);
	}

	[Fact]
	public void TopSensorIgnoresItsOwnCar()
	{
		var ai = City(true);
		Vector3 held = ai.transform.position;
		// The car's own body and the road leave it in place, with its target still at 1 and the
		// spawn flag unset.
		Game.Run("trigger TopSensor AICar0", "trigger TopSensor Road");
		Assert.Equal(held, ai.transform.position);
		Assert.Equal(1, ai.currentPathObj);
		Assert.False(PathScripts.isreadytospawn);
	}
}
