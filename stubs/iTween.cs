// Stand-in for the iTween animation plug-in (class iTween, global namespace), written for this
// project: only the members the game's scripts call. A tween waits "delay" seconds of scaled time,
// then runs "time" seconds (linear easing) toward its target and sends "onComplete". The engine
// stand-in steps the tweens once a frame (Host.Frame).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class iTween
{
	public enum EaseType { linear, easeInOutSine, easeOutSine, easeOutCubic, easeOutExpo, easeInOutQuart }

	class Tween
	{
		public string kind;
		public GameObject target;
		public Dictionary<string, object> args;
		public double created;
		public float delay, time;
		public bool running, local;
		public Vector3 from, to;
	}

	static readonly List<Tween> tweens = new List<Tween>();

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Add("MoveTo", target, args);
	public static void ScaleTo(GameObject target, Hashtable args) => Add("ScaleTo", target, args);
	public static void RotateTo(GameObject target, Hashtable args) => Add("RotateTo", target, args);
	public static void FadeTo(GameObject target, Hashtable args) => Add("FadeTo", target, args);
	public static void ValueTo(GameObject target, Hashtable args) => Add("ValueTo", target, args);

	// The alpha is set to the given value at once and tweens back to what it was.
	public static void FadeFrom(GameObject target, Hashtable args)
	{
		Tween t = Add("FadeFrom", target, args);
		t.to.x = GetAlpha(target);
		SetAlpha(target, Number(t, "alpha", Number(t, "a", 1)));
	}

	static Tween Add(string kind, GameObject target, Hashtable args)
	{
		Tween t = new Tween { kind = kind, target = target, created = Time.clock };
		t.args = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		foreach (DictionaryEntry e in args)
			t.args[e.Key.ToString()] = e.Value;
		t.delay = Number(t, "delay", 0);
		t.time = Number(t, "time", 1);
		t.local = t.args.TryGetValue("islocal", out object local) && local is bool b && b;
		tweens.Add(t);
		return t;
	}

	static float Number(Tween t, string key, float otherwise)
	{
		return t.args.TryGetValue(key, out object v) ? Convert.ToSingle(v, CultureInfo.InvariantCulture) : otherwise;
	}

	internal static void Clear() => tweens.Clear();

	// Once a frame, on scaled time; tweens of destroyed objects are dropped, those of inactive ones wait.
	internal static void Step()
	{
		foreach (Tween t in tweens.ToArray())
		{
			if (!tweens.Contains(t))
				continue;
			if (!t.target)
			{
				tweens.Remove(t);
				continue;
			}
			double run = Time.clock - t.created - t.delay;
			if (run < -1e-4 || !t.target.activeInHierarchy || (!t.running && !Begin(t)))
				continue;
			float p = run + 1e-4 >= t.time ? 1 : Mathf.Clamp01((float)(run / t.time));
			Apply(t, p);
			if (p >= 1)
			{
				tweens.Remove(t);
				if (t.args.TryGetValue("oncomplete", out object method))
				{
					GameObject receiver = t.args.TryGetValue("oncompletetarget", out object r) ? r as GameObject : t.target;
					t.args.TryGetValue("oncompleteparams", out object value);
					receiver?.SendMessage(method.ToString(), value);
				}
			}
		}
	}

	// iTween's conflict check when a tween starts: a running tween of the same kind on the same object
	// is replaced, unless the two have the same arguments; then the new one is dropped. Value tweens
	// never conflict.
	static bool Begin(Tween t)
	{
		foreach (Tween other in tweens.ToArray())
			if (other != t && other.running && other.kind == t.kind && other.target == t.target && t.kind != "ValueTo")
			{
				if (Same(other.args, t.args))
				{
					tweens.Remove(t);
					return false;
				}
				tweens.Remove(other);
			}
		t.running = true;
		Transform tr = t.target.transform;
		switch (t.kind)
		{
			case "MoveTo":
				t.from = t.local ? tr.localPosition : tr.position;
				break;
			case "ScaleTo":
				t.from = tr.localScale;
				break;
			case "RotateTo":
				t.from = t.local ? tr.localRotation.eulerAngles : tr.eulerAngles;
				break;
			case "FadeTo":
				t.from.x = GetAlpha(t.target);
				t.to.x = Number(t, "alpha", Number(t, "a", t.from.x));
				return true;
			case "FadeFrom":
				t.from.x = GetAlpha(t.target);
				return true;
			case "ValueTo":
				t.from.x = Number(t, "from", 0);
				t.to.x = Number(t, "to", 0);
				return true;
		}
		t.to = new Vector3(Number(t, "x", t.from.x), Number(t, "y", t.from.y), Number(t, "z", t.from.z));
		return true;
	}

	static bool Same(Dictionary<string, object> a, Dictionary<string, object> b)
	{
		return a.Count == b.Count && a.All(kv => b.TryGetValue(kv.Key, out object v) && Equals(kv.Value, v));
	}

	static void Apply(Tween t, float p)
	{
		Transform tr = t.target.transform;
		Vector3 v = Vector3.Lerp(t.from, t.to, p);
		switch (t.kind)
		{
			case "MoveTo":
				if (t.local)
					tr.localPosition = v;
				else
					tr.position = v;
				break;
			case "ScaleTo":
				tr.localScale = v;
				break;
			case "RotateTo":
				Quaternion q = Quaternion.Euler(Mathf.LerpAngle(t.from.x, t.to.x, p), Mathf.LerpAngle(t.from.y, t.to.y, p), Mathf.LerpAngle(t.from.z, t.to.z, p));
				if (t.local)
					tr.localRotation = q;
				else
					tr.rotation = q;
				break;
			case "ValueTo":
				GameObject receiver = t.args.TryGetValue("onupdatetarget", out object r) ? r as GameObject : t.target;
				if (t.args.TryGetValue("onupdate", out object method))
					receiver?.SendMessage(method.ToString(), v.x);
				break;
			default:
				SetAlpha(t.target, v.x);
				break;
		}
	}

	static float GetAlpha(GameObject go)
	{
		if (go.guiTexture)
			return go.guiTexture.color.a;
		return go.renderer ? go.renderer.material.color.a : 1;
	}

	// On the GUITexture's colour and on every material of the renderer.
	static void SetAlpha(GameObject go, float alpha)
	{
		if (go.guiTexture)
			go.guiTexture.color.a = alpha;
		if (go.renderer)
			foreach (Material m in go.renderer.materials)
				m.color.a = alpha;
	}
}
