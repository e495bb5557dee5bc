// Stand-in for the Unity engine: the player loop (Awake, Start, Update, coroutines, timed destroys,
// scene loads) that Unity runs for the scripts. Simulated time advances a fixed step a frame; the
// host program registers one builder per scene and drives the frames. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, double at)> timedDestroys = new List<(Object, double)>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static List<GameObject> built;
		static string pendingScene;

		public static double time { get; private set; }

		public static string sceneName { get; private set; }

		// Errors and exceptions the scripts logged, as Unity's console would show them.
		public static readonly List<string> Errors = new List<string>();

		public static void RegisterScene(string name, Action build) => builders[name] = build;

		// Clears the whole world: every object, coroutine and pending load.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToList())
				Destroy(go);
			coroutines.Clear();
			timedDestroys.Clear();
			Errors.Clear();
			pendingScene = null;
			sceneName = null;
			time = 0;
		}

		// Takes an object out of the world, as a prefab that only Instantiate copies.
		public static void MakeAsset(GameObject go)
		{
			go.isAsset = true;
			objects.Remove(go);
			foreach (Transform child in go.transform.children)
				MakeAsset(child.gameObject);
		}

		internal static void RequestLoad(string name) => pendingScene = name;

		// Destroys every root not kept by DontDestroyOnLoad, builds the scene and wakes its objects.
		public static void LoadScene(string name)
		{
			pendingScene = null;
			if (!builders.TryGetValue(name, out Action build))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded");
				return;
			}
			foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.persistent).ToList())
				Destroy(go);
			sceneName = name;
			built = new List<GameObject>();
			try
			{
				build();
			}
			finally
			{
				List<GameObject> created = built;
				built = null;
				foreach (GameObject go in created.Where(g => !g.isAsset))
					Wake(go.components.ToList());
			}
		}

		public static void Frame()
		{
			foreach (MonoBehaviour mb in Behaviours().Where(b => b.awoken && !b.started && b.enabled).ToList())
			{
				if (mb.IsDead || !mb.gameObject.activeInHierarchy)
					continue;
				mb.started = true;
				Call(mb, FindMethod(mb.GetType(), "Start"), null, null);
			}
			foreach (MonoBehaviour mb in Behaviours().Where(b => b.started && b.enabled).ToList())
			{
				if (!mb.IsDead && mb.gameObject.activeInHierarchy)
					Call(mb, FindMethod(mb.GetType(), "Update"), null, null);
			}
			foreach (Coroutine c in coroutines.ToList())
			{
				// A coroutine here ends only when its owner is destroyed, and deactivating the
				// owner's GameObject leaves it running. Unity stops coroutines when the GameObject
				// is deactivated.
				if (c.owner.IsDead)
					c.done = true;
				else if (!c.done && time + 1e-6 >= c.resumeAt && (c.waitFor == null || c.waitFor.done))
					Step(c);
			}
			coroutines.RemoveAll(c => c.done);
			foreach (var d in timedDestroys.Where(d => time + 1e-6 >= d.at).ToList())
			{
				timedDestroys.Remove(d);
				Destroy(d.obj);
			}
			time += FrameTime;
			if (pendingScene != null)
				LoadScene(pendingScene);
		}

		// Runs frames for that much simulated time.
		public static void Run(double seconds)
		{
			for (int i = 0; i < Math.Ceiling(seconds / FrameTime - 1e-6); i++)
				Frame();
		}

		static IEnumerable<MonoBehaviour> Behaviours() => objects.SelectMany(g => g.components.OfType<MonoBehaviour>());

		internal static void Register(GameObject go)
		{
			objects.Add(go);
			built?.Add(go);
		}

		internal static Component Attach(GameObject go, Component component, bool wake)
		{
			component.owner = go;
			go.components.Add(component);
			if (wake && built == null && !go.isAsset)
				Wake(new List<Component> { component });
			return component;
		}

		/// <summary>
		/// Awake runs here whether or not the object is active in the hierarchy. Unity calls Awake
		/// on an inactive object only once it is activated.
		/// </summary>
		static void Wake(List<Component> components)
		{
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>())
			{
				if (mb.IsDead || mb.awoken)
					continue;
				mb.awoken = true;
				Call(mb, FindMethod(mb.GetType(), "Awake"), null, null);
			}
		}

		internal static GameObject Root(Object obj) => ((obj as GameObject) ?? ((Component)obj).gameObject).transform.root.gameObject;

		/// <summary>
		/// Destruction here takes effect at once, so the object compares equal to null in the same
		/// frame, and neither OnDestroy nor OnDisable is called. Unity delays destruction until
		/// after the current Update loop and sends those messages.
		/// </summary>
		internal static void Destroy(Object obj)
		{
			if (obj is null || obj.IsDead)
				return;
			if (obj is GameObject go)
			{
				go.transform.parent = null;
				Kill(go);
			}
			else
			{
				// Any component is removed here, the Transform included. Unity refuses to destroy
				// a Transform component and logs an error.
				obj.destroyed = true;
				((Component)obj).gameObject.components.Remove((Component)obj);
			}
		}

		static void Kill(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Transform child in go.transform.children)
				Kill(child.gameObject);
		}

		internal static void DestroyLater(Object obj, float t)
		{
			if (!(obj is null))
				timedDestroys.Add((obj, time + t));
		}

		// Copies an object with its children and components: public fields of the game's scripts
		// and the engine components' data, references inside the copied tree pointing at the copies.
		internal static T Clone<T>(T original) where T : Object
		{
			GameObject source = (original as GameObject) ?? ((Component)(object)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, map);
			foreach (var pair in map.Where(p => p.Key is Component).ToList())
				CopyFields(pair.Key, pair.Value, map);
			copy.name = source.name + "(Clone)";
			var all = new List<Component>();
			Flatten(copy, all);
			Wake(all);
			return original is GameObject ? (T)(object)copy : (T)map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name);
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.SetActive(source.activeSelf);
			foreach (Component c in source.components.Skip(1))
				map[c] = Attach(copy, (Component)Activator.CreateInstance(c.GetType()), false);
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, map).transform.parent = copy.transform;
			return copy;
		}

		static void Flatten(GameObject go, List<Component> all)
		{
			all.AddRange(go.components);
			foreach (Transform child in go.transform.children)
				Flatten(child.gameObject, all);
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			Assembly engine = typeof(Object).Assembly;
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Private fields of the game's scripts are skipped here even when marked
					// SerializeField. Unity's Instantiate copies those.
					if (f.Attributes.HasFlag(FieldAttributes.NotSerialized) || (t.Assembly != engine && !f.IsPublic))
						continue;
					// Only arrays of engine objects get a new array. Other arrays and lists, such
					// as int[] or string[], are shared between original and copy here, whereas
					// Unity's Instantiate gives the copy its own serialized copies.
					object value = f.GetValue(from);
					if (value is Object o && map.TryGetValue(o, out Object mapped))
						value = mapped;
					else if (value is Object[] array)
					{
						var copied = (Object[])Array.CreateInstance(array.GetType().GetElementType(), array.Length);
						for (int i = 0; i < array.Length; i++)
							copied[i] = array[i] is Object e && map.TryGetValue(e, out Object m) ? m : array[i];
						value = copied;
					}
					f.SetValue(to, value);
				}
			}
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			return methods[(type, name)] = found;
		}

		// Calls a script's method as Unity does: an exception is logged, and an IEnumerator result
		// runs as a coroutine on that behaviour.
		internal static Coroutine Call(MonoBehaviour mb, MethodInfo method, object value, string name)
		{
			if (method == null)
			{
				if (name != null)
					Debug.LogError("Coroutine '" + name + "' couldn't be started!");
				return null;
			}
			object result;
			try
			{
				result = method.Invoke(mb, method.GetParameters().Length == 1 ? new[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException);
				return null;
			}
			return result is IEnumerator routine ? StartCoroutine(mb, routine, name ?? method.Name) : null;
		}

		internal static void SendMessage(GameObject go, string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo method = FindMethod(mb.GetType(), methodName);
				if (method == null)
					continue;
				received = true;
				Call(mb, method, value, null);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// Runs the routine to its first yield at once, as Unity does.
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			var c = new Coroutine { owner = owner, routine = routine, name = name };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string name)
		{
			foreach (Coroutine c in coroutines.Where(c => c.owner == owner && c.name == name))
				c.done = true;
		}

		static void Step(Coroutine c)
		{
			c.waitFor = null;
			try
			{
				if (!c.routine.MoveNext())
				{
					c.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				c.done = true;
				LogException(e);
				return;
			}
			// A plain yield waits a frame, and so does anything else it does not know.
			c.resumeAt = time + (c.routine.Current is WaitForSeconds w ? w.seconds : FrameTime / 2);
			c.waitFor = c.routine.Current as Coroutine;
		}

		static void LogException(Exception e) => Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal double resumeAt;
		internal Coroutine waitFor;
		internal bool done;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Application
	{
		// Takes effect at the end of the current frame.
		public static void LoadLevel(string name) => Engine.RequestLoad(name);

		public static string loadedLevelName => Engine.sceneName;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		public static void LogError(object message)
		{
			Engine.Errors.Add(message?.ToString());
			Console.Error.WriteLine(message);
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static void InitState(int seed) => generator = new System.Random(seed);

		// Both ends included.
		public static float Range(float min, float max) => min + (float)(generator.Next(0, (1 << 24) + 1) / (double)(1 << 24)) * (max - min);

		// The maximum excluded.
		public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
	}
}

namespace UnityEngine.SceneManagement
{
	// Scenes are loaded through Application.LoadLevel; this namespace is here for the scripts'
	// using directives.
	public static class SceneManager { }
}
