using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts each test as a new player starts the game: a new PlayerPrefs file holding the given
// lines, the game's and plug-ins' statics as they were at start, the Menu scene.
static class Play
{
	static Dictionary<FieldInfo, object> statics;
	public static StringWriter Log;

	public static Session Start(params string[] prefs)
	{
		string file = Path.GetTempFileName();
		File.WriteAllLines(file, prefs);
		Environment.SetEnvironmentVariable("PLAYERPREFS", file);
		Host.Reset();
		if (statics == null)
		{
			Type[] types = typeof(JControlledCar).Assembly.GetTypes()
				.Concat(typeof(GoogleIAB).Assembly.GetTypes().Where(t => t.Namespace != "UnityEngine")).ToArray();
			foreach (Type t in types)
				RuntimeHelpers.RunClassConstructor(t.TypeHandle);
			statics = types.Where(t => !t.ContainsGenericParameters)
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
		}
		foreach (KeyValuePair<FieldInfo, object> kv in statics)
			kv.Key.SetValue(null, kv.Value);
		Log = new StringWriter();
		Console.SetError(Log);
		return new Session();
	}

	// Runs the commands; a command the example refuses, or a script that throws, fails the test.
	public static string Do(this Session s, params string[] lines)
	{
		string output = "";
		foreach (string line in lines)
		{
			output = s.Run(line);
			Assert.False(output.StartsWith("error"), line + ": " + output);
		}
		return output;
	}

	// Taps the centre of the GUI button drawn last frame with this text.
	public static void Tap(this Session s, string button)
	{
		Rect r = Host.Gui.First(d => d.kind == "button" && d.text == button).rect;
		s.Do("tap " + (int)r.center.x + " " + (int)r.center.y);
	}

	public static bool Active(string name) => GameObject.Find(name) != null;

	public static string Text(string name)
	{
		GameObject go = GameObject.Find(name);
		return go.guiText != null ? go.guiText.text : go.GetComponent<TextMesh>().text;
	}

	public static string Scene => Application.loadedLevelName;
}
