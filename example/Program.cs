// The start: does the engine's part for the game. Builds the scenes (Scenes.cs), then reads one command
// a line from standard input, hands its input to the engine stand-in and runs the frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using OBMENOPluginForAndroid;
using UnityEngine;

public class Session
{
	/// <summary>
	/// Set once per process, so a second Session reuses the scene builders already handed to Host
	/// instead of registering them again.
	/// </summary>
	static bool registered;
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
	/// <summary>
	/// Finger ids by the object name a finger went down on. Entries are never removed, so a later
	/// down or swipe on the same name reuses its id.
	/// </summary>
	readonly Dictionary<string, int> fingers = new Dictionary<string, int>();

	public Session()
	{
		if (!registered)
		{
			Scenes.Register();
			registered = true;
		}
		Host.Load("Menu");
	}

	// Runs one command and the frames after it; returns what `show` prints, else "", or a one-line
	// error (also when a scene load or a script throws).
	public string Run(string line)
	{
		try
		{
			return Execute(line);
		}
		catch (Exception e)
		{
			return "error: " + e.GetType().Name + ": " + e.Message;
		}
	}

	string Execute(string line)
	{
		// Tabs and runs of spaces both separate words, so "tap  10\t20" gives three words.
		string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return "";
		string output = "";
		// Each command is followed by one frame unless wait changes the count.
		int frames = 1;
		GameObject a = null, b = null;
		float x, y, s;
		// `show NAME`: the name may hold spaces ("Blast Prefab").
		if (w[0] == "show" && w.Length > 2)
			w = new[] { "show", string.Join(" ", w.Skip(1)) };
		// The key is the command plus its word count, so "tap 10 20" matches tap/3, and any extra
		// or missing argument falls through to the unknown-command error.
		switch (w[0] + "/" + w.Length)
		{
			case "load/2":
				Host.Load(w[1]);
				break;
			case "wait/2":
				if (!float.TryParse(w[1], NumberStyles.Float, Inv, out s))
					return "error: bad number: " + w[1];
				// Seconds become frames at 60 a second, rounded: wait 1.5 runs 90 frames. A
				// negative time gives a negative count, so the loop below runs no frames.
				frames = (int)Math.Round(s * 60);
				break;
			case "key/2":
				Host.Key(w[1]);
				break;
			case "click/2":
				if ((a = GameObject.Find(w[1])) == null)
					return "error: no active object " + w[1];
				// The press also names a, which is what a ray cast hits that frame. An object with
				// no GUITexture can therefore still be clicked, at the off-screen point Centre
				// returns.
				Host.Press(Centre(a), a);
				break;
			case "tap/3":
				if (!Numbers(w, 1, out x, out y))
					return "error: bad numbers: " + line;
				Host.Press(new Vector2(x, y), null);
				break;
			case "down/2":
			case "down/4":
				x = y = 0;
				if ((a = GameObject.Find(w[1])) == null)
					return "error: no active object " + w[1];
				if (w.Length == 4 && !Numbers(w, 2, out x, out y))
					return "error: bad numbers: " + line;
				// The offset, when given, moves the finger from the centre: "down steeringwheel 50
				// 0" presses 50 pixels right of the wheel's centre.
				Host.FingerDown(Finger(w[1]), Centre(a) + new Vector2(x, y));
				break;
			case "up/2":
				if (!fingers.ContainsKey(w[1]))
					return "error: no finger on " + w[1];
				Host.FingerUp(fingers[w[1]]);
				break;
			case "swipe/4":
				if ((a = GameObject.Find(w[1])) == null)
					return "error: no active object " + w[1];
				if (!Numbers(w, 2, out x, out y))
					return "error: bad numbers: " + line;
				// A swipe takes three frames in all: down at from, a frame, the move to to, a
				// frame, both ups, and then the usual single frame after the switch.
				Vector2 from = Centre(a), to = from + new Vector2(x, y);
				int id = Finger(w[1]);
				Host.FingerDown(id, from);
				Host.MouseDown(from, a);
				Host.Frame();
				Host.FingerMove(id, to);
				Host.Frame();
				Host.FingerUp(id);
				Host.MouseUp(to, a);
				break;
			case "collide/3":
			case "trigger/3":
				// a is tested first. When a is missing, b is never looked up and stays null, so
				// the message names w[1]; otherwise it names w[2].
				if ((a = GameObject.Find(w[1])) == null || (b = GameObject.Find(w[2])) == null)
					return "error: no active object " + (a == null ? w[1] : w[2]);
				if (w[0] == "collide")
					Host.Collide(a, b);
				else
					Host.Trigger(a, b);
				break;
			case "answer/2":
				if (w[1] != "yes" && w[1] != "no")
					return "error: answer yes or no";
				MobileNativeDialog.Answer(w[1] == "yes" ? MNDialogResult.YES : MNDialogResult.NO);
				break;
			case "show/1":
				output = Show();
				break;
			case "show/2":
				// Find sees active objects only. The fallback searches every object Host holds by
				// name, so inactive ones such as a level's fallingstone can still be shown.
				if ((a = GameObject.Find(w[1]) ?? Host.Objects.FirstOrDefault(o => o.name == w[1])) == null)
					return "error: no object " + w[1];
				Transform t = a.transform;
				output = w[1] + " active " + (a.activeInHierarchy ? "true" : "false") + " position " + Vec(t.position)
					+ " rotation " + Vec(t.rotation.eulerAngles) + " scale " + Vec(t.localScale);
				break;
			default:
				return "error: unknown command: " + line.Trim();
		}
		for (int i = 0; i < frames; i++)
			Host.Frame();
		return output;
	}

