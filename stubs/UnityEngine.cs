// Stand-in for the Unity engine (UnityEngine), which can't run here. It holds only the members that the
// game's scripts call: a scene of GameObjects kept in memory, run frame by frame when the host calls
// Engine.Frame (Awake, Start, Update, legacy Animation clips, coroutines, deferred Destroy). Nothing is drawn;
// art loads as blank placeholders named after their path.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color blue { get { return new Color(0, 0, 1, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
		public static Color magenta { get { return new Color(1, 0, 1, 1); } }
	}

	public struct Rect
	{
		public float width, height;
	}

	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = 0; outTangent = 0; }
	}

	/// <summary>Keys in time order; Evaluate interpolates linearly and holds the end values outside them.</summary>
	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = (Keyframe[])keys.Clone();
			Array.Sort(this.keys, (p, q) => p.time.CompareTo(q.time));
		}
		public float Evaluate(float time)
		{
			if (keys.Length == 0) return 0;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
			{
				if (time <= keys[i].time)
				{
					float span = keys[i].time - keys[i - 1].time;
					float t = span <= 0 ? 1 : (time - keys[i - 1].time) / span;
					return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * t;
				}
			}
			return keys[keys.Length - 1].value;
		}
		public float length { get { return keys.Length == 0 ? 0 : keys[keys.Length - 1].time; } }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int i) { return Math.Abs(i); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Tan(float f) { return (float)Math.Tan(f); }
		public static float Atan(float f) { return (float)Math.Atan(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static float Clamp01(float f) { return f < 0 ? 0 : f > 1 ? 1 : f; }
	}

	public static class Random
	{
		internal static System.Random rng = new System.Random(1);
		/// <summary>An int from min up to max, max excluded.</summary>
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		/// <summary>A float from min to max.</summary>
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}

	public static class Time
	{
		internal static double now;
		public static float deltaTime;
		public static float time { get { return (float)now; } }
	}

	public static class Screen
	{
		public static int width { get { return 640; } }
		public static int height { get { return 960; } }
	}

	/// <summary>The host sets the mouse position.</summary>
	public static class Input
	{
		public static Vector3 mousePosition { get; set; }
	}

	/// <summary>Kept in PlayerPrefs.txt beside the build, so that progress survives a restart.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;
		static string file { get { return Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"); } }
		static Dictionary<string, string> all
		{
			get
			{
				if (prefs == null)
				{
					prefs = new Dictionary<string, string>();
					if (File.Exists(file))
						foreach (string line in File.ReadAllLines(file))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0) prefs[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
				}
				return prefs;
			}
		}
		/// <summary>Forgets what isn't saved, as a restart does: the next call reads the file again.</summary>
		internal static void Reload() { prefs = null; }
		public static bool HasKey(string key) { return all.ContainsKey(key); }
		public static void SetInt(string key, int value) { all[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { all[key] = value.ToString("R", CultureInfo.InvariantCulture); }
		public static void SetString(string key, string value) { all[key] = value; }
		public static int GetInt(string key, int defaultValue = 0)
		{
			return HasKey(key) ? int.Parse(all[key], CultureInfo.InvariantCulture) : defaultValue;
		}
		public static float GetFloat(string key, float defaultValue = 0)
		{
			return HasKey(key) ? float.Parse(all[key], CultureInfo.InvariantCulture) : defaultValue;
		}
		public static string GetString(string key, string defaultValue = "") { return HasKey(key) ? all[key] : defaultValue; }
		public static void DeleteAll() { all.Clear(); Save(); }
		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> p in all) lines.Add(p.Key + "\t" + p.Value);
			File.WriteAllLines(file, lines);
		}
	}

	/// <summary>
	/// Reads from Resources/ beside the build: text files load as TextAsset, an atlas file as one blank sprite
	/// a line; any other asset is a blank placeholder named after the path's last part.
	/// </summary>
	public static class Resources
	{
		static string TextFile(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? file : null;
		}
		public static Object Load(string path)
		{
			string file = TextFile(path);
			return file == null ? null : new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
		}
		public static T Load<T>(string path) where T : Object, new()
		{
			if (typeof(T) == typeof(TextAsset)) return Load(path) as T;
			return new T { name = Path.GetFileName(path) };
		}
		public static T[] LoadAll<T>(string path) where T : Object, new()
		{
			List<T> assets = new List<T>();
			string file = TextFile(path);
			if (file != null)
				foreach (string line in File.ReadAllLines(file))
					if (line.Trim().Length > 0) assets.Add(new T { name = line.Trim() });
			return assets.ToArray();
		}
	}

	public class Object
	{
		internal bool destroyed;
		string objectName = string.Empty;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Takes effect at the end of the frame, or after t seconds of frames.</summary>
		public static void Destroy(Object obj, float t = 0) { Engine.destroys.Add(new KeyValuePair<Object, double>(obj, Time.now + t)); }

		/// <summary>A deep copy at the scene's root: children and components, each with its own lists.</summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject copy = Engine.Copy(original as GameObject, null);
			copy.name = original.name + "(Clone)";
			return copy as T;
		}

		internal Object Clone() { return (Object)MemberwiseClone(); }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		readonly RectTransform rect;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			rect = new RectTransform();
			rect.gameObject = this;
			components.Add(rect);
			Engine.roots.Add(rect);
		}

		public Transform transform { get { return rect; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (rect.parent == null || rect.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T found && !c.destroyed) return found;
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>Calls the method of that name, whatever its access, on each behaviour; value is passed where it takes one parameter.</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			foreach (Component c in components.ToArray())
			{
				if (!(c is MonoBehaviour)) continue;
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				try
				{
					if (m != null) m.Invoke(c, m.GetParameters().Length == 1 ? new[] { value } : null);
				}
				catch (TargetInvocationException e)
				{
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
		}

		/// <summary>The first object of that name that is active in the hierarchy, in scene order.</summary>
		public static GameObject Find(string name)
		{
			foreach (Transform root in Engine.roots.ToArray())
			{
				Transform found = Engine.FindActive(root, name);
				if (found != null) return found.gameObject;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = Vector3.one;

		/// <summary>Setting it moves the object under the new parent and keeps its local values.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this); else Engine.roots.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this); else Engine.roots.Add(this);
			}
		}

		/// <summary>The local position added to the parents' positions (the stand-in has no rotation or scale in between).</summary>
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>A direct child of that name; the empty name is this transform itself.</summary>
		public Transform Find(string childName)
		{
			if (childName == string.Empty) return this;
			foreach (Transform t in children)
				if (t.name == childName) return t;
			return null;
		}
		public void Rotate(Vector3 eulers) { localEulerAngles = localEulerAngles + eulers; }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
	}

	/// <summary>Every GameObject's transform. anchoredPosition is the x and y of localPosition; rect comes from sizeDelta.</summary>
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100);
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
		public Rect rect { get { return new Rect { width = sizeDelta.x, height = sizeDelta.y }; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Engine.Step(new Engine.Routine { owner = this, body = routine });
			return new Coroutine();
		}
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class RuntimeAnimatorController : Object { }
	public class Material : Object { }

	public class TextAsset : Object
	{
		public TextAsset() : this(string.Empty) { }
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; }
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public class AudioListener : Behaviour { }

	/// <summary>Keeps its controller and the state last played, for the host; nothing is animated.</summary>
	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		public string state;
		public void Play(string stateName) { state = stateName; }
	}

	/// <summary>A legacy clip: the curves it sets on the transform, by property name.</summary>
	public class AnimationClip : Object
	{
		internal Dictionary<string, AnimationCurve> curves = new Dictionary<string, AnimationCurve>();
		public bool legacy;
		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve) { curves[propertyName] = curve; }
		public float length
		{
			get
			{
				float end = 0;
				foreach (AnimationCurve c in curves.Values) end = Math.Max(end, c.length);
				return end;
			}
		}
	}

	/// <summary>
	/// Plays one legacy clip at a time over the frames, writing its curves (localPosition.x, .y, .z,
	/// localScale.x, .y, localEulerAngles.z) to the transform until its end; WrapMode.Loop repeats it.
	/// </summary>
	public class Animation : Behaviour
	{
		internal Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		internal AnimationClip playing;
		internal float time;
		public WrapMode wrapMode;

		public bool isPlaying { get { return playing != null; } }
		public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }
		public bool Play(string animation)
		{
			if (!clips.TryGetValue(animation, out playing)) return false;
			time = 0;
			return true;
		}
		public void Stop() { playing = null; }

		internal void Tick(float delta)
		{
			if (playing == null) return;
			time += delta;
			float length = playing.length;
			AnimationClip clip = playing;
			if (time >= length)
			{
				if (wrapMode == WrapMode.Loop && length > 0) time %= length;
				else { time = length; playing = null; }
			}
			foreach (KeyValuePair<string, AnimationCurve> c in clip.curves)
			{
				float v = c.Value.Evaluate(time);
				Transform t = transform;
				switch (c.Key)
				{
					case "localPosition.x": t.localPosition.x = v; break;
					case "localPosition.y": t.localPosition.y = v; break;
					case "localPosition.z": t.localPosition.z = v; break;
					case "localScale.x": t.localScale.x = v; break;
					case "localScale.y": t.localScale.y = v; break;
					case "localEulerAngles.z": t.localEulerAngles.z = v; break;
				}
			}
		}
	}

	/// <summary>The host's side of the stand-in: runs frames and clears the scene.</summary>
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resumeAt;
		}

		internal static List<Transform> roots = new List<Transform>();
		internal static List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static List<Routine> routines = new List<Routine>();

		/// <summary>
		/// One frame of the given length: Awake for behaviours not yet awake, then Start, then Update of enabled
		/// behaviours on active objects, then legacy animations, then coroutines, then the destroys that are due.
		/// </summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds;
			Time.now += seconds;
			List<Component> live = new List<Component>();
			foreach (Transform root in roots.ToArray()) Collect(root, live);
			foreach (Component c in live)
				if (c is MonoBehaviour b && !b.awoken) { b.awoken = true; Call(b, "Awake"); }
			foreach (Component c in live)
				if (c is MonoBehaviour b && !b.started && b.enabled && Alive(b)) { b.started = true; Call(b, "Start"); }
			foreach (Component c in live)
				if (c is MonoBehaviour b && b.started && b.enabled && Alive(b)) Call(b, "Update");
			foreach (Component c in live)
				if (c is Animation a && a.enabled && Alive(a)) a.Tick(seconds);
			foreach (Routine r in routines.ToArray())
			{
				if (!Alive(r.owner)) routines.Remove(r);
				else if (Time.now >= r.resumeAt - 1e-6) { routines.Remove(r); Step(r); }
			}
			foreach (KeyValuePair<Object, double> d in destroys.ToArray())
			{
				if (d.Value > Time.now + 1e-6) continue;
				destroys.Remove(d);
				if (d.Key is GameObject g) Remove(g.transform);
				else if (d.Key is Component c) { c.destroyed = true; if (c.gameObject != null) c.gameObject.components.Remove(c); }
			}
		}

		/// <summary>
		/// Empties the scene, its coroutines and pending destroys, starts the clock and the random numbers again
		/// and reads PlayerPrefs from its file again, as a restart does.
		/// </summary>
		public static void Clear()
		{
			PlayerPrefs.Reload();
			roots.Clear();
			destroys.Clear();
			routines.Clear();
			exceptions.Clear();
			Time.now = 0;
			Random.rng = new System.Random(1);
		}

		static bool Alive(Component c) { return !c.destroyed && c.gameObject.activeInHierarchy; }

		static void Collect(Transform t, List<Component> live)
		{
			if (!t.gameObject.activeInHierarchy) return;
			live.AddRange(t.gameObject.components);
			foreach (Transform child in t.children.ToArray()) Collect(child, live);
		}

		/// <summary>Exceptions thrown by the scripts during frames, which are logged and don't stop the frame, as in Unity.</summary>
		public static List<Exception> exceptions = new List<Exception>();

		static void Call(MonoBehaviour b, string message)
		{
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try
			{
				if (m != null) m.Invoke(b, null);
			}
			catch (TargetInvocationException e)
			{
				exceptions.Add(e.InnerException);
				Console.Error.WriteLine(e.InnerException);
			}
		}

		internal static void Step(Routine r)
		{
			if (!r.body.MoveNext()) return;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resumeAt = Time.now + (wait != null ? wait.seconds : 0.000001);
			routines.Add(r);
		}

		static void Remove(Transform t)
		{
			foreach (Transform child in t.children.ToArray()) Remove(child);
			foreach (Component c in t.gameObject.components) c.destroyed = true;
			t.gameObject.destroyed = true;
			t.parent = null;
			roots.Remove(t);
		}

		internal static Transform FindActive(Transform t, string name)
		{
			if (!t.gameObject.active || t.gameObject.destroyed) return null;
			if (t.name == name) return t;
			foreach (Transform child in t.children)
			{
				Transform found = FindActive(child, name);
				if (found != null) return found;
			}
			return null;
		}

		internal static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name);
			copy.active = original.active;
			RectTransform from = (RectTransform)original.transform, to = (RectTransform)copy.transform;
			to.localPosition = from.localPosition;
			to.localEulerAngles = from.localEulerAngles;
			to.localScale = from.localScale;
			to.sizeDelta = from.sizeDelta;
			to.anchorMin = from.anchorMin;
			to.anchorMax = from.anchorMax;
			to.parent = parent;
			foreach (Component c in original.components)
			{
				if (c is Transform) continue;
				Component clone = (Component)c.Clone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour b) b.awoken = b.started = false;
				foreach (FieldInfo f in AllFields(c.GetType()))
				{
					object value = f.GetValue(c);
					if (value is Array array) f.SetValue(clone, array.Clone());
					else if (value is IList || value is IDictionary) f.SetValue(clone, Activator.CreateInstance(value.GetType(), value));
				}
				copy.components.Add(clone);
			}
			foreach (Transform child in from.children) Copy(child.gameObject, to);
			return copy;
		}

		static IEnumerable<FieldInfo> AllFields(Type type)
		{
			for (; type != null && type != typeof(Object); type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return f;
		}
	}
}

namespace UnityEngine.Events
{
	/// <summary>Only so that the scripts' using of this namespace compiles.</summary>
	public class UnityEvent { }
}
