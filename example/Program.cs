// The start: plays the Unity player's part at a console. It loads "Splash", then turns each typed
// command into the player's touches, drives and crashes; README.md lists the commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Entry class for the console player; Run can also be called on its own after Start, one command
/// per call.
/// </summary>
public static class Program
{
	/// <summary>
	/// Types that State prints besides primitives and enums; members typed Texture or Material
	/// print as the object's name through Named.
	/// </summary>
	static readonly Type[] Plain = { typeof(string), typeof(Vector2), typeof(Vector3), typeof(Color), typeof(Rect), typeof(Texture), typeof(Material) };

	public static void Main(string[] args)
	{
		// A "--prefs" followed by a path picks the saved-values file; without the flag, or with
		// the flag as the last word, "PlayerPrefs.txt" is used.
		int at = Array.IndexOf(args, "--prefs");
		Start(at >= 0 && at + 1 < args.Length ? args[at + 1] : "PlayerPrefs.txt");
		string line;
		// Stops at end of input, or once a command leaves the program quit.
		while ((line = Console.ReadLine()) != null && Run(line))
		{
		}
	}

	/// <summary>The saved values come from the file, "Splash" loads and runs its first frame.</summary>
	public static void Start(string prefsFile)
	{
		// Floats concatenated into output, as in Show and State, then print with a dot on every
		// machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		EngineHost.Reset(prefsFile);
		Scenes.Register();
		Application.LoadLevel("Splash");
		// LoadLevel only marks "Splash" as pending, and this frame builds it, calls Awake, then
		// Start and the frame's updates.
		EngineHost.Frame();
	}

	/// <summary>Carries out one command; false once the program has ended.</summary>
	public static bool Run(string line)
	{
		// Repeated spaces give no empty words, and a blank line gives none at all and is ignored.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		// Joins the words after the command, leaving off the last numbers words, so names may hold
		// spaces: for "drag Car 1 300 200", Name(2) is "Car 1".
		string Name(int numbers) => string.Join(" ", words.Skip(1).Take(words.Length - 1 - numbers));
		// Counts from the end: in "drag Car 1 300 200", Number(2) is 300 and Number(1) is 200. A
		// missing number reads a name word instead and throws FormatException, which the catch
		// below reports.
		float Number(int fromEnd) => float.Parse(words[words.Length - fromEnd], CultureInfo.InvariantCulture);
		try
		{
			switch (words[0])
			{
			case "press":
				Press(Name(0));
				EngineHost.Frame();
				break;
			case "wait":
				EngineHost.Wait(Number(1));
				break;
			case "drive":
				GameObject car = Car();
				// Speed along the car's facing: with no rotation, "drive 10" gives a velocity of
				// (0, 0, 10).
				car.GetComponent<Rigidbody>().velocity = car.transform.rotation * Vector3.forward * Number(1);
				EngineHost.Frame();
				break;
			case "hit":
				EngineHost.Collide(Car(), Find(Name(0)));
				EngineHost.Frame();
				break;
			case "push":
				// Push runs its own frames for the given seconds, so no Frame follows here.
				EngineHost.Push(Car(), Find(Name(1)), Number(1));
				break;
			case "roll":
				Transform turned = Find(Name(1)).transform;
				// Keeps the x and y angles and sets only z.
				turned.eulerAngles = new Vector3(turned.eulerAngles.x, turned.eulerAngles.y, Number(1));
				EngineHost.Frame();
				break;
			case "drag":
				EngineHost.Drag(Find(Name(2)), Number(2), Number(1));
				break;
			case "gizmos":
				foreach (string drawn in EngineHost.DrawGizmos())
					Console.WriteLine(drawn);
				break;
			case "show":
				Show(Name(0));
				break;
			case "prefs":
				foreach (string pref in EngineHost.Prefs)
					Console.WriteLine(pref);
				break;
			case "pause":
			case "resume":
				EngineHost.Send("OnApplicationPause", words[0] == "pause");
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				Console.WriteLine("Unknown command: " + words[0]);
				break;
			}
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
		{
			// Only these three kinds are reported and the loop goes on; any other exception leaves
			// Run.
			Console.WriteLine("Can't " + line + ": " + e.Message);
		}
		// Application.Quit sets HasQuit, which ends the loop in Main.
		return !EngineHost.HasQuit;
	}

	/// <summary>The player car is the active object tagged PoliceCar.</summary>
	static GameObject Car() =>
		EngineHost.Objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == "PoliceCar") ?? throw new ArgumentException("no player car here");

