// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): the objects, components and
// services that the game's scripts call, kept in memory, and the engine's part for a host (Engine: frames,
// keys, prefabs, a fresh start). Nothing is drawn, heard or simulated; physics messages come from the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in the engine, a destroyed object is false and equals null.
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!a && !b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj, float t = 0f)
		{
			if (t > 0f) { Engine.After(t, obj, () => Destroy(obj)); return; }
			if (!obj) return;
			obj.destroyed = true;
			if (obj is GameObject go)
				foreach (var g in go.Tree()) { g.destroyed = true; g.components.ForEach(c => c.destroyed = true); }
		}

		// Clones the original's object with its components and children; Awake runs at once, Start before its first Update.
		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			var source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var copy = Clone(source, parent);
			copy.name = source.name + "(Clone)";
			Engine.Wake(copy);
			return original is GameObject ? (T)(Object)copy : (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
		}

		static GameObject Clone(GameObject source, Transform parent)
		{
			var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
			var t = copy.transform;
			t.parent = parent;
			(t.position, t.localEulerAngles, t.localScale) = (source.transform.position, source.transform.localEulerAngles, source.transform.localScale);
			foreach (var c in source.components.Skip(1))
			{
				var k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				if (k is Behaviour b) b.awake = b.started = b.live = false;
				copy.components.Add(k);
			}
			foreach (var child in source.transform.children) Clone(child.gameObject, t);
			return copy;
		}

		public static T FindObjectOfType<T>() where T : Object =>
			Engine.Scene().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, prefab;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			AddComponent<RectTransform>();
			Engine.objects.Add(this);
		}

		// Every object carries a RectTransform, so scene and UI objects are alike.
		public Transform transform => (Transform)components[0];
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
			if (value) Engine.Wake(this);
			else foreach (var b in Tree().SelectMany(g => g.components).OfType<Behaviour>()) b.live = false;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>() => Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

		// Calls the method on every script of an active object; a script without it is passed over.
		public void SendMessage(string methodName, object value = null)
		{
			if (activeInHierarchy)
				foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Call(methodName, value);
		}

		internal IEnumerable<GameObject> Tree() => transform.children.ToList().SelectMany(c => c.gameObject.Tree()).Prepend(this);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position, localEulerAngles, localScale = new Vector3(1, 1, 1);
		internal Transform p;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get => p;
			set { p?.children.Remove(this); p = value; p?.children.Add(this); }
		}

		public Transform Find(string n) => children.FirstOrDefault(c => c.gameObject.name == n);

		public void SetSiblingIndex(int index)
		{
			p.children.Remove(this);
			p.children.Insert(index, this);
		}
	}

	public class RectTransform : Transform { }

	public class Behaviour : Component
	{
		bool on = true;
		internal bool awake, started, live;

		public bool enabled
		{
			get => on;
			set { on = value; if (value) Engine.Wake(gameObject); else live = false; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) => Engine.After(time, this, () => Call(methodName, null), methodName);
		public bool IsInvoking(string methodName) => Engine.Invoking(this, methodName);
		public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
		public static void print(object message) => Debug.Log(message);

		internal void Call(string method, object arg)
		{
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	/// <summary>
	/// The engine's part, for a host: steps frames on scaled time, presses keys, marks prefabs, starts afresh.
	/// </summary>
	public static class Engine
	{
		class Wait { public float due; public int frame; public bool endOfFrame; public Object owner; public Action act; public string invoke; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Wait> waits = new List<Wait>();
		static int frame;
		internal static int? sceneToLoad;

		/// <summary>One frame: Awake, OnEnable and Start for active objects, Update of enabled scripts, then due Invokes and coroutines.</summary>
		public static void Step(float deltaTime)
		{
			frame++;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var g in Scene().Where(g => g.transform.p == null)) Wake(g);
			foreach (var b in Scripts()) if (b.live && !b.destroyed && !b.started) { b.started = true; b.Call("Start", null); }
			foreach (var b in Scripts()) if (b.live && !b.destroyed && b.started) b.Call("Update", null);
			Resume(w => !w.endOfFrame && w.frame <= frame && w.due <= Time.time);
			Resume(w => w.endOfFrame);
			Input.down.Clear();
			Input.up.Clear();
			if (sceneToLoad is int index)
			{
				sceneToLoad = null;
				foreach (var g in Scene()) Object.Destroy(g);
				objects.RemoveAll(g => g.destroyed);
				SceneManager.Load(index);
			}
		}

		/// <summary>The key counts as pressed (or released) during the next frame.</summary>
		public static void Press(KeyCode key) => Input.down.Add(key);
		public static void Release(KeyCode key) => Input.up.Add(key);

		/// <summary>An object kept out of the scene, as an asset is: it runs no scripts until it is instantiated.</summary>
		public static void Prefab(GameObject go) => go.prefab = true;

		/// <summary>Destroys everything and starts again at scene 0, at time 0, with nothing pressed, opened or shown.</summary>
		public static void Reset()
		{
			objects.ForEach(g => Object.Destroy(g));
			objects.Clear();
			waits.Clear();
			(frame, sceneToLoad, Time.time, Time.timeScale) = (0, null, 0f, 1f);
			(Application.openedURL, Application.quitCalled) = (null, false);
			Advertisement.SetReadyForTest(false);
			Advertisement.shown.Clear();
			AndroidJavaObject.statics.Clear();
			SceneManager.Reset();
		}

		internal static List<GameObject> Scene() => objects.Where(g => !g.destroyed && !Root(g).prefab).ToList();

		static List<MonoBehaviour> Scripts() => Scene().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

		static GameObject Root(GameObject g)
		{
			var t = g.transform;
			while (t.p != null) t = t.p;
			return t.gameObject;
		}

		internal static void Wake(GameObject go)
		{
			if (!go || !go.activeInHierarchy || Root(go).prefab) return;
			foreach (var b in go.Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
			{
				if (!b.awake) { b.awake = true; b.Call("Awake", null); }
				if (b.enabled && !b.live) { b.live = true; b.Call("OnEnable", null); }
			}
		}

		internal static void After(float time, Object owner, Action act, string invoke = null) =>
			waits.Add(new Wait { due = Time.time + time, frame = frame + 1, owner = owner, act = act, invoke = invoke });

		internal static bool Invoking(Object owner, string invoke) => waits.Any(w => ReferenceEquals(w.owner, owner) && w.invoke == invoke);

		// Runs a coroutine to its next yield and keeps it waiting for what it yielded.
		internal static void Run(MonoBehaviour owner, IEnumerator routine)
		{
			if (!routine.MoveNext()) return;
			var wait = new Wait { frame = frame + 1, owner = owner, act = () => Run(owner, routine) };
			if (routine.Current is WaitForSeconds s) wait.due = Time.time + s.seconds;
			wait.endOfFrame = routine.Current is WaitForEndOfFrame;
			waits.Add(wait);
		}

		// An Invoke or coroutine whose object is destroyed is dropped.
		static void Resume(Func<Wait, bool> ready)
		{
			foreach (var w in waits.Where(ready).ToList())
			{
				waits.Remove(w);
				if (w.owner) w.act();
			}
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color green => new Color(0f, 1f, 0f);
		public static Color black => new Color(0f, 0f, 0f);
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
		public static int Clamp(int value, int min, int max) => Math.Clamp(value, min, max);
	}

	public static class Time
	{
		// Scaled time: deltaTime and time stand still while timeScale is 0.
		public static float deltaTime, time, timeScale = 1f;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public static Camera main => Engine.Scene().Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		// A plain perspective projection along +z from the camera's position; z is the depth.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var d = position - transform.position;
			var f = Screen.height / 2f / MathF.Tan(fieldOfView * MathF.PI / 360f);
			return new Vector3(Screen.width / 2f + d.x * f / d.z, Screen.height / 2f + d.y * f / d.z, d.z);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		bool visible;

		// A host sets what the cameras see; a change sends OnBecameVisible or OnBecameInvisible, as the engine does.
		public bool isVisible
		{
			get => visible;
			set { if (visible != value) { visible = value; gameObject.SendMessage(value ? "OnBecameVisible" : "OnBecameInvisible"); } }
		}
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public Vector3 force;
		public void AddForce(float x, float y, float z) => force += new Vector3(x, y, z);
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Animator : Behaviour { }
	public class AudioSource : Behaviour { }
	public class AudioListener : Behaviour { }
	public class Material : Object { }
	public class Sprite : Object { }

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key) => prefs.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static float GetFloat(string key) => prefs.TryGetValue(key, out var v) && v is float f ? f : 0f;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void DeleteKey(string key) => prefs.Remove(key);
		public static void DeleteAll() => prefs.Clear();
	}

	public enum KeyCode { C, F, Escape }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		// What was asked of the device, for a host to read: no browser opens and the process goes on.
		public static string openedURL;
		public static bool quitCalled;
		public static void LoadLevel(int index) => SceneManager.LoadScene(index);
		public static void OpenURL(string url) => openedURL = url;
		public static void Quit() => quitCalled = true;
	}

	public class PropertyAttribute : Attribute { }

	public class RangeAttribute : PropertyAttribute
	{
		public readonly float min, max;
		public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
		public string name;
	}

	public enum LoadSceneMode { Single }

	public static class SceneManager
	{
		// The build settings' scene list: 0 the intro, 1 the menu, 2 the game.
		public static string[] buildScenes = { "Intro", "MainMenu", "Game" };
		static int active;

		/// <summary>Raised after a load has destroyed the old scene's objects, for the host to create the new scene's.</summary>
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene() => new Scene { buildIndex = active, name = buildScenes[active] };

		// The load happens at the end of the frame, as in the engine.
		public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;
		public static void LoadScene(string sceneName) => LoadScene(Array.IndexOf(buildScenes, sceneName));

		internal static void Load(int index)
		{
			active = index;
			sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
		}

		internal static void Reset()
		{
			active = 0;
			sceneLoaded = null;
		}
	}
}
