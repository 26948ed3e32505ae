// Stand-in for the Unity engine (namespace UnityEngine): only the members that the game's scripts,
// the start and the tests call, over one static scene with a small frame loop that a host drives.
// It is not Unity; it draws nothing and plays no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Here only the bool conversion treats a destroyed object as false; == null stays false,
		/// unlike Unity, which also overrides ==.
		/// </summary>
		public static implicit operator bool (Object obj) { return obj != null && !obj.destroyed; }

		// Copies a GameObject with its children and components; fields that pointed into the
		// original hierarchy point into the copy. As in Unity, the copy's name ends in "(Clone)".
		public static Object Instantiate (Object original)
		{
			var map = new Dictionary<Object, Object>();
			var clones = new List<Component>();
			var copy = Copy((GameObject)original, map, clones);
			copy.name += "(Clone)";
			foreach (var clone in clones)
				for (var type = clone.GetType(); type != typeof(Object); type = type.BaseType)
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (field.GetValue(clone) is Object value && map.TryGetValue(value, out var mapped))
							field.SetValue(clone, mapped);
			return copy;
		}

		static GameObject Copy (GameObject original, Dictionary<Object, Object> map, List<Component> clones)
		{
			var copy = new GameObject(original.name) { tag = original.tag };
			copy.transform.position = original.transform.position;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (var component in original.components)
			{
				if (component is Transform) continue;
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour behaviour) behaviour.awoken = behaviour.started = false;
				copy.components.Add(clone);
				map[component] = clone;
				clones.Add(clone);
			}
			foreach (Transform child in original.transform)
				Copy(child.gameObject, map, clones).transform.parent = copy.transform;
			return copy;
		}

		// Deferred to the end of the frame, as Unity does.
		public static void Destroy (Object obj) { Host.destroyed.Add((GameObject)obj); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.Objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Sets only the flag, with no OnEnable or OnDisable calls as Unity makes.
		/// </summary>
		public void SetActive (bool value) { active = value; }

		public T GetComponent<T> ()
		{
			foreach (var component in components)
				if (component is T found) return found;
			return default(T);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			var component = new T { name = name, gameObject = this };
			components.Add(component);
			return component;
		}

		public void SendMessage (string methodName)
		{
			bool received = false;
			foreach (var component in components.ToArray())
				if (component is MonoBehaviour) received |= Host.Call(component, methodName);
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			foreach (var obj in Host.Objects)
				if (obj.tag == tag && obj.activeInHierarchy) return obj;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 position;
		Transform mParent;
		readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return mParent; }
			// Adds the child to the new parent without taking it out of the old parent's list, and
			// a null parent throws here, unlike Unity, where null detaches the child.
			set { mParent = value; value.children.Add(this); }
		}

		public IEnumerator GetEnumerator () { return children.GetEnumerator(); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString () { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct RaycastHit { public Vector3 point; }
	public class CapsuleCollider : Component { }

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute { public RequireComponent (Type type) { } }

	public class Animation : Component
	{
		public string playing;
		public void Play (string animation) { playing = animation; }
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop, isPlaying;
		public void Play () { isPlaying = true; }
	}

	public class AudioClip : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Material : Object { public Texture mainTexture; }
	public class SkinnedMeshRenderer : Component { public Material material = new Material(); }

	public enum KeyCode { Escape, I, Tab }

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static int frameCount { get; internal set; }
	}

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) { return Host.keys.Contains(key); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel (string name) { Host.pendingLevel = name; }
		public static void OpenURL (string url) { Console.WriteLine("OpenURL: " + url); }
		public static void Quit () { Console.WriteLine("Application.Quit"); Host.quit = true; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept only in memory for the run, unlike Unity, which saves the values to disk.
		/// </summary>
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		public static string GetString (string key, string defaultValue) { return values.TryGetValue(key, out var value) ? value : defaultValue; }
		public static void SetString (string key, string value) { values[key] = value; }
		public static void DeleteAll () { values.Clear(); }
	}

	public static class AudioListener { public static float volume = 1; }

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range (int min, int max) { return random.Next(min, max); }
	}

	public static class Mathf
	{
		public static float Round (float f) { return (float)Math.Round(f); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine(message); }
		public static void LogWarning (object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError (object message) { Console.WriteLine("Error: " + message); }
	}

	// The host's side, which Unity keeps to itself: the scene builder, key presses and the frame loop.
	public static class Host
	{
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static Action<string> SceneBuilder;
		public static bool quit;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), nextKeys = new HashSet<KeyCode>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static string pendingLevel;
		static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();

		public static void PressKey (KeyCode key) { nextKeys.Add(key); }

		// Runs one frame; tells whether anything awoke, started or was loaded in it.
		public static bool Frame (float seconds)
		{
			Time.frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			keys = nextKeys;
			nextKeys = new HashSet<KeyCode>();
			bool busy = false;
			// Awake runs at the next frame, unlike Unity, which calls it as soon as an active
			// object or component is created.
			foreach (var behaviour in Live())
				if (!behaviour.awoken) { behaviour.awoken = busy = true; Call(behaviour, "Awake"); }
			foreach (var behaviour in Live())
				if (behaviour.awoken && !behaviour.started) { behaviour.started = busy = true; Call(behaviour, "Start"); }
			foreach (var behaviour in Live())
				if (behaviour.started) Call(behaviour, "Update");
			// A coroutine (such as an IEnumerator Start) goes on after the Updates while its object is
			// in the scene and active.
			foreach (var routine in coroutines.ToArray())
			{
				var obj = routine.Key.gameObject;
				if (!obj || !obj.activeInHierarchy || !routine.Value.MoveNext()) coroutines.Remove(routine);
			}
			foreach (var obj in destroyed) Remove(obj);
			destroyed.Clear();
			if (pendingLevel != null)
			{
				foreach (var obj in Objects) obj.destroyed = true;
				Objects.Clear();
				Application.loadedLevelName = pendingLevel;
				pendingLevel = null;
				SceneBuilder(Application.loadedLevelName);
				busy = true;
			}
			return busy;
		}

		static List<MonoBehaviour> Live ()
		{
			var live = new List<MonoBehaviour>();
			foreach (var obj in Objects)
				if (obj.activeInHierarchy)
					foreach (var component in obj.components)
						if (component is MonoBehaviour behaviour) live.Add(behaviour);
			return live;
		}

		static void Remove (GameObject obj)
		{
			obj.destroyed = true;
			Objects.Remove(obj);
			foreach (Transform child in obj.transform) Remove(child.gameObject);
		}

		internal static bool Call (object target, string method)
		{
			var found = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (found == null) return false;
			if (found.Invoke(target, null) is IEnumerator routine && routine.MoveNext())
				coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>((MonoBehaviour)target, routine));
			return true;
		}
	}
}
