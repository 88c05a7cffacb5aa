// A stand-in for the Unity engine: only what the game's scripts call, and a player loop to run them. It draws nothing.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SocialPlatforms {
	public interface IScore { long value { get; } }
}
namespace UnityEngine {
public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static Vector2 up => new Vector2(0, 1);
	public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
	public static Vector2 operator -(Vector2 a) => new Vector2(-a.x, -a.y);
	public static Vector2 operator *(Vector2 a, float f) => new Vector2(a.x * f, a.y * f);
	public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}
public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
}
public struct Quaternion { public static Quaternion identity; }
public struct Rect { public Rect(float x, float y, float width, float height) {} }
public class Object {
	/// <summary>
	/// Rotation is ignored and only a GameObject can be copied, whereas Unity applies the rotation
	/// and also clones components.
	/// </summary>
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		var prefab = (GameObject)original;
		var copy = new GameObject(prefab.name);
		foreach(var c in prefab.components.Skip(1)) copy.Add((Component)c.MemberwiseClone());
		copy.transform.position = position;
		return copy;
	}
}
public class GameObject : Object {
	public string name, tag;
	public Transform transform;
	internal List<Component> components = new();
	public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Application.scene.Add(this); }
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
	internal Component Add(Component c) { c.gameObject = this; components.Add(c); return c; }
	public static GameObject Find(string name) => Application.scene.Find(g => g.name == name);
}
public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
	public Collider2D collider2D => GetComponent<Collider2D>();
	public T GetComponent<T>() => gameObject.GetComponent<T>();
}
public class Transform : Component { public Vector3 position; }
public class MonoBehaviour : Component {
	internal bool started;
	/// <summary>
	/// Only non-public methods are found, so a public Update is never called, unlike Unity, which
	/// calls it.
	/// </summary>
	internal void Send(string message, params object[] args) => GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, args);
}
public class Rigidbody2D : Component {
	public Vector2 velocity;
	public float gravityScale = 1;
	public bool fixedAngle;
	public void AddForce(Vector2 force) => velocity += force * 0.02f;
	/// <summary>
	/// The position is ignored, unlike Unity, which also adds torque.
	/// </summary>
	public void AddForceAtPosition(Vector2 force, Vector2 position) => AddForce(force);
}
public class Collider2D : Component {
	public Vector2 offset, size = new Vector2(1, 1);
	internal Vector2 centre => (Vector2)transform.position + offset;
	internal Vector2 Gap(Collider2D o) => new Vector2(Mathf.Abs(centre.x - o.centre.x) - (size.x + o.size.x) / 2, Mathf.Abs(centre.y - o.centre.y) - (size.y + o.size.y) / 2);
}
/// <summary>
/// Every collider acts as a box of its size here, unlike Unity's circles and polygons.
/// </summary>
public class BoxCollider2D : Collider2D {}
public class CircleCollider2D : Collider2D {}
public class PolygonCollider2D : Collider2D {}
public class Collision2D { public Collider2D collider; public GameObject gameObject; }
public struct RaycastHit2D { public Collider2D collider; }
public static class Physics2D { public static Vector2 gravity = new Vector2(0, -9.81f); }
public static class Time { public static float timeScale = 1, timeSinceLevelLoad; }
public class Gyroscope { public float updateInterval; }
public static class Input {
	public static HashSet<string> axes = new();
	public static int touchCount;
	public static Vector3 acceleration;
	public static Gyroscope gyro = new();
	public static float GetAxisRaw(string axisName) => axes.Contains(axisName) ? 1 : 0;
}
public static class PlayerPrefs {
	/// <summary>
	/// Values live only in memory for the run, unlike Unity, which saves them.
	/// </summary>
	static Dictionary<string, int> ints = new();
	public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;
	public static void SetInt(string key, int value) { ints[key] = value; }
}
public static class Screen { public static int width = 800, height = 600; }
public class GUISkin {}
public static class GUI {
	public static GUISkin skin;
	public static List<string> labels = new();
	public static void Label(Rect position, string text) { labels.Add(text); }
}
public static class GUILayout {
	public static void BeginArea(Rect screenRect) {} public static void BeginVertical() {} public static void BeginHorizontal() {}
	public static void Box(string text) {} public static void EndHorizontal() {} public static void EndVertical() {} public static void EndArea() {}
}
public static class Debug { public static void Log(object message) => System.Console.WriteLine(message); }
public static class Mathf {
	public static float Abs(float f) => System.Math.Abs(f);
	public static int RoundToInt(float f) => (int)System.Math.Round(f);
}
public static class Random {
	static System.Random random = new();
	public static int Range(int min, int max) => random.Next(min, max);
}
public static class Application {
	public static List<GameObject> scene = new();
	public static System.Action[] levels;
	static int level = -1;
	static HashSet<(Collider2D, Collider2D)> contacts = new();
	public static void LoadLevel(int index) { level = index; }
	static T[] All<T>(IEnumerable<GameObject> objects) => objects.SelectMany(g => g.components).OfType<T>().ToArray();
	public static bool Frame() {
		var scripts = All<MonoBehaviour>(scene);
		// Awake waits for the first frame, right before Start, unlike Unity, which calls it on
		// creation.
		foreach(var s in scripts.Where(s => !s.started)) { s.started = true; s.Send("Awake"); s.Send("Start"); }
		float dt = 0.02f * Time.timeScale;
		Time.timeSinceLevelLoad += dt;
		var touching = new HashSet<(Collider2D, Collider2D)>();
		foreach(var body in All<Rigidbody2D>(scene)) {
			var t = body.transform;
			float y = t.position.y;
			body.velocity += Physics2D.gravity * body.gravityScale * dt;
			t.position += (Vector3)(body.velocity * dt);
			var others = All<Collider2D>(scene.Where(g => g != body.gameObject));
			foreach(var c in All<Collider2D>(new[] { body.gameObject }))
				foreach(var o in others) {
					var gap = c.Gap(o);
					// An overlap is resolved only by lifting a body that lands from above, whereas
					// Unity blocks from all sides.
					if(gap.x < 0 && gap.y < 0 && c.centre.y > o.centre.y && y - t.position.y + gap.y >= -0.01f) {
						t.position.y -= gap.y;
						body.velocity.y = 0;
					}
					if((gap = c.Gap(o)).x <= 0.01f && gap.y <= 0.01f) touching.Add((c, o));
				}
		}
		foreach(var p in touching.Except(contacts)) Tell(p, "OnCollisionEnter2D");
		foreach(var p in contacts.Except(touching)) Tell(p, "OnCollisionExit2D");
		contacts = touching;
		GUI.labels.Clear();
		foreach(var s in scripts) s.Send("Update");
		foreach(var s in scripts) s.Send("OnGUI");
		if(level < 0) return false;
		scene.Clear();
		contacts.Clear();
		Time.timeSinceLevelLoad = 0;
		levels[level]();
		level = -1;
		return true;
	}
	static void Tell((Collider2D body, Collider2D other) p, string message) {
		// Only the other object's scripts are told, unlike Unity, which tells both objects.
		foreach(var s in All<MonoBehaviour>(new[] { p.other.gameObject })) s.Send(message, new Collision2D { collider = p.body, gameObject = p.body.gameObject });
	}
}
}
