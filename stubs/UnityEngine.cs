// Stand-in for the Unity engine: the members that the scripts call; UnityPlayer plays the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z) {
	public static Vector3 zero => default;
}

public struct Bounds {
	public Vector3 min, max;
	public Bounds(Vector3 c, Vector3 s) {
		min = new(c.x - s.x / 2, c.y - s.y / 2, c.z);
		max = new(c.x + s.x / 2, c.y + s.y / 2, c.z);
	}
}

public record struct Plane(Vector3 normal, float distance);

public static class Random {
	static System.Random random = new();
	public static int Range(int min, int max) => random.Next(min, max);
	public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}

public static class Screen { public static int width; }

public static class Time { public static float time; }

public class Object {
	public static Object Instantiate(Object original) {
		GameObject o = (GameObject)original, copy = new GameObject(o.name) { tag = o.tag };
		copy.components.Clear();
		foreach (Component c in o.components) copy.Add((Component)c.MemberwiseClone());
		return copy;
	}

	/// <summary>
	/// Unlike Unity, which destroys at the end of the frame, a zero delay here removes the
	/// component or object at once.
	/// </summary>
	public static void Destroy(Object o, float t = 0) {
		if (t > 0) UnityPlayer.timers.Add(new Timer(null, null, 0, () => Destroy(o), Time.time + t));
		else if (o is Component c) c.gameObject.components.Remove(c);
		else UnityPlayer.scene.Remove((GameObject)o);
	}
}

public class GameObject : Object {
	public string name, tag;
	internal List<Component> components = new();

	public GameObject(string name) {
		this.name = name;
		AddComponent<Transform>();
		UnityPlayer.scene.Add(this);
	}

	public Transform transform => GetComponent<Transform>();
	public Renderer renderer => GetComponent<Renderer>();
	public T AddComponent<T>() where T : Component, new() => Add(new T());
	internal T Add<T>(T c) where T : Component {
		c.gameObject = this;
		components.Add(c);
		return c;
	}
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	/// <summary>
	/// A message that no component handles is ignored here; Unity by default logs an error.
	/// </summary>
	public void SendMessage(string method) => components.ForEach(c => c.Call(method));
	public static GameObject Find(string name) => UnityPlayer.scene.Find(g => g.name == name);
	public static GameObject[] FindGameObjectsWithTag(string tag) => UnityPlayer.scene.FindAll(g => g.tag == tag).ToArray();
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public Renderer renderer => gameObject.renderer;
	public GUIText guiText => GetComponent<GUIText>();
	public T GetComponent<T>() => gameObject.GetComponent<T>();
	internal void Call(string method) =>
		GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
}

public class MonoBehaviour : Component {
	public void Invoke(string method, float time) => InvokeRepeating(method, time, 0);
	public void InvokeRepeating(string method, float time, float rate) =>
		UnityPlayer.timers.Add(new Timer(this, method, rate, () => Call(method), Time.time + time));
	public void CancelInvoke(string method) => UnityPlayer.timers.RemoveAll(t => t.owner == this && t.method == method);
}

public class Transform : Component { public Vector3 position; public Transform parent; }

public class Renderer : Component {
	public string sortingLayerName;
	public Vector3 size;
	public Bounds bounds => new(transform.position, size);
}

public class BoxCollider : Component {
	public Vector3 size;
	public Bounds bounds => new(transform.position, size);
}

public class GUIText : Component { public int fontSize; }

public class Camera : Component { public float orthographicSize, aspect; }

public static class GeometryUtility {
	/// <summary>
	/// Unity returns six planes; this stub returns only the left, right, bottom and top ones, so
	/// depth is never tested.
	/// </summary>
	public static Plane[] CalculateFrustumPlanes(Camera camera) {
		Vector3 p = camera.transform.position;
		float h = camera.orthographicSize, w = h * camera.aspect;
		return new Plane[] { new(new(1, 0, 0), w - p.x), new(new(-1, 0, 0), w + p.x), new(new(0, 1, 0), h - p.y), new(new(0, -1, 0), h + p.y) };
	}

	public static bool TestPlanesAABB(Plane[] planes, Bounds b) => planes.All(p => p.distance
		+ p.normal.x * (p.normal.x > 0 ? b.max.x : b.min.x) + p.normal.y * (p.normal.y > 0 ? b.max.y : b.min.y) >= 0);
}

public interface ISocialPlatform {
	void Authenticate(Action<bool> callback);
	void ReportScore(long score, string board, Action<bool> callback);
}

public static class Social {
	public static ISocialPlatform Active;
	/// <summary>
	/// Unity's localUser is an ILocalUser; here it is the platform itself.
	/// </summary>
	public static ISocialPlatform localUser => Active;
	public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
}

record Timer(Component owner, string method, float rate, Action run, float due) { public float due = due; }

public static class UnityPlayer {
	internal static List<GameObject> scene = new();
	internal static List<Timer> timers = new();
	static HashSet<Component> started = new();

	/// <summary>
	/// Unlike Unity, which runs FixedUpdate on its own fixed step before Update, this calls it once
	/// per frame after Update.
	/// </summary>
	public static void PlayFrame(float seconds) {
		Time.time += seconds;
		foreach (Component c in scene.SelectMany(g => g.components).ToList()) {
			if (!scene.Contains(c.gameObject)) continue;
			if (started.Add(c)) c.Call("Start");
			c.Call("Update");
			c.Call("FixedUpdate");
		}
		for (Timer t; (t = timers.Where(x => x.due <= Time.time).OrderBy(x => x.due).FirstOrDefault()) != null;) {
			bool alive = t.owner == null || scene.Contains(t.owner.gameObject);
			if (alive) t.run();
			if (alive && t.rate > 0) t.due += t.rate;
			else timers.Remove(t);
		}
	}

	public static void Clear() {
		scene.Clear();
		timers.Clear();
		started.Clear();
		Time.time = 0;
	}
}
