// A plain stand-in for the part of the Unity engine that these scripts call; Unity cannot run here and is not rebuilt.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) => (this.x, this.y) = (x, y);
	}

	public class Object
	{
		/// <summary>
		/// Removes the object from the scene list at once, unlike Unity, which destroys it only
		/// after the current frame's update.
		/// </summary>
		public static void Destroy(GameObject obj) => GameObject.scene.Remove(obj);
	}

	public class GameObject : Object
	{
		public static List<GameObject> scene = new();
		public string name, tag;
		public bool activeSelf = true;
		public Transform transform;
		List<Component> components = new();

		/// <summary>
		/// The second argument is a tag here, whereas Unity's constructor takes component types
		/// after the name.
		/// </summary>
		public GameObject(string name, string tag = "Untagged") { this.name = name; this.tag = tag; transform = AddComponent<Transform>(); scene.Add(this); }
		public T AddComponent<T>() where T : Component, new() { T c = new T { gameObject = this }; components.Add(c); return c; }
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public void SetActive(bool value) => activeSelf = value;
		// Private methods too, as the engine calls Start, FixedUpdate and OnTriggerEnter2D.
		public void SendMessage(string method, object value = null)
		{
			foreach (Component c in components)
				c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, value == null ? null : new[] { value });
		}
		public static GameObject Find(string name) => scene.Find(g => g.activeSelf && g.name == name);
		public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
		/// <summary>
		/// A tag that is not defined gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => scene.FindAll(g => g.activeSelf && g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component { public Vector2 position; }
	public class Collider2D : Component { }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public Vector2 position { get => transform.position; set => transform.position = value; }
	}

	public class MonoBehaviour : Component
	{
		static Dictionary<IEnumerator, float> waiting = new();

		public void StartCoroutine(IEnumerator routine) => Resume(routine);
		static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
				waiting[routine] = Time.time + ((WaitForSeconds)routine.Current).seconds;
		}

		// The engine's fixed step.
		public static void FixedStep()
		{
			Time.time += Time.deltaTime;
			foreach (GameObject g in GameObject.scene.ToArray())
				g.SendMessage("FixedUpdate");
			foreach (Rigidbody2D b in GameObject.scene.Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null))
				b.position = new Vector2(b.position.x + b.velocity.x * Time.deltaTime, b.position.y + b.velocity.y * Time.deltaTime);
			foreach (IEnumerator routine in waiting.Keys.Where(r => waiting[r] <= Time.time).ToArray())
				Resume(routine);
		}
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Time { public static float time, deltaTime = 0.02f; }
	public static class Debug { public static void Log(object message) => System.Console.WriteLine(message); }
	public static class Random { public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min); }

	public static class Mathf
	{
		public static float MoveTowards(float current, float target, float maxDelta) => current + System.Math.Clamp(target - current, -maxDelta, maxDelta);
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static float Sign(float f) => f >= 0 ? 1 : -1;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for one process, unlike Unity, which keeps them between runs.
		/// </summary>
		static Dictionary<string, int> ints = new();
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
	}
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text; }
	public class Button : Component { }
}
