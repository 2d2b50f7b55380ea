// Stand-in for the Unity engine's physics and cameras: colliders and rigidbodies keep their values (no solver), wheeled bodies are driven by a plain integrator, ray-versus-box raycasts, a perspective camera ray.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
	}

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle, radius = 0.5f, suspensionDistance = 0.3f;
		public float rpm { get; internal set; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, centerOfMass;
		public bool isKinematic;
	}

	public class Collision
	{
		public readonly GameObject gameObject;
		internal Collision(GameObject other) { gameObject = other; }
		public Transform transform => gameObject.transform;
	}

	public class Renderer : Component
	{
		public Material material;
	}
	public class MeshRenderer : Renderer { }

	public static class Physics
	{
		const int DefaultRaycastLayers = ~(1 << 2);

		// A stand-in for the vehicle physics, after each fixed step's FixedUpdate (no solver, no collisions): an active, non-kinematic
		// body with wheel colliders gains forward speed from their motor torque (0.03 m/s² per N·m: an AI car's 2x50 give 3 m/s²;
		// negative drives backwards), loses it to their brakes (0.4 m/s² per N·m: its 2x10 give 8 m/s², as a car brakes harder than it
		// speeds up; down to 0, never past), yaws by its front wheels' mean steer in proportion to that speed (a 2.5 m wheelbase) and
		// moves along its heading; its velocity and each wheel's rpm follow that speed.
		internal static void Drive()
		{
			foreach (var body in Object.FindObjectsOfType<Rigidbody>().Where(r => !r.isKinematic))
			{
				Transform t = body.transform;
				var wheels = body.GetComponentsInChildren<WheelCollider>();
				if (wheels.Length == 0) continue;
				float dt = Time.fixedDeltaTime, v = (Quaternion.Inverse(t.rotation) * body.velocity).z + wheels.Sum(w => w.motorTorque) * 0.03f * dt;
				float brake = wheels.Sum(w => w.brakeTorque) * 0.4f * dt;
				v = v > 0 ? Math.Max(0, v - brake) : Math.Min(0, v + brake);
				t.Rotate(0, v * wheels.Where(w => t.InverseTransformPoint(w.transform.position).z > 0).Select(w => w.steerAngle).DefaultIfEmpty().Average() / 2.5f * dt, 0);
				t.position += t.forward * v * dt;
				body.velocity = t.forward * v;
				foreach (var w in wheels) w.rpm = v / (2 * (float)Math.PI * w.radius) * 60;
			}
		}

		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) =>
			Raycast(ray.origin, ray.direction, out hit, maxDistance, layerMask);

		// The nearest enabled BoxCollider of an active object on a layer in the mask, hit from outside within maxDistance.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			hit = default;
			Vector3 dir = direction.normalized;
			if (dir == Vector3.zero) return false;
			float best = maxDistance;
			foreach (var go in EngineLoop.AllObjects)
			{
				if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
				foreach (var box in go.GetComponents<BoxCollider>())
				{
					if (!box.enabled) continue;
					Transform t = box.transform;
					// Into the box's local space; the ray parameter stays the world distance.
					Vector3 o = t.InverseTransformPoint(origin), d = t.InverseTransformPoint(origin + dir) - o;
					float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
					int axis = -1;
					for (int i = 0; i < 3; i++)
					{
						float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z;
						float c = i == 0 ? box.center.x : i == 1 ? box.center.y : box.center.z;
						float h = Math.Abs(i == 0 ? box.size.x : i == 1 ? box.size.y : box.size.z) / 2;
						if (Math.Abs(di) < 1e-9f) { if (oi < c - h || oi > c + h) { exit = -1; break; } continue; }
						float t1 = (c - h - oi) / di, t2 = (c + h - oi) / di;
						if (t1 > t2) (t1, t2) = (t2, t1);
						if (t1 > enter) { enter = t1; axis = i; }
						exit = Math.Min(exit, t2);
					}
					if (axis < 0 || enter < 0 || enter > exit || enter > best) continue;
					float s = (axis == 0 ? d.x : axis == 1 ? d.y : d.z) > 0 ? -1 : 1;
					var n = new Vector3(axis == 0 ? s : 0, axis == 1 ? s : 0, axis == 2 ? s : 0);
					best = enter;
					hit = new RaycastHit { point = origin + dir * enter, normal = (t.rotation * n).normalized, collider = box };
				}
			}
			return hit.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, orthographicSize = 5;
		const float ScreenWidth = 1920, ScreenHeight = 1080;

		// Screen pixels (origin bottom-left) to a ray from the camera through that point of a 60° perspective view.
		public Ray ScreenPointToRay(Vector3 pos)
		{
			float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			var local = new Vector3((pos.x / ScreenWidth * 2 - 1) * tan * ScreenWidth / ScreenHeight, (pos.y / ScreenHeight * 2 - 1) * tan, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
	}
}
