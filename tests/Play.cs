// Starts the program as a player does, from a PlayerPrefs file, and types its commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	static readonly string Prefs = Path.Combine(Path.GetTempPath(), "police-chase-tests.prefs");

	/// <summary>Starts with the saved values given as key=value; gives what the program printed.</summary>
	public static string Start(params string[] prefs)
	{
		File.WriteAllLines(Prefs, prefs);
		return Printed(() => Program.Start(Prefs));
	}

	public static string Type(params string[] commands) => Printed(() =>
	{
		foreach (string command in commands)
			Program.Run(command);
	});

	/// <summary>Through the menus into the Play Area with that car and level, all cars bought and levels open.</summary>
	public static void Round(int car, int level, params string[] prefs)
	{
		Start(new[] { "Not=100", "TOON_Sound=1", "PlayArea_Sound=1", "CLEAR_LEVEL=49", "BUY_CAR_2=1", "BUY_CAR_3=1", "BUY_CAR_4=1", "BUY_CAR_5=1" }.Concat(prefs).ToArray());
		Type(new[] { "press Play" }.Concat(Enumerable.Repeat("press Rightarrow", car - 1)).Concat(new[] { "press NEXT", "press Level_" + level, "wait 10" }).ToArray());
		Assert.Equal("Play Area", Application.loadedLevelName);
	}

	static string Printed(Action act)
	{
		TextWriter was = Console.Out;
		var printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			act();
		}
		finally
		{
			Console.SetOut(was);
		}
		return printed.ToString();
	}

	public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
	public static bool On(string name) => Get<Behaviour>(name).enabled;
	public static bool Sounding(string clip) => Get<AudioSource>(clip).isPlaying;
	public static int Pref(string key) => PlayerPrefs.GetInt(key);
	public static GameObject Car => EngineHost.Objects.Single(o => o.activeInHierarchy && o.tag == "PoliceCar");
	public static string[] Active(string prefix) => EngineHost.Objects.Where(o => o.activeInHierarchy && o.name.StartsWith(prefix)).Select(o => o.name).ToArray();
}
