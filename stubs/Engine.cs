// Stand-in for the Unity engine: time, input, cameras, physics bodies, sound, animation, saved
// values, resources and the application.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>Scaled seconds of this frame.</summary>
		public static float deltaTime => (float)(EngineHost.Step * timeScale);
	}

	/// <summary>Waits in scaled time, so a time scale of 0 holds it.</summary>
	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Random
	{
		internal static System.Random source = new System.Random();

		/// <summary>From min up to but not including max.</summary>
		public static int Range(int min, int max) => source.Next(min, max);
		public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
	}

	public static class Debug
	{
		/// <summary>The player's log is standard error.</summary>
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	public static class Screen
	{
		public static int width => 1920;
		public static int height => 1080;
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }
		internal static bool mouseDown;

		public static bool GetMouseButton(int button) => button == 0 && mouseDown;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public Rect rect = new Rect(0, 0, 1, 1);

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main =>
			EngineHost.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.isActiveAndEnabled && c.tag == "MainCamera");

		float Focal => Screen.height / 2f / (float)Math.Tan(fieldOfView * Math.PI / 360);

		/// <summary>Pixels from the bottom left, and the depth in front of the camera as z.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(Screen.width / 2f + local.x / local.z * Focal, Screen.height / 2f + local.y / local.z * Focal, local.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			var local = new Vector3((position.x - Screen.width / 2f) * position.z / Focal, (position.y - Screen.height / 2f) * position.z / Focal, position.z);
			return transform.position + transform.rotation * local;
		}
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static float fogStartDistance, fogEndDistance;
		public static Color fogColor;
		public static Material skybox;
	}

	public class Material : Object
	{
		public Material(string name) => this.name = name;
	}

	public class Texture : Object
	{
		public Texture(string name) => this.name = name;
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotation = 112,
	}

	/// <summary>Moves its object by its velocity each fixed step; a frozen axis neither moves nor keeps speed.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;

		internal void Move(float step)
		{
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0)
				velocity.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0)
				velocity.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0)
				velocity.z = 0;
			transform.position += velocity * step;
		}
	}

	public class Collision
	{
		internal Collision(GameObject other) => gameObject = other;

		public GameObject gameObject { get; }
	}

	/// <summary>Keeps the clip last played.</summary>
	public class Animation : Behaviour
	{
		public string clip;

		public bool Play(string animation)
		{
			clip = animation;
			return true;
		}

		public void Stop(string name)
		{
			if (clip == name)
				clip = null;
		}
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1, volume = 1, dopplerLevel = 1;
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class AudioListener : Behaviour
	{
	}

	public class Canvas : Behaviour
	{
	}

	/// <summary>Keeps what is drawn, a line of text each.</summary>
	public static class Gizmos
	{
		public static Color color;
		internal static readonly List<string> drawn = new List<string>();

		public static void DrawLine(Vector3 from, Vector3 to) => drawn.Add("line " + from + " to " + to + " " + color);
		public static void DrawWireSphere(Vector3 center, float radius) => drawn.Add("sphere " + center + " radius " + radius);
	}

	public static class Resources
	{
		/// <summary>A prefab the scenes registered under that name, else null.</summary>
		public static Object Load(string path) => EngineHost.prefabs.TryGetValue(path, out GameObject prefab) ? prefab : null;
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	/// <summary>Saved values, written to a key=value file on each change.</summary>
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>(StringComparer.Ordinal);
		static string file;

		internal static IEnumerable<string> Lines => values.Select(p => p.Key + "=" + p.Value);

		public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			if (file != null)
				File.WriteAllLines(file, Lines);
		}

		internal static void Open(string path)
		{
			values.Clear();
			file = path;
			if (File.Exists(path))
				foreach (string[] pair in File.ReadAllLines(path).Select(l => l.Split('=')).Where(p => p.Length == 2))
					values[pair[0]] = int.Parse(pair[1]);
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>The scene loads at the end of the frame.</summary>
		public static void LoadLevel(string name) => EngineHost.Ask(name);
		public static AsyncOperation LoadLevelAsync(string sceneName) => new AsyncOperation(sceneName);
		public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);

		public static void Quit()
		{
			EngineHost.Send("OnApplicationQuit");
			EngineHost.HasQuit = true;
			Console.WriteLine("Application.Quit: the program ends");
		}
	}

	/// <summary>A scene load that the frame carries out once allowSceneActivation is true.</summary>
	public class AsyncOperation
	{
		internal readonly string scene;

		internal AsyncOperation(string scene)
		{
			this.scene = scene;
			EngineHost.loading = this;
		}

		public bool allowSceneActivation { get; set; } = true;
	}
}
