// Stand-in for the Unity engine: the player that runs the scripts. It holds the scenes by name and
// the prefabs, runs the frame, sends collisions and mouse drags, and resets everything for tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		/// <summary>Real seconds in a frame, and scaled seconds in a fixed step.</summary>
		internal const double Step = 0.02;
		const double Slack = 1e-6;

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();
		static readonly List<GameObject[]> contacts = new List<GameObject[]>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static AsyncOperation loading;
		static string pending;
		static double clock, fixedClock;
		static int frame;

		public static bool HasQuit { get; internal set; }

		/// <summary>The live objects, in the order they were made.</summary>
		public static GameObject[] Objects => objects.ToArray();
		public static IReadOnlyList<Component> Components(GameObject gameObject) => gameObject.components;
		public static IEnumerable<string> Prefs => PlayerPrefs.Lines;

		public static void AddScene(string name, Action build) => scenes[name] = build;

		/// <summary>A blank prefab outside the scene, that Resources.Load finds by its name.</summary>
		public static GameObject Prefab(string name)
		{
			var prefab = new GameObject(name);
			objects.Remove(prefab);
			return prefabs[name] = prefab;
		}

		/// <summary>Empties the player: no objects, scenes or prefabs, time at 0, the saved values from prefsFile.</summary>
		public static void Reset(string prefsFile)
		{
			foreach (GameObject gameObject in Objects)
				gameObject.Kill();
			coroutines.Clear();
			doomed.Clear();
			contacts.Clear();
			prefabs.Clear();
			scenes.Clear();
			loading = null;
			pending = null;
			clock = fixedClock = 0;
			HasQuit = false;
			Time.timeScale = 1;
			Input.mouseDown = false;
			RenderSettings.fog = false;
			RenderSettings.skybox = null;
			PlayerPrefs.Open(prefsFile);
		}

		internal static void Ask(string scene)
		{
			if (scenes.ContainsKey(scene))
				pending = scene;
			else
				Console.WriteLine("Scene '" + scene + "' couldn't be loaded: it isn't in this build");
		}

		/// <summary>
		/// One frame: the scene load asked for, Start, the fixed steps, Update, coroutines,
		/// LateUpdate, then the delayed destroys.
		/// </summary>
		public static void Frame()
		{
			frame++;
			if (loading != null && loading.allowSceneActivation)
			{
				Ask(loading.scene);
				loading = null;
			}
			if (pending != null)
				Load();
			Each(null);
			double scaled = Step * Time.timeScale;
			clock += scaled;
			fixedClock += scaled;
			while (fixedClock >= Step - Slack)
			{
				fixedClock -= Step;
				Each("FixedUpdate");
				foreach (GameObject gameObject in Objects.Where(o => o.activeInHierarchy))
					gameObject.GetComponent<Rigidbody>()?.Move((float)Step);
				foreach (GameObject[] pair in contacts.ToArray())
					Touch(pair[0], pair[1], "OnCollisionStay");
			}
			Each("Update");
			foreach (Coroutine routine in coroutines.ToArray())
				if (routine.frame < frame && clock + Slack >= routine.resumeAt)
					Resume(routine);
			Each("LateUpdate");
			foreach (var due in doomed.Where(d => clock + Slack >= d.at).ToArray())
			{
				doomed.Remove(due);
				Object.Destroy(due.obj);
			}
		}

		public static void Wait(double seconds)
		{
			for (long n = (long)Math.Round(seconds / Step); n > 0 && !HasQuit; n--)
				Frame();
		}

		static void Load()
		{
			string scene = pending;
			pending = null;
			foreach (GameObject gameObject in Objects)
				if (!gameObject.transform.root.gameObject.kept)
					gameObject.Kill();
			Application.loadedLevelName = scene;
			Console.WriteLine("Scene: " + scene);
			int first = objects.Count;
			scenes[scene]();
			Awake(objects.Skip(first).ToArray());
		}

		internal static void Awake(GameObject[] made)
		{
			foreach (MonoBehaviour behaviour in Behaviours(made))
				if (behaviour.isActiveAndEnabled)
					Call(behaviour, "Awake");
		}

		internal static void Later(Object obj, double seconds) => doomed.Add((obj, clock + seconds));

		static MonoBehaviour[] Behaviours(IEnumerable<GameObject> among) =>
			among.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();

		/// <summary>Start for the behaviours not started yet, then the method for all, active and enabled.</summary>
		static void Each(string method)
		{
			foreach (MonoBehaviour behaviour in Behaviours(objects))
			{
				if (behaviour.isActiveAndEnabled && !behaviour.started)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
				if (method != null && behaviour.isActiveAndEnabled)
					Call(behaviour, method);
			}
		}

		/// <summary>Calls the method on every active and enabled behaviour that has it.</summary>
		public static void Send(string method, params object[] args) => SendTo(objects, method, args);

		static void SendTo(IEnumerable<GameObject> among, string method, params object[] args)
		{
			foreach (MonoBehaviour behaviour in Behaviours(among))
				if (behaviour.isActiveAndEnabled)
					Call(behaviour, method, args);
		}

		/// <summary>A magic method, public or private, found by its name; one that yields runs as a coroutine.</summary>
		static void Call(MonoBehaviour behaviour, string name, params object[] args)
		{
			MethodInfo method = Method(behaviour.GetType(), name);
			if (method == null)
				return;
			try
			{
				if (method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args) is IEnumerator routine)
					Run(behaviour, null, routine);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found))
				return found;
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type at = type; at != null && found == null; at = at.BaseType)
				found = at.GetMethod(name, flags);
			return methods[(type, name)] = found;
		}

		internal static Coroutine Run(MonoBehaviour owner, string name, IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = owner, name = name, routine = routine };
			coroutines.Add(coroutine);
			Resume(coroutine);
			return coroutine;
		}

		/// <summary>Runs to the next yield; a coroutine ends with its object, or when stopped.</summary>
		static void Resume(Coroutine coroutine)
		{
			bool more;
			try
			{
				more = coroutine.owner && coroutine.owner.gameObject.activeInHierarchy && !coroutine.stopped
					&& coroutine.routine.MoveNext() && !coroutine.stopped;
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				more = false;
			}
			if (!more)
			{
				coroutines.Remove(coroutine);
				return;
			}
			coroutine.frame = frame;
			coroutine.resumeAt = coroutine.routine.Current is WaitForSeconds wait ? clock + wait.seconds : clock;
		}

		internal static void Stop(MonoBehaviour owner, string name)
		{
			foreach (Coroutine coroutine in coroutines.Where(c => c.owner == owner && c.name == name))
				coroutine.stopped = true;
		}

		/// <summary>Both objects get OnCollisionEnter, each with the other.</summary>
		public static void Collide(GameObject a, GameObject b) => Touch(a, b, "OnCollisionEnter");

		static void Touch(GameObject a, GameObject b, string method)
		{
			if (!a.activeInHierarchy || !b.activeInHierarchy)
				return;
			SendTo(new[] { a }, method, new Collision(b));
			SendTo(new[] { b }, method, new Collision(a));
		}

		/// <summary>Holds the two objects in contact for that many seconds of frames.</summary>
		public static void Push(GameObject a, GameObject b, double seconds)
		{
			GameObject[] pair = { a, b };
			contacts.Add(pair);
			Wait(seconds);
			contacts.Remove(pair);
		}

		/// <summary>The mouse goes down on the object, moves to the screen point, and comes up, a frame each.</summary>
		public static void Drag(GameObject gameObject, float x, float y)
		{
			Vector3 at = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			Input.mousePosition = new Vector3(at.x, at.y, 0);
			Input.mouseDown = true;
			SendTo(new[] { gameObject }, "OnMouseDown");
			Frame();
			Input.mousePosition = new Vector3(x, y, 0);
			Frame();
			Input.mouseDown = false;
			Frame();
		}

		/// <summary>What OnDrawGizmos draws, as the editor would draw it.</summary>
		public static string[] DrawGizmos()
		{
			Gizmos.drawn.Clear();
			Send("OnDrawGizmos");
			return Gizmos.drawn.ToArray();
		}
	}
}