	string Show()
	{
		StringBuilder o = new StringBuilder();
		o.Append("scene " + Application.loadedLevelName + " time " + Time.time.ToString("0.00", Inv)
			+ " volume " + AudioListener.volume.ToString("0.##", Inv) + "\n");
		// Copied once, so the active pass and the audio pass walk the same objects.
		List<GameObject> live = Host.Objects.ToList();
		foreach (GameObject g in live.Where(g => g.activeInHierarchy))
		{
			GUITexture tex = g.GetComponent<GUITexture>();
			GUIText text = g.GetComponent<GUIText>();
			TextMesh mesh = g.GetComponent<TextMesh>();
			if (tex != null)
				o.Append(g.name + " rect " + Px(tex.GetScreenRect()) + "\n");
			if (text != null || mesh != null)
				o.Append(g.name + " text \"" + (text != null ? text.text : mesh.text) + "\"\n");
		}
		foreach (Host.Drawn d in Host.Gui)
			o.Append(d.kind + " \"" + d.text + "\" rect " + Px(d.rect) + "\n");
		// Audio is listed for every object, inactive ones included.
		foreach (GameObject g in live)
		{
			AudioSource a = g.GetComponent<AudioSource>();
			if (a != null)
				o.Append("audio " + g.name + " clip " + (a.clip != null ? a.clip.name : "none") + " " + (a.isPlaying ? "playing" : "stopped") + "\n");
		}
		// PlayerPrefs keeps its keys in ordinal order, so the pref lines come out sorted.
		foreach (KeyValuePair<string, string> p in PlayerPrefs.All)
			o.Append("pref " + p.Key + "=" + p.Value + "\n");
		return o.ToString().TrimEnd('\n');
	}

	// The centre of the object's GUITexture on screen, else a point off-screen.
	static Vector2 Centre(GameObject g)
	{
		GUITexture t = g.GetComponent<GUITexture>();
		if (t == null)
			return new Vector2(-1, -1);
		return t.GetScreenRect().center;
	}

	int Finger(string name)
	{
		// Ids count up from 0 in order of first use: the first name gets 0, the next 1.
		if (!fingers.ContainsKey(name))
			fingers[name] = fingers.Count;
		return fingers[name];
	}

	static bool Numbers(string[] w, int i, out float x, out float y)
	{
		// y must hold a value before returning, because && skips the second TryParse when the
		// first one fails.
		y = 0;
		return float.TryParse(w[i], NumberStyles.Float, Inv, out x) && float.TryParse(w[i + 1], NumberStyles.Float, Inv, out y);
	}

	static string Px(Rect r)
	{
		return Mathf.RoundToInt(r.x) + " " + Mathf.RoundToInt(r.y) + " " + Mathf.RoundToInt(r.width) + " " + Mathf.RoundToInt(r.height);
	}

	static string Vec(Vector3 v)
	{
		return string.Format(Inv, "({0:0.00}, {1:0.00}, {2:0.00})", v.x, v.y, v.z);
	}

	static void Main()
	{
		Session session = new Session();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string output = session.Run(line);
			// Commands with nothing to report print nothing; error lines go to standard output
			// just like show results.
			if (output != "")
				Console.WriteLine(output);
		}
	}
}
