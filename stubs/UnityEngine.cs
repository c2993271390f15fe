// Stand-in for the Unity engine (UnityEngine), which cannot run here: only the members that the
// game's scripts call, written from those calls. No rendering, physics or real rotation maths:
// a rotation is kept as its Euler angles, and a child's position is its parent's plus its own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Unity's "if (obj)" test: true for an object that exists.
		public static implicit operator bool(Object obj) { return (object)obj != null; }
	}

	public class GameObject : Object
	{
		readonly List<Component> components = new List<Component>();
		bool active = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			// As in Unity, adding a RectTransform replaces the plain Transform.
			if (component is Transform)
			{
				components.Remove(transform);
				transform = component as Transform;
			}
			components.Add(component);
			if (component is MonoBehaviour)
				Engine.behaviours.Add(component as MonoBehaviour);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
				if (component is T)
					return (T)component;
			return null;
		}

		// Finds only an object that is active in the hierarchy.
		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		// Calls the named method, private ones included, once the delay has passed on the clock.
		public void Invoke(string methodName, float time)
		{
			Engine.Schedule(Time.time + time, () => Call(methodName));
		}

		internal void Call(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(this, null);
		}
	}

	public class Transform : Component
	{
		Transform _parent;
		public Vector3 localPosition;
		public Quaternion localRotation;

		public Transform parent
		{
			get { return _parent; }
			// Keeps the world position, as Unity does.
			set { Vector3 world = position; _parent = value; position = world; }
		}

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } }

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			double degrees = 180 / Math.PI;
			localRotation = Quaternion.Euler((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * degrees), (float)(Math.Atan2(d.x, d.z) * degrees), 0);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition
		{
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime = 0.02f;
	}

	public static class Application
	{
		public static string loadedLevelName;

		// There is no next scene here: the name is recorded for the start to show.
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Debug.Log("LoadLevel " + name);
		}

		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	// Kept as "key=value" lines in a text file, so that values last between runs as on a device.
	public static class PlayerPrefs
	{
		static string _path;
		static Dictionary<string, string> values;

		public static string path
		{
			get { return _path ?? "PlayerPrefs.txt"; }
			set { _path = value; values = null; }
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(path))
						foreach (string line in File.ReadAllLines(path))
							if (line.Contains("="))
								values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
				}
				return values;
			}
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values)
				lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(path, lines);
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { int value; return Values.ContainsKey(key) && int.TryParse(values[key], out value) ? value : 0; }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static string GetString(string key) { return Values.ContainsKey(key) ? values[key] : string.Empty; }
		public static void SetString(string key, string value) { Set(key, value); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { Debug.Log("Sound " + clip.name); }
	}

	// The achievements service's stand-in: a report is logged and accepted.
	public static class Social
	{
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Debug.Log("Achievement " + achievementID + " " + progress + "%");
			callback(true);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
	}

	public class Image : Behaviour { }

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
