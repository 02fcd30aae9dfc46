// Stand-in for the Unity engine (UnityEngine): only the members that the game's scripts call, doing
// what they rely on, and Engine, the frame driver that the example runs in place of Unity's player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Copies the object with its children and components; fields that point inside the original
		/// point to the copies.
		/// </summary>
		public static GameObject Instantiate(GameObject original)
		{
			// Unlike Unity, the copy keeps the original's name without "(Clone)". MemberwiseClone
			// also copies private fields, where Unity copies only serialized ones.
			Dictionary<object, object> copies = new Dictionary<object, object>();
			GameObject copy = Clone(original, copies);
			foreach (MonoBehaviour behaviour in copies.Values.OfType<MonoBehaviour>())
			{
				for (Type type = behaviour.GetType(); type != typeof(Component); type = type.BaseType)
				{
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = field.GetValue(behaviour);
						object inside;
						if (value is Object[] array)
						{
							Object[] mapped = (Object[])array.Clone();
							for (int i = 0; i < array.Length; i++)
							{
								if (array[i] != null && copies.TryGetValue(array[i], out inside))
									mapped[i] = (Object)inside;
							}
							field.SetValue(behaviour, mapped);
						}
						else if (value is Object && copies.TryGetValue(value, out inside))
							field.SetValue(behaviour, inside);
					}
				}
			}
			Engine.Wake(copy);
			return copy;
		}

		static GameObject Clone(GameObject original, Dictionary<object, object> copies)
		{
			GameObject copy = new GameObject(original.name);
			copy.active = original.active;
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			foreach (Component component in original.components.Skip(1))
			{
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				copies[component] = clone;
				if (clone is MonoBehaviour behaviour)
					Engine.Add(behaviour);
			}
			foreach (Transform child in original.transform.children)
				Clone(child.gameObject, copies).transform.parent = copy.transform;
			return copy;
		}

		public static void Destroy(Object obj)
		{
			// Unity destroys at the end of the frame and accepts any Object. This stub removes a
			// GameObject at once, and passing a component throws an invalid cast.
			GameObject gameObject = (GameObject)obj;
			gameObject.transform.parent = null;
			Engine.Remove(gameObject);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.behaviours.OfType<T>().FirstOrDefault(found => (found as Component).gameObject.activeInHierarchy);
		}
	}

	public class GameObject : Object
	{
		internal bool active = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
		}

		public Transform transform { get; }
		public bool activeSelf { get { return active; } }
		internal bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			if (value)
				Engine.Wake(this);
			else
				Engine.StopCoroutines();
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
				Engine.Add(behaviour);
			Engine.Wake(this);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public IEnumerator GetEnumerator()
		{
			return children.GetEnumerator();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, destroyed;

		/// <summary>
		/// Calls the method after the delay, even while the object is inactive, until it is destroyed.
		/// </summary>
		public void Invoke(string methodName, float time)
		{
			Engine.Later(this, methodName, null, time);
		}

		/// <summary>
		/// Runs the routine to its first yield; it goes on in later frames until the object goes inactive.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(this, routine);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// The frame driver: Awake when an object is first active, Start before the first Update, Update
	/// each frame, then the Invoke calls and coroutines that are due.
	/// </summary>
	public static class Engine
	{
		const float FrameTime = 1f / 30f;

		class Timer
		{
			public MonoBehaviour target;
			public string method;
			public IEnumerator routine;
			public double due;
		}

		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Timer> timers = new List<Timer>();
		static double now;

		/// <summary>
		/// Empties the scene and reads the saved prefs again, as a new start of the program does.
		/// </summary>
		public static void Reset()
		{
			behaviours.Clear();
			timers.Clear();
			now = 0;
			PlayerPrefs.Load();
		}

		public static void Run(float seconds)
		{
			for (int frames = (int)Math.Round(seconds / FrameTime); frames > 0; frames--)
				Frame();
		}

		public static void Frame()
		{
			// Every frame lasts exactly 1/30 s, while Unity's deltaTime follows real time.
			Time.deltaTime = FrameTime;
			now += FrameTime;
			List<MonoBehaviour> running = behaviours.Where(behaviour => behaviour.awoken && behaviour.enabled && behaviour.gameObject.activeInHierarchy).ToList();
			foreach (MonoBehaviour behaviour in running.Where(behaviour => !behaviour.started))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in running)
			{
				if (!behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
					Call(behaviour, "Update");
			}
			foreach (Timer timer in timers.Where(timer => timer.due <= now + 1e-6).OrderBy(timer => timer.due).ToList())
			{
				if (!timers.Remove(timer) || timer.target.destroyed)
					continue;
				if (timer.routine == null)
					Call(timer.target, timer.method);
				else
					Resume(timer.target, timer.routine);
			}
		}

		internal static void Add(MonoBehaviour behaviour)
		{
			behaviour.awoken = behaviour.started = false;
			behaviours.Add(behaviour);
		}

		internal static void Wake(GameObject gameObject)
		{
			if (!gameObject.activeInHierarchy)
				return;
			foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().Where(behaviour => !behaviour.awoken).ToList())
			{
				behaviour.awoken = true;
				Call(behaviour, "Awake");
			}
			foreach (Transform child in gameObject.transform.children.ToList())
				Wake(child.gameObject);
		}

		internal static void Remove(GameObject gameObject)
		{
			foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>())
			{
				behaviour.destroyed = true;
				behaviours.Remove(behaviour);
			}
			foreach (Transform child in gameObject.transform.children)
				Remove(child.gameObject);
		}

		internal static void Later(MonoBehaviour target, string method, IEnumerator routine, float time)
		{
			timers.Add(new Timer { target = target, method = method, routine = routine, due = now + time });
		}

		internal static void Resume(MonoBehaviour target, IEnumerator routine)
		{
			// A coroutine started in Start or Update that yields null is resumed later in the same
			// Frame, because its timer is already due; Unity resumes it in the next frame.
			if (routine.MoveNext())
				Later(target, null, routine, routine.Current is WaitForSeconds wait ? wait.seconds : 0f);
		}

		internal static void StopCoroutines()
		{
			timers.RemoveAll(timer => timer.routine != null && !timer.target.gameObject.activeInHierarchy);
		}

		static void Call(MonoBehaviour target, string method)
		{
			MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null)
				info.Invoke(target, null);
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public class Texture : Object
	{
	}

	public static class Resources
	{
		/// <summary>
		/// The PNG file at that path under Resources/ beside the program, or null when there is none.
		/// </summary>
		public static T Load<T>(string path) where T : Object, new()
		{
			// Only a PNG beside the program counts, and the Texture returned is empty apart from
			// its name.
			if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")))
				return null;
			return new T { name = Path.GetFileName(path) };
		}

		/// <summary>
		/// Empty here; Unity frees assets that nothing references.
		/// </summary>
		public static void UnloadUnusedAssets()
		{
		}
	}

	/// <summary>
	/// Kept in a file beside the program, so that what is saved outlives a restart.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> values;

		internal static void Load()
		{
			values = new Dictionary<string, int>();
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
					values[line.Split('=')[0]] = int.Parse(line.Split('=')[1]);
			}
		}

		public static int GetInt(string key, int defaultValue)
		{
			return values.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		/// <summary>
		/// Values set without Save are lost on restart here, while Unity also writes PlayerPrefs
		/// when the application quits.
		/// </summary>
		public static void Save()
		{
			File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Application
	{
		public static void OpenURL(string url)
		{
			// Prints the address, where Unity opens it.
			Console.WriteLine("[url] " + url);
		}
	}

	public class WWW
	{
		/// <summary>
		/// Form encoding: a space becomes '+'.
		/// </summary>
		public static string EscapeURL(string s)
		{
			return System.Net.WebUtility.UrlEncode(s);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine("[log] " + message);
		}
	}

	public class AudioSource : Behaviour
	{
		public void Play()
		{
			Console.WriteLine("[sound] " + gameObject.name);
		}
	}

	public class ParticleSystem : Component
	{
		public void Play()
		{
			Console.WriteLine("[particles] " + gameObject.name);
		}
	}
}
