// Stand-in for the Unity engine, which can't be had here: the frame that Unity plays, time, input, player prefs and scenes.
// Engine is no Unity class: it is the host's side of the stand-in, which registers scenes, feeds input and plays frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly HashSet<string> held = new HashSet<string>();
		public static HashSet<string> pressed = new HashSet<string>();
		public static string scene;
		public static bool quit;
		internal static HashSet<string> down = new HashSet<string>();
		internal static string loading;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(GameObject obj, double time)> doomed = new List<(GameObject, double)>();
		internal static double clock;
		static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();

		// A prefab stays out of the scene: only its clones play.
		public static void Prefab(GameObject prefab)
		{
			objects.Remove(prefab);
			foreach (Transform child in prefab.transform.children) Prefab(child.gameObject);
		}

		public static void Load(string name)
		{
			if (!scenes.ContainsKey(name))
			{
				Console.WriteLine("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			objects.Clear();
			doomed.Clear();
			touching.Clear();
			scene = name;
			scenes[name]();
		}

		public static void Frame()
		{
			Time.deltaTime = Time.timeScale / 60f;
			clock += Time.deltaTime;
			down = pressed;
			pressed = new HashSet<string>();
			MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
			foreach (MonoBehaviour behaviour in behaviours)
				if (!behaviour.started && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			foreach (MonoBehaviour behaviour in behaviours.Where(b => b.started)) Call(behaviour, "Update");
			// Bodies move only by their velocity, with no gravity, unlike a default Unity
			// Rigidbody, which falls.
			foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>()) body.transform.position += body.velocity * Time.deltaTime;
			foreach (AudioSource source in Object.FindObjectsOfType<AudioSource>()) if (source.isPlaying) source.time += 1f / 60f;
			Contacts();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => b.started)) Call(behaviour, "LateUpdate");
			foreach (var d in doomed.Where(d => d.time <= clock + 1e-6).ToArray())
			{
				doomed.Remove(d);
				Kill(d.obj);
			}
			if (loading != null)
			{
				string name = loading;
				loading = null;
				Load(name);
			}
		}

		static void Kill(GameObject obj)
		{
			obj.transform.parent?.children.Remove(obj.transform);
			foreach (Transform child in obj.transform.children.ToArray()) Kill(child.gameObject);
			objects.Remove(obj);
		}

		// Colliders are spheres; two of different hierarchies that come to overlap touch once until they part.
		static void Contacts()
		{
			SphereCollider[] colliders = Object.FindObjectsOfType<SphereCollider>();
			var now = new HashSet<(SphereCollider, SphereCollider)>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
				{
					SphereCollider a = colliders[i], b = colliders[j];
					if (a.transform.root == b.transform.root || Vector3.Distance(a.transform.position, b.transform.position) >= a.worldRadius + b.worldRadius) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					if (a.isTrigger || b.isTrigger)
					{
						Send(a, "OnTriggerEnter", b);
						Send(b, "OnTriggerEnter", a);
					}
					else
					{
						Send(a, "OnCollisionEnter", new Collision(b));
						Send(b, "OnCollisionEnter", new Collision(a));
					}
				}
			// Only trigger pairs get an exit here. Unity also sends OnCollisionExit when solid
			// colliders part.
			foreach (var (a, b) in touching)
				if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger) && colliders.Contains(a) && colliders.Contains(b))
				{
					Send(a, "OnTriggerExit", b);
					Send(b, "OnTriggerExit", a);
				}
			touching = now;
		}

		static void Send(Component to, string message, object argument)
		{
			foreach (MonoBehaviour behaviour in to.gameObject.components.OfType<MonoBehaviour>().ToArray()) Call(behaviour, message, argument);
		}

		// Unity calls a behaviour's methods by name, public or private, while its object is active.
		static void Call(MonoBehaviour behaviour, string method, params object[] arguments)
		{
			if (!behaviour.gameObject.activeInHierarchy) return;
			MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, arguments.Select(a => a.GetType()).ToArray(), null);
			info?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}
	}

	public static class Time
	{
		// A frame is a fixed 1/60 s of game time, scaled.
		public static float time { get { return (float)Engine.clock; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public enum KeyCode { R, Escape, LeftShift, RightShift, Mouse1 }

	// A key or button pressed is down in the next frame; a held one stays held until released.
	public static class Input
	{
		public static float GetAxis(string axisName)
		{
			return Engine.axes.TryGetValue(axisName, out float value) ? value : 0f;
		}

		public static bool GetButtonDown(string buttonName)
		{
			return Engine.down.Contains(buttonName);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.down.Contains(key.ToString());
		}

		public static bool GetKey(KeyCode key)
		{
			return GetKeyDown(key) || Engine.held.Contains(key.ToString());
		}
	}

	public enum CursorLockMode { None, Locked }

	public static class Cursor
	{
		public static CursorLockMode lockState { get; set; }
		public static bool visible { get; set; } = true;
	}

	// Kept in a small text file in the working folder, so that they outlast a run.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, float> Read()
		{
			if (!File.Exists(file)) return new Dictionary<string, float>();
			return File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => float.Parse(p[1], CultureInfo.InvariantCulture));
		}

		static void Write(Dictionary<string, float> prefs)
		{
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value.ToString("R", CultureInfo.InvariantCulture)));
		}

		public static float GetFloat(string key)
		{
			return Read().TryGetValue(key, out float value) ? value : 0f;
		}

		public static void SetFloat(string key, float value)
		{
			Dictionary<string, float> prefs = Read();
			prefs[key] = value;
			Write(prefs);
		}

		public static void DeleteAll()
		{
			Write(new Dictionary<string, float>());
		}
	}

	public static class Application
	{
		// Ends the host's run.
		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// At the end of the frame the scene's objects go and the host's builder of that name makes the new scene.
		public static void LoadScene(string sceneName)
		{
			Engine.loading = sceneName;
		}
	}
}
