// Stand-in for the Unity engine's player loop (UnityEngine.Host), written for this project: what the
// engine does around the game's scripts (scenes, frames, input, physics, invokes, coroutines,
// Instantiate, Destroy, messages). The example program and the tests drive the game only through
// Host's public members.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	/// <summary>
	/// Imitates the engine's player loop with static lists of objects, scripts, invokes and
	/// coroutines that every call shares, so tests call Reset between runs. Scene stores builders;
	/// Load unloads the old scene, runs a builder, then wakes the scripts. Each Frame advances the
	/// clock and turns input queued since the last frame into Input state. It then runs Start,
	/// mouse messages, Update, simulated physics, invokes, coroutines and tweens, then OnGUI, and
	/// last any pending scene load.
	/// </summary>
	public static class Host
	{
		public class Drawn
		{
			public string kind;
			public string text;
			public Rect rect;
		}

		class Invocation
		{
			public MonoBehaviour script;
			public string method;
			public double due;
			public float rate;
		}

		class Finger
		{
			public int id;
			public Vector2 position;
			public TouchPhase phase;
		}

		const double Epsilon = 1e-4;
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly List<Drawn> gui = new List<Drawn>();
		static readonly List<Finger> fingers = new List<Finger>();
		static HashSet<string> nextKeys = new HashSet<string>();
		static bool building, nextDown, nextUp, pressed;
		static Vector2 nextPoint, pressPoint;
		static GameObject nextTarget, downObject;
		internal static string pendingLoad;
		internal static int frameCount;
		internal static GameObject RayTarget;

		public static IEnumerable<GameObject> Objects => objects.ToArray();
		public static List<Drawn> Gui => gui;

		public static void Scene(string name, Action build) => builders[name] = build;

		// A GameObject registered here, with its children, leaves the scene: a prefab.
		public static void Resource(string name, Object obj)
		{
			Resources.registered[name] = obj;
			if (obj is GameObject prefab)
			{
				foreach (GameObject go in Tree(prefab))
				{
					go.inScene = false;
					objects.Remove(go);
				}
				scripts.RemoveAll(s => !s.go.inScene);
			}
		}

		public static void Load(string name)
		{
			if (!builders.TryGetValue(name, out Action build))
				throw new ArgumentException("no scene named " + name);
			Unload();
			pendingLoad = null;
			Application.loadedLevelName = name;
			building = true;
			try
			{
				build();
			}
			finally
			{
				building = false;
			}
			AwakeAll();
		}

		public static void Reset()
		{
			Unload();
			pendingLoad = null;
			Application.loadedLevelName = "";
			Time.clock = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			nextKeys.Clear();
			nextDown = nextUp = pressed = false;
			nextTarget = downObject = RayTarget = null;
			fingers.Clear();
			Input.keys.Clear();
			Input.mouseDown = false;
			Input.pointer = Vector3.zero;
			Input.touchList = new Touch[0];
			Random.Seed();
			PlayerPrefs.Reload();
		}

		public static void Frame()
		{
			frameCount++;
			Time.clock += Time.deltaTime;
			GameObject target = BeginInput();

			foreach (MonoBehaviour s in scripts.ToArray())
				Wake(s);
			for (bool again = true; again;)
			{
				again = false;
				foreach (MonoBehaviour s in scripts.ToArray())
					if (!s.isStarted && s.isAwake && Running(s))
					{
						s.isStarted = true;
						Call(s, "Start");
						again = true;
					}
			}

			if (Input.mouseDown && target)
				Send(target, "OnMouseDown", null);
			if (nextUp && target)
				Send(target, "OnMouseUp", null);

			// Unity also calls FixedUpdate and LateUpdate every frame and steps physics before
			// Update; this stub calls neither and steps physics after Update.
			foreach (MonoBehaviour s in scripts.ToArray())
				if (s.isStarted && Running(s))
					Call(s, "Update");

			if (Time.timeScale > 0)
			{
				StepPhysics();
				RunInvokes();
				RunCoroutines();
				iTween.Step();
			}

			gui.Clear();
			// Unity calls OnGUI several times a frame, once for each GUI event; here it runs once
			// per frame.
			foreach (MonoBehaviour s in scripts.ToArray())
				if (s.isStarted && Running(s))
					Call(s, "OnGUI");

			if (pendingLoad != null)
				Load(pendingLoad);
			EndInput();
		}

		// Input handed in now is seen by the next frame.
		public static void Press(Vector2 screenPoint, GameObject target)
		{
			MouseDown(screenPoint, target);
			nextUp = true;
		}

		public static void MouseDown(Vector2 p, GameObject target)
		{
			nextDown = true;
			nextPoint = p;
			nextTarget = target;
		}

		public static void MouseUp(Vector2 p, GameObject target)
		{
			nextUp = true;
			nextPoint = p;
			nextTarget = target;
		}

		public static void FingerDown(int id, Vector2 p) => fingers.Add(new Finger { id = id, position = p, phase = TouchPhase.Began });

		public static void FingerMove(int id, Vector2 p)
		{
			foreach (Finger f in fingers.Where(f => f.id == id && f.phase != TouchPhase.Ended))
			{
				f.position = p;
				if (f.phase != TouchPhase.Began)
					f.phase = TouchPhase.Moved;
			}
		}

		public static void FingerUp(int id)
		{
			foreach (Finger f in fingers.Where(f => f.id == id))
				f.phase = TouchPhase.Ended;
		}

		public static void Key(string name) => nextKeys.Add(name.ToLowerInvariant());

		public static void Collide(GameObject a, GameObject b)
		{
			Contact(a, "OnCollisionEnter", new Collision { gameObject = b });
			Contact(b, "OnCollisionEnter", new Collision { gameObject = a });
		}

		public static void Trigger(GameObject a, GameObject b)
		{
			Contact(a, "OnTriggerEnter", ColliderOf(b));
			Contact(b, "OnTriggerEnter", ColliderOf(a));
		}

		// The message goes to the object's scripts and, when it has no Rigidbody of its own, to its
		// nearest ancestor with one (a compound collider).
		static void Contact(GameObject self, string message, object arg)
		{
			if (!self || !self.activeInHierarchy)
				return;
			Send(self, message, arg);
			if (self.rigidbody)
				return;
			for (Transform p = self.transform.parentT; p != null; p = p.parentT)
				if (p.gameObject.rigidbody)
				{
					Send(p.gameObject, message, arg);
					return;
				}
		}

		internal static Collider ColliderOf(GameObject go) => go.GetComponent<Collider>() ?? new Collider { go = go };

		static GameObject BeginInput()
		{
			Input.keys = nextKeys;
			nextKeys = new HashSet<string>();
			Input.touchList = fingers.Select(f => new Touch { fingerId = f.id, position = f.position, phase = f.phase }).ToArray();
			Input.mouseDown = nextDown;
			pressed = nextDown;
			pressPoint = nextPoint;
			RayTarget = nextDown ? nextTarget : null;
			if (!nextDown && !nextUp)
				return null;
			Input.pointer = nextPoint;
			GameObject target = nextTarget;
			if (!target)
				target = nextDown ? GuiTextureAt(nextPoint) : downObject;
			if (nextDown)
				downObject = target;
			return target && target.activeInHierarchy ? target : null;
		}

		static void EndInput()
		{
			Input.keys.Clear();
			Input.mouseDown = pressed = nextDown = nextUp = false;
			nextTarget = RayTarget = null;
			fingers.RemoveAll(f => f.phase == TouchPhase.Ended);
			foreach (Finger f in fingers)
				f.phase = TouchPhase.Stationary;
		}

		// The topmost (largest z) active GUITexture whose screen rect holds the point.
		static GameObject GuiTextureAt(Vector2 p)
		{
			GameObject best = null;
			foreach (GameObject go in objects)
			{
				GUITexture g = go.guiTexture;
				if (go.activeInHierarchy && g && g.enabled && g.HitTest(p) && (best is null || go.transform.position.z >= best.transform.position.z))
					best = go;
			}
			return best;
		}

		internal static bool Draw(string kind, string text, Rect r)
		{
			gui.Add(new Drawn { kind = kind, text = text, rect = new Rect(r.x, Screen.height - r.y - r.height, r.width, r.height) });
			return kind == "button" && pressed && r.Contains(new Vector2(pressPoint.x, Screen.height - pressPoint.y));
		}

		static bool Running(MonoBehaviour s) => !s.dead && s.go.inScene && s.enabled && s.go.activeInHierarchy;

		/// <summary>
		/// Unity calls OnEnable right after Awake and again on each later enable; this stub never
		/// calls OnEnable.
		/// </summary>
		static void Wake(MonoBehaviour s)
		{
			if (!s.isAwake && !s.dead && s.go.inScene && s.go.activeInHierarchy)
			{
				s.isAwake = true;
				Call(s, "Awake");
			}
		}

		static void AwakeAll()
		{
			foreach (MonoBehaviour s in scripts.ToArray())
				Wake(s);
		}

		static List<GameObject> Tree(GameObject root)
		{
			List<GameObject> list = new List<GameObject> { root };
			for (int i = 0; i < list.Count; i++)
				list.AddRange(list[i].transform.children.Select(c => c.go));
			return list;
		}

		static IEnumerable<MonoBehaviour> Scripts(GameObject go) => go.components.OfType<MonoBehaviour>().ToArray();

		// Private methods count too, in the script's class or any base class, as Unity finds them.
		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m))
				return m;
			for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[(type, name)] = m;
		}

		static bool Call(MonoBehaviour s, string name, object arg = null)
		{
			MethodInfo m = Method(s.GetType(), name);
			if (m == null)
				return false;
			// DoNotWrapExceptions lets a script's exception escape from Frame, unlike Unity, which
			// logs it and goes on to the other scripts.
			m.Invoke(s, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
			return true;
		}

		// Each script of an active object that has the method gets it; no receiver is no error.
		internal static void Send(GameObject go, string name, object arg)
		{
			if (!go || !go.activeInHierarchy)
				return;
			foreach (MonoBehaviour s in Scripts(go))
				if (!s.dead)
					Call(s, name, arg);
		}

		internal static void Created(GameObject go)
		{
			go.inScene = true;
			objects.Add(go);
		}

		/// <summary>
		/// Unlike Unity's GameObject.Find, a name containing slashes is matched as a plain name,
		/// not read as a hierarchy path.
		/// </summary>
		internal static GameObject Find(string name) => objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		internal static Object FindOfType(Type type)
		{
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c) && !c.destroyed)
							return c;
			return null;
		}

		// During a scene build AddComponent does not wake the script, so the builder can set its
		// fields first; Load wakes it after.
		internal static Component AddComponent(GameObject go, Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = go;
			go.components.Add(c);
			if (c is MonoBehaviour s && go.inScene)
			{
				scripts.Add(s);
				if (!building)
					Wake(s);
			}
			return c;
		}

		internal static void SetActive(GameObject go, bool value)
		{
			if (go.activeFlag == value)
				return;
			List<MonoBehaviour> leaving = value ? null : Enabled(go);
			go.activeFlag = value;
			if (leaving != null)
				foreach (MonoBehaviour s in leaving)
					Call(s, "OnDisable");
			if (value && !building && go.inScene && go.activeInHierarchy)
				foreach (GameObject o in Tree(go))
					foreach (MonoBehaviour s in Scripts(o))
						Wake(s);
		}

		// The awake, enabled scripts of the active objects in go's tree: those that get OnDisable.
		static List<MonoBehaviour> Enabled(GameObject go)
		{
			return Tree(go).Where(o => o.activeInHierarchy && o.inScene).SelectMany(Scripts)
				.Where(s => s.isAwake && s.enabled && !s.dead).ToList();
		}

		/// <summary>
		/// Unity delays Destroy until after the current Update loop and calls OnDestroy; this stub
		/// removes the object at once and never calls OnDestroy.
		/// </summary>
		internal static void Destroy(Object obj)
		{
			if (!obj)
				return;
			if (obj is GameObject go)
			{
				foreach (MonoBehaviour s in Enabled(go))
					Call(s, "OnDisable");
				go.transform.parent?.children.Remove(go.transform);
				go.transform.parentT = null;
				foreach (GameObject o in Tree(go))
				{
					o.destroyed = true;
					objects.Remove(o);
				}
				scripts.RemoveAll(s => s.dead);
			}
			else if (obj is Component c && !(c is Transform))
			{
				if (c is MonoBehaviour s && s.isAwake && s.enabled && c.go.activeInHierarchy)
					Call(s, "OnDisable");
				c.destroyed = true;
				c.go.components.Remove(c);
				scripts.RemoveAll(x => x.dead);
			}
			else
				obj.destroyed = true;
		}

		// The old scene's objects go: OnDisable for the active ones, then all test as null.
		static void Unload()
		{
			foreach (MonoBehaviour s in scripts.ToArray())
				if (s.isAwake && s.enabled && !s.dead && s.go.activeInHierarchy)
					Call(s, "OnDisable");
			foreach (GameObject go in objects)
				go.destroyed = true;
			objects.Clear();
			scripts.Clear();
			gui.Clear();
			invokes.Clear();
			coroutines.Clear();
			iTween.Clear();
		}

		// A deep copy of the object's tree: each component's fields (private ones and base classes'
		// too) are copied; references into the original tree are pointed at the copy.
		internal static Object Clone(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).go;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(source, map);
			root.name = source.name + "(Clone)";
			root.transform.position = source.transform.position;
			root.transform.rotation = source.transform.rotation;
			foreach (KeyValuePair<Object, Object> kv in map)
				if (kv.Key is Component c && !(c is Transform))
					CopyFields(c, kv.Value, c.GetType(), map);
			foreach (GameObject go in Tree(root))
				scripts.AddRange(Scripts(go));
			foreach (GameObject go in Tree(root))
				foreach (MonoBehaviour s in Scripts(go))
					Wake(s);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name) { tag = source.tag, activeFlag = source.activeFlag };
			Transform from = source.transform, to = go.transform;
			map[source] = go;
			map[from] = to;
			to.localPosition = from.localPosition;
			to.localRotation = from.localRotation;
			to.localScale = from.localScale;
			foreach (Component c in source.components.Skip(1))
			{
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.go = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in from.children)
			{
				Transform t = CloneTree(child.go, map).transform;
				t.parentT = to;
				to.children.Add(t);
			}
			return go;
		}

		static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
		{
			for (Type t = type; t != null; t = t.BaseType)
				if (t != typeof(Object) && t != typeof(Component) && t != typeof(MonoBehaviour))
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
				return map.TryGetValue(o, out Object copy) ? copy : o;
			if (value is Array a)
			{
				Array array = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++)
					array.SetValue(CopyValue(a.GetValue(i), map), i);
				return array;
			}
			Type type = value?.GetType();
			if (type != null && type.IsClass && !(value is string) && !(value is Delegate) && type.IsDefined(typeof(SerializableAttribute), false))
			{
				object copy = RuntimeHelpers.GetUninitializedObject(type);
				CopyFields(value, copy, type, map);
				return copy;
			}
			return value;
		}

		internal static void AddInvoke(MonoBehaviour s, string method, float time, float rate)
		{
			invokes.Add(new Invocation { script = s, method = method, due = Time.clock + time, rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour s, string method)
		{
			invokes.RemoveAll(i => i.script == s && (method == null || i.method == method));
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || Time.clock + Epsilon < i.due)
					continue;
				if (i.rate < 0 || i.script.dead)
					invokes.Remove(i);
				else
					i.due += i.rate;
				if (!i.script.dead && !Call(i.script, i.method))
					Debug.Log("Trying to Invoke method: " + i.script.GetType().Name + "." + i.method + " couldn't be called.");
			}
		}

		// The routine runs to its first yield at once; `yield return null` resumes it next frame,
		// WaitForSeconds once that much scaled time has passed.
		internal static Coroutine StartCoroutine(MonoBehaviour s, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = s, routine = routine };
			if (Advance(co))
				coroutines.Add(co);
			return co;
		}

		static bool Advance(Coroutine co)
		{
			if (!co.routine.MoveNext())
				return false;
			WaitForSeconds wait = co.routine.Current as WaitForSeconds;
			co.resumeAt = wait == null ? 0 : Time.clock + wait.seconds;
			co.resumeFrame = wait == null ? frameCount + 1 : 0;
			return true;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.owner.dead || !co.owner.go.inScene || !co.owner.go.activeInHierarchy)
					coroutines.Remove(co);
				else if (frameCount >= co.resumeFrame && Time.clock + Epsilon >= co.resumeAt && !Advance(co))
					coroutines.Remove(co);
			}
		}

		// No gravity and no collisions: wheels push the body along its forward axis by their motor
		// torque, brakes and drag slow it, steered wheels turn it as it moves.
		static void StepPhysics()
		{
			float dt = Time.deltaTime;
			foreach (GameObject go in objects.ToArray())
			{
				Rigidbody rb = go.rigidbody;
				if (!go.activeInHierarchy || !rb || rb.isKinematic)
					continue;
				Transform t = go.transform;
				Vector3 v = rb.velocity;
				WheelCollider[] wheels = go.GetComponentsInChildren<WheelCollider>();
				if (wheels.Length > 0)
				{
					Vector3 forward = t.forward;
					float motor = 0, brake = 0, steer = 0;
					int steered = 0;
					foreach (WheelCollider w in wheels)
					{
						motor += w.motorTorque / w.radius;
						brake += w.brakeTorque / w.radius;
						if (w.steerAngle != 0)
						{
							steer += w.steerAngle;
							steered++;
						}
					}
					v += forward * (motor / rb.mass * dt);
					float speed = v.magnitude, slow = brake / rb.mass * dt;
					if (slow > 0)
						v = speed > slow ? v * ((speed - slow) / speed) : Vector3.zero;
					v *= Math.Max(0, 1 - rb.drag * dt);
					if (steered > 0)
					{
						Quaternion turn = Quaternion.Euler(0, steer / steered * Vector3.Dot(v, forward) * dt * 0.5f, 0);
						t.rotation = turn * t.rotation;
						v = turn * v;
					}
					t.position += v * dt;
					float forwardSpeed = Vector3.Dot(v, t.forward);
					foreach (WheelCollider w in wheels)
						w.rpm = forwardSpeed / (2 * (float)Math.PI * w.radius) * 60;
				}
				else
				{
					v *= Math.Max(0, 1 - rb.drag * dt);
					t.position += v * dt;
				}
				rb.velocity = v;
			}
		}
	}
}