	static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object named " + name);

	/// <summary>Clicks the button of that name, else calls the public method of that name on a script of the scene.</summary>
	static void Press(string name)
	{
		// A named object with a Button is clicked; otherwise the name is tried as a method on the
		// scene's scripts.
		Button button = GameObject.Find(name)?.GetComponent<Button>();
		if (button)
		{
			button.Click();
			return;
		}
		// Only scripts from the assembly that defines Splash count.
		Assembly game = typeof(Splash).Assembly;
		// Objects are searched in the order they were made; the first enabled script with a match
		// is called, and no other.
		foreach (var script in EngineHost.Objects.Where(o => o.activeInHierarchy).SelectMany(EngineHost.Components).OfType<MonoBehaviour>())
		{
			// Public instance methods taking no parameters only.
			MethodInfo method = script.GetType().GetMethod(name, Type.EmptyTypes);
			if (script.enabled && script.GetType().Assembly == game && method != null)
			{
				try
				{
					method.Invoke(script, null);
				}
				catch (TargetInvocationException e)
				{
					// The method's own exception goes to standard error; the press still counts as
					// done.
					Console.Error.WriteLine(e.InnerException);
				}
				return;
			}
		}
		Console.WriteLine("Nothing to press: " + name);
	}

	static void Show(string name)
	{
		Console.WriteLine("Scene " + Application.loadedLevelName + ": timeScale " + Time.timeScale + ", fog " + RenderSettings.fog
			+ " " + RenderSettings.fogColor + ", sky " + Named(RenderSettings.skybox));
		// An empty name lists every active object; otherwise only those whose name is exactly
		// that.
		foreach (GameObject shown in EngineHost.Objects.Where(o => o.activeInHierarchy && (name == "" || o.name == name)))
		{
			Console.WriteLine(shown.name + " [" + shown.tag + "]");
			// A Transform at the origin with no rotation is left out: its position and angle
			// magnitudes sum to 0.
			foreach (Component component in EngineHost.Components(shown))
				if (component.GetType() != typeof(Transform) || component.transform.position.magnitude + component.transform.eulerAngles.magnitude > 0)
					Console.WriteLine("  " + component.GetType().Name + State(component));
		}
	}

	/// <summary>The component's public fields and properties of plain types, as name=value.</summary>
	static string State(Component component)
	{
		var state = new StringBuilder();
		foreach (MemberInfo member in component.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
		{
			// Null for members that are neither fields nor properties, such as methods, which are
			// then skipped.
			Type type = (member as FieldInfo)?.FieldType ?? (member as PropertyInfo)?.PropertyType;
			if (type == null || member.DeclaringType == typeof(Component) || member.DeclaringType == typeof(UnityEngine.Object)
				|| !(type.IsPrimitive || type.IsEnum || Plain.Contains(type)))
				continue;
			object value = member is FieldInfo field ? field.GetValue(component) : ((PropertyInfo)member).GetValue(component);
			// Unity objects print by name, floats with up to three decimals, so 1.23456 prints as
			// 1.235 and 0.7 as 0.7.
			state.Append(' ').Append(member.Name).Append('=').Append(typeof(UnityEngine.Object).IsAssignableFrom(type) ? Named((UnityEngine.Object)value) : value is float f ? f.ToString("0.###") : value);
		}
		return state.ToString();
	}

	/// <summary>
	/// An object that tests false prints as "none".
	/// </summary>
	static string Named(UnityEngine.Object named) => named ? named.name : "none";
}
