// Stand-in for the Unity engine (namespace UnityEngine), written for this project: only the members
// the game's scripts and the example call; the example program does the engine's part through Host
// (UnityEngineHost.cs). Objects, components and the static engine services (Input, Time, GUI,
// PlayerPrefs, ...) live here; their state is plain fields, so Instantiate's reflective copy covers
// them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		internal virtual bool dead => destroyed;

		// Like Unity: a destroyed object equals null and tests false.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.dead, bNull = b is null || b.dead;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !(o is null) && !o.dead;
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		public static Object Instantiate(Object original) => Host.Clone(original);
		public static void Destroy(Object obj) => Host.Destroy(obj);
		public static Object FindObjectOfType(Type type) => Host.FindOfType(type);
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeFlag = true;
		internal bool inScene;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			Transform t = new Transform();
			t.go = this;
			components.Add(t);
			Host.Created(this);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public bool activeSelf => activeFlag;
		public bool activeInHierarchy => activeFlag && (transform.parentT is null || transform.parentT.go.activeInHierarchy);

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public GUIText guiText => GetComponent<GUIText>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Camera camera => GetComponent<Camera>();
		public Renderer renderer => GetComponent<Renderer>();

		public static GameObject Find(string name) => Host.Find(name);

		public void SetActive(bool value) => Host.SetActive(this, value);
		public T AddComponent<T>() where T : Component => (T)Host.AddComponent(this, typeof(T));

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T found && !c.destroyed)
					return found;
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> list = new List<T>();
			Collect(this, list);
			return list.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> list) where T : Component
		{
			foreach (Component c in go.components)
				if (c is T found && !c.destroyed)
					list.Add(found);
			foreach (Transform child in go.transform.children)
				if (child.go.activeFlag)
					Collect(child.go, list);
		}

		public void SendMessage(string methodName) => Host.Send(this, methodName, null);
		public void SendMessage(string methodName, object value) => Host.Send(this, methodName, value);
	}

	public class Component : Object
	{
		internal GameObject go;

		internal override bool dead => destroyed || go is null || go.destroyed;

		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public Rigidbody rigidbody => go.rigidbody;
		public GUITexture guiTexture => go.guiTexture;
		public GUIText guiText => go.guiText;
		public AudioSource audio => go.audio;
		public Camera camera => go.camera;
		public Renderer renderer => go.renderer;
		public override string name { get => go.name; set => go.name = value; }
		public string tag { get => go.tag; set => go.tag = value; }

		public T GetComponent<T>() where T : Component => go.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool isAwake, isStarted;

		public static void print(object message) => Debug.Log(message);

		public void Invoke(string methodName, float time) => Host.AddInvoke(this, methodName, time, -1);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.AddInvoke(this, methodName, time, repeatRate);
		public void CancelInvoke() => Host.CancelInvoke(this, null);
		public void CancelInvoke(string methodName) => Host.CancelInvoke(this, methodName);
		public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int resumeFrame;
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get => parentT is null ? localPosition : parentT.TransformPoint(localPosition);
			set => localPosition = parentT is null ? value : parentT.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => parentT is null ? localRotation : parentT.rotation * localRotation;
			set => localRotation = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;
		public int childCount => children.Count;

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get => parentT;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentT?.children.Remove(this);
				parentT = value;
				parentT?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 q = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parentT is null ? q : parentT.TransformPoint(q);
		}

		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 q = Quaternion.Inverse(localRotation) * ((parentT is null ? p : parentT.InverseTransformPoint(p)) - localPosition);
			return new Vector3(localScale.x == 0 ? q.x : q.x / localScale.x, localScale.y == 0 ? q.y : q.y / localScale.y, localScale.z == 0 ? q.z : q.z / localScale.z);
		}

		public void Rotate(Vector3 eulerAngles) => localRotation = localRotation * Quaternion.Euler(eulerAngles);
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position, Vector3.up);

		public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);

		// A snapshot, so a loop may unparent the children it visits.
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Font : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	// The screen rect is the pixel inset placed at the viewport point transform.position.x, .y and
	// widened by localScale.x, .y of the screen, centred on that point (Unity's rule).
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			float w = s.x * Screen.width, h = s.y * Screen.height;
			return new Rect(p.x * Screen.width - w / 2 + pixelInset.x, p.y * Screen.height - h / 2 + pixelInset.y, pixelInset.width + w, pixelInset.height + h);
		}

		public bool HitTest(Vector3 screenPosition) => GetScreenRect().Contains(screenPosition);
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Renderer : Component
	{
		/// <summary>
		/// The material getter returns the stored Material itself; Unity's Renderer.material hands
		/// back a per-renderer copy on first use.
		/// </summary>
		public Material[] materials = { new Material() };

		public Material material { get => materials[0]; set => materials[0] = value; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; internal set; }

		/// <summary>
		/// A clip never finishes here: isPlaying stays true until Stop, whereas in Unity it turns
		/// false when the clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
		/// <summary>
		/// The delay is ignored here, while Unity starts the clip after that many samples.
		/// </summary>
		public void Play(ulong delay) => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>
		/// Returns any Camera that Host finds and ignores tags; Unity's Camera.main takes the first
		/// enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main => (Camera)Host.FindOfType(typeof(Camera));

		/// <summary>
		/// The screen point is ignored: the ray runs from the camera straight along its forward
		/// axis, whereas Unity's ray passes through that point.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position, transform.forward);
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Transform transform { get; internal set; }
		public Collider collider { get; internal set; }
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public float drag;
		public Vector3 velocity;
		public bool isKinematic;

		/// <summary>
		/// Changes velocity at once by force over mass, like an impulse; Unity's default force mode
		/// spreads the change over the physics step.
		/// </summary>
		public void AddForce(Vector3 force) => velocity += force / mass;
		public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
	}

	public class WheelCollider : Collider
	{
		public float radius = 0.5f;
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float rpm { get; internal set; }
	}

	// Nothing collides by itself: a ray cast hits what the current frame's press names, an overlap
	// finds the colliders whose objects stand within the radius.
	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			// The ray and the distance are not used.
			hitInfo = new RaycastHit();
			GameObject target = Host.RayTarget;
			if (!target || !target.activeInHierarchy)
				return false;
			hitInfo.transform = target.transform;
			hitInfo.collider = Host.ColliderOf(target);
			return true;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Host.Objects.Where(o => o.activeInHierarchy && Vector3.Distance(o.transform.position, position) <= radius)
				.SelectMany(o => o.components.OfType<Collider>()).ToArray();
		}
	}

	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public class RectOffset
	{
		public int left, right, top, bottom;

		public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public RectOffset padding = new RectOffset(0, 0, 0, 0);
		public Font font;
		public int fontSize;
		public FontStyle fontStyle;
		public GUIStyleState normal = new GUIStyleState();
	}

	// GUI rects have their origin top-left; Host.Gui records them at bottom-left like GUITexture rects.
	public static class GUI
	{
		public static bool Button(Rect position, string text) => Host.Draw("button", text, position);
		public static bool Button(Rect position, string text, GUIStyle style) => Host.Draw("button", text, position);
		public static bool Button(Rect position, Texture image, GUIStyle style) => Host.Draw("button", image ? image.name : "", position);
		public static void Label(Rect position, string text, GUIStyle style) => Host.Draw("label", text, position);
	}

	public enum KeyCode { Escape, PageUp, PageDown, G, T, R }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	// This frame's input, set by Host.Frame from what the example handed in.
	public static class Input
	{
		internal static HashSet<string> keys = new HashSet<string>();
		internal static bool mouseDown;
		internal static Vector3 pointer;
		internal static Touch[] touchList = new Touch[0];
		public static bool multiTouchEnabled;

		public static Vector3 mousePosition => pointer;
		public static Touch[] touches => (Touch[])touchList.Clone();
		public static int touchCount => touchList.Length;

		public static bool GetKeyDown(KeyCode key) => keys.Contains(key.ToString().ToLowerInvariant());
		public static bool GetKeyDown(string name) => keys.Contains(name.ToLowerInvariant());
		/// <summary>
		/// Buttons 1 and 2 never report down here, unlike Unity.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static Touch GetTouch(int index) => touchList[index];
		/// <summary>
		/// Always returns 0, unlike Unity, which reads the named input axis.
		/// </summary>
		public static float GetAxis(string axisName) => 0;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";

		// Takes effect at the end of the frame; the last call in a frame wins.
		public static void LoadLevel(string name) => Host.pendingLoad = name;
		/// <summary>
		/// Writes the address to standard error instead of opening it.
		/// </summary>
		public static void OpenURL(string url) => Console.Error.WriteLine("OpenURL " + url);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	// Time.time runs on scaled time; frames are 1/60 s.
	public static class Time
	{
		internal static double clock;
		public static float timeScale = 1;

		public static float time => (float)clock;
		/// <summary>
		/// A fixed 1/60 s times timeScale, where Unity measures the real frame time; at timeScale 0
		/// it is 0 in both.
		/// </summary>
		public static float deltaTime => timeScale / 60f;
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> registered = new Dictionary<string, Object>();

		public static Object Load(string path) => registered.TryGetValue(path, out Object obj) ? obj : null;
	}

	// A text file, one key=value a line, named by $PLAYERPREFS (else PlayerPrefs.txt in the working
	// directory); read at first use and on Host.Reset, written on every Set.
	public static class PlayerPrefs
	{
		static SortedDictionary<string, string> values;

		static string FilePath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PLAYERPREFS");
				return string.IsNullOrEmpty(path) ? "PlayerPrefs.txt" : path;
			}
		}

		static SortedDictionary<string, string> Values
		{
			get
			{
				if (values == null)
					Reload();
				return values;
			}
		}

		internal static void Reload()
		{
			values = new SortedDictionary<string, string>(StringComparer.Ordinal);
			if (!File.Exists(FilePath))
				return;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				int eq = line.IndexOf('=');
				if (eq > 0)
					values[line.Substring(0, eq)] = line.Substring(eq + 1);
			}
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			File.WriteAllLines(FilePath, values.Select(kv => kv.Key + "=" + kv.Value));
		}

		public static IEnumerable<KeyValuePair<string, string>> All => Values.ToArray();

		public static bool HasKey(string key) => Values.ContainsKey(key);
		/// <summary>
		/// Parses whatever string is stored, so a number saved with SetString reads back as an int;
		/// Unity keeps int and string entries apart and would give the default.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out string v) ? v : defaultValue;
		public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
		public static void SetString(string key, string value) => Set(key, value);
	}
}
