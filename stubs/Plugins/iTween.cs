// Stand-in for iTween and the iTween path editor's iTweenPath: a tween is a component added to the moved object that
// moves or scales it each frame (scaled time) along the route, then sends the oncomplete message to its target.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutBack }
	public enum LoopType { none }

	Hashtable args;
	bool scaling;
	Vector3[] route; // starts at the object's position (or scale) when the tween begins, after the delay
	float length, duration, delay, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i].ToString().ToLowerInvariant()] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, true); }

	static void Launch(GameObject target, Hashtable args, bool scaling)
	{
		iTween t = target.AddComponent<iTween>();
		t.args = args;
		t.scaling = scaling;
		t.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0f;
	}

	void Update()
	{
		if (args == null) return;
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (route == null) Begin();
		float p = duration > 0f ? Mathf.Clamp01((elapsed - delay) / duration) : 1f;
		Vector3 v = At(Ease(p) * length);
		if (scaling) transform.localScale = v;
		else
		{
			Vector3 dir = v - transform.position;
			if (Equals(args["orienttopath"], true) && dir.magnitude > 0f) transform.rotation = Quaternion.LookRotation(dir, Vector3.up);
			transform.position = v;
		}
		if (p >= 1f) Complete();
	}

	void Begin()
	{
		List<Vector3> pts = new List<Vector3> { scaling ? transform.localScale : transform.position };
		if (!scaling && args["path"] is Vector3[] path) pts.AddRange(path);
		else if (args[scaling ? "scale" : "position"] is Vector3 to) pts.Add(to);
		route = pts.ToArray();
		for (int i = 0; i + 1 < route.Length; i++) length += Vector3.Distance(route[i], route[i + 1]);
		duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"])
			: args.ContainsKey("speed") ? length / Convert.ToSingle(args["speed"]) : 1f;
	}

	// The point at distance d along the route (extended past either end, for easings that overshoot).
	Vector3 At(float d)
	{
		if (route.Length == 1) return route[0];
		int i = 0;
		while (i < route.Length - 2 && d > Vector3.Distance(route[i], route[i + 1])) { d -= Vector3.Distance(route[i], route[i + 1]); i++; }
		float s = Vector3.Distance(route[i], route[i + 1]);
		return s > 0f ? route[i] + (route[i + 1] - route[i]) * (d / s) : route[i + 1];
	}

	float Ease(float p)
	{
		if (!Equals(args["easetype"], EaseType.easeInOutBack)) return p;
		const float s = 1.70158f * 1.525f;
		p *= 2f;
		if (p < 1f) return 0.5f * (p * p * ((s + 1f) * p - s));
		p -= 2f;
		return 0.5f * (p * p * ((s + 1f) * p + s) + 2f);
	}

	// Ends the tween and calls the oncomplete method (private too) on every component of the target that has it.
	void Complete()
	{
		string method = args["oncomplete"] as string;
		GameObject target = args["oncompletetarget"] as GameObject ?? gameObject;
		args = null;
		Destroy(this);
		if (method == null || target == null) return;
		foreach (MonoBehaviour mb in target.GetComponents<MonoBehaviour>())
			for (Type t = mb.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) { m.Invoke(mb, null); break; }
			}
	}
}

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	// The nodes of the named path among the scene's active paths; null if there is none.
	public static Vector3[] GetPath(string requestedName)
	{
		foreach (iTweenPath p in FindObjectsOfType<iTweenPath>())
			if (p.pathName == requestedName) return p.nodes.ToArray();
		return null;
	}
}
