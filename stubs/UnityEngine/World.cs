// Stand-in for the Unity player loop and the blank scene: the host's entry points (scene
// registration, frame stepping, finding a live component) and the filling of serialized fields
// that stands in for the scene files, which are not written.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class World
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static string pendingScene;

		/// <summary>Where the log, scene loads and opened addresses are printed.</summary>
		public static TextWriter Output = Console.Out;

		/// <summary>Exceptions thrown by the game's messages and coroutines, logged as Unity's console does.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		public static bool QuitRequested { get; internal set; }

		/// <summary>Adds the builder of the next scene in build order.</summary>
		public static void RegisterScene(string name, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		internal static string SceneName(int index) { return scenes[index].Key; }

		/// <summary>Loads scene 0.</summary>
		public static void Boot()
		{
			pendingScene = scenes[0].Key;
			LoadPendingScene();
		}

		/// <summary>Empties the world: objects, coroutines, time, input, the quit request and PlayerPrefs (kept in prefsFile from now on).</summary>
		public static void Reset(string prefsFile, int seed)
		{
			foreach (GameObject go in objects.ToArray()) Object.Destroy(go);
			coroutines.Clear();
			Errors.Clear();
			pendingScene = null;
			Application.loadedLevelName = string.Empty;
			Time.time = 0f;
			Time.frameCount = 0;
			Input.keysDown.Clear();
			Input.mousePosition = Vector3.zero;
			QuitRequested = false;
			PlayerPrefs.Open(prefsFile, false);
			Random.source = new System.Random(seed);
		}

		/// <summary>Runs one frame: Start where due, Update, coroutines, then a scene load asked for in it.</summary>
		public static void Step()
		{
			Time.frameCount++;
			Time.time += Time.deltaTime;
			MonoBehaviour[] live = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
			foreach (MonoBehaviour mb in live)
			{
				if (!mb.started && Runs(mb))
				{
					mb.started = true;
					Call(mb, "Start");
				}
			}
			foreach (MonoBehaviour mb in live)
			{
				if (mb.started && Runs(mb)) Call(mb, "Update");
			}
			foreach (Coroutine co in coroutines.ToArray())
			{
				try { co.Step(); }
				catch (Exception e) { co.done = true; Report(e); }
			}
			coroutines.RemoveAll(co => co.done);
			LoadPendingScene();
			Input.keysDown.Clear();
		}

		/// <summary>Runs frames for that much game time.</summary>
		public static void Run(float seconds)
		{
			for (float t = 0f; t < seconds - 1e-4f && !QuitRequested; t += Time.deltaTime) Step();
		}

		public static void PressKey(KeyCode key) { Input.keysDown.Add(key); }

		public static void SetMousePosition(float x, float y) { Input.mousePosition = new Vector3(x, y, 0f); }

		/// <summary>The live component whose class has that name, if any.</summary>
		public static Component Find(string typeName)
		{
			return objects.SelectMany(o => o.components).FirstOrDefault(c => c.GetType().Name == typeName);
		}

		public static T Find<T>() where T : Component
		{
			return (T)Find(typeof(T).Name);
		}

		internal static void Print(string line) { Output.WriteLine(line); }

		static bool Runs(MonoBehaviour mb) { return mb && mb.enabled && mb.gameObject.activeInHierarchy; }

		static void Call(MonoBehaviour mb, string message)
		{
			try { mb.Message(message); }
			catch (TargetInvocationException e) { Report(e); }
		}

		/// <summary>Logs an exception the game threw, as Unity's console does, and keeps it in Errors.</summary>
		public static void Report(Exception e)
		{
			if (e is TargetInvocationException t) e = t.InnerException;
			Errors.Add(e);
			Print("exception: " + e);
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			if (!methods.TryGetValue(key, out MethodInfo found))
			{
				for (Type t = type; t != null && found == null; t = t.BaseType)
					found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[key] = found;
			}
			return found;
		}

		static void LoadPendingScene()
		{
			if (pendingScene == null) return;
			string name = pendingScene;
			pendingScene = null;
			foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.keptOnLoad).ToArray())
				Object.Destroy(go);
			Application.loadedLevelName = name;
			Print("scene: " + name);
			scenes.First(s => s.Key == name).Value();
		}
	}

	/// <summary>
	/// Stands in for the scene files: each null serialized field (public, or marked SerializeField)
	/// of a new component whose type is GameObject, a Component, Sprite or AudioClip gets a blank
	/// object of that type, named after the field, hung under the component's object, 100 units
	/// from every other blank object. Arrays are left to the scene builder.
	/// </summary>
	static class BlankScene
	{
		static int placed;
		static readonly HashSet<Type> filling = new HashSet<Type>();

		internal static void Fill(Component owner)
		{
			Type type = owner.GetType();
			if (!filling.Add(type)) return;
			try
			{
				for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Component) && t != null; t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && f.GetValue(owner) == null)
						{
							object blank = Blank(f.FieldType, f.Name, owner.transform);
							if (blank != null) f.SetValue(owner, blank);
						}
					}
				}
			}
			finally { filling.Remove(type); }
		}

		static object Blank(Type type, string name, Transform parent)
		{
			if (type == typeof(Sprite) || type == typeof(AudioClip)) return Resources.Load(name, type);
			if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)) return null;
			if (typeof(Component).IsAssignableFrom(type) && filling.Contains(type)) return null;
			GameObject go = new GameObject(name);
			go.transform.SetParent(parent);
			placed++;
			go.transform.position = new Vector3(100f * placed, -100f * placed, 0f);
			if (type == typeof(GameObject)) return go;
			if (type.IsAssignableFrom(typeof(RectTransform))) return go.transform;
			return go.AddComponent(type);
		}
	}
}
