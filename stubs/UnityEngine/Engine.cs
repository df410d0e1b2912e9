// Stand-in for the Unity engine, not Unity's code: objects, components, the frame loop and
// coroutines, with only the members that src/ and the other stand-ins call. Engine is the host's
// handle on it (example/ and tests) and is not part of Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// For the host only: registers the scene builder, loads scenes, runs frames at a fixed step of
	/// unscaled time, presses keys and resets everything between tests.
	/// </summary>
	public static class Engine
	{
		public const float Step = 0.02f;
		public static Action<int> SceneBuilder;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly HashSet<string> keys = new HashSet<string>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static double now;
		internal static int frame, pendingLoad = -1;
		internal static bool building;

		/// <summary>Saves PlayerPrefs in this key=value file; null keeps them in memory.</summary>
		public static void UsePrefsFile(string path) => PlayerPrefs.Use(path);

		public static void Reset()
		{
			Unload();
			PlayerPrefs.Use(null);
			now = 0; frame = 0; pendingLoad = -1;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			keys.Clear();
			Application.loadedLevel = 0;
		}

		/// <summary>Loads a scene at once: the old objects go, the builder makes the new ones, then Awake.</summary>
		public static void Load(int level)
		{
			Unload();
			Application.loadedLevel = level;
			building = true;
			try { SceneBuilder(level); }
			finally { building = false; }
			foreach (var go in objects.ToList())
				if (go.activeInHierarchy) go.Awaken();
		}

		static void Unload()
		{
			foreach (var go in objects) go.destroyed = true;
			objects.Clear();
			routines.Clear();
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / Step); n > 0; n--) Frame();
		}

		/// <summary>The key reads as pressed during the next frame.</summary>
		public static void PressKey(string key) => keys.Add(key);

		/// <summary>Any object of the scene by name, inactive ones too.</summary>
		public static GameObject Find(string name) => objects.FirstOrDefault(o => o.name == name);

		static void Frame()
		{
			frame++;
			Time.deltaTime = Step * Time.timeScale;
			now += Time.deltaTime;
			foreach (var b in Behaviours())
				if (!b.started && b.Running) { b.started = true; Call(b, "Start"); }
			foreach (var b in Behaviours())
				if (b.Running) Call(b, "Update");
			foreach (var c in routines.ToList())
			{
				if (c.owner != null && !(c.owner.Alive && c.owner.gameObject.activeInHierarchy)) c.stopped = true;
				if (c.stopped) routines.Remove(c);
				else if (c.frame < frame && now + 1e-6 >= c.resumeAt) c.Step();
			}
			keys.Clear();
			if (pendingLoad >= 0)
			{
				int level = pendingLoad;
				pendingLoad = -1;
				Load(level);
			}
		}

		static List<MonoBehaviour> Behaviours() => objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		internal static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out var m))
				methods[(type, name)] = m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return m;
		}

		/// <summary>Calls a script's method by name, as the engine does; what it throws is logged.</summary>
		internal static object Call(object target, string name, object arg = null)
		{
			var m = Method(target.GetType(), name);
			if (m == null) return null;
			var p = m.GetParameters();
			if (p.Length == 1 && arg is IConvertible && p[0].ParameterType.IsPrimitive)
				arg = Convert.ChangeType(arg, p[0].ParameterType, CultureInfo.InvariantCulture);
			try { return m.Invoke(target, p.Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Report(e.InnerException); return null; }
		}

		internal static void Report(Exception e) => Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
		{
			var c = new Coroutine { owner = owner, routine = routine, name = name };
			routines.Add(c);
			c.Step();
			return c;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int frame;
		internal bool stopped;

		/// <summary>Runs the routine up to its next yield: WaitForSeconds waits scaled time, anything else a frame.</summary>
		internal void Step()
		{
			bool more = false;
			try { more = routine.MoveNext(); }
			catch (Exception e) { Engine.Report(e); }
			if (!more || stopped)
			{
				stopped = true;
				Engine.routines.Remove(this);
				return;
			}
			frame = Engine.frame;
			resumeAt = Engine.now + (routine.Current is WaitForSeconds w ? w.seconds : 0);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => o is not null && !o.destroyed;

		/// <summary>A GameObject leaves the scene with its children; a component leaves its object.</summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject go)
			{
				foreach (var child in go.Children) Destroy(child);
				go.destroyed = true;
				Engine.objects.Remove(go);
			}
			else if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		public static void Destroy(Object obj, float t) => Engine.Start(null, DestroyLater(obj, t), null);

		static IEnumerator DestroyLater(Object obj, float t)
		{
			yield return new WaitForSeconds(t);
			Destroy(obj);
		}

		/// <summary>A copy of a GameObject with copies of its components.</summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			var source = original as GameObject;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, active = source.active };
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			foreach (var c in source.components.Skip(1))
			{
				var k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				if (k is MonoBehaviour b) b.awoken = b.started = false;
				copy.components.Add(k);
			}
			if (copy.activeInHierarchy) copy.Awaken();
			return copy as T;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool isStatic;
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
			if (value && activeInHierarchy && !Engine.building) Awaken();
		}

		/// <summary>Calls Awake once on each script of this object and of its active children.</summary>
		internal void Awaken()
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Wake();
			foreach (var child in Children)
				if (child.activeInHierarchy) child.Awaken();
		}

		internal List<GameObject> Children => Engine.objects.Where(o => o.transform.parent == transform).ToList();

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public T GetComponentInParent<T>()
		{
			for (var t = transform; t != null; t = t.parent)
			{
				var c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour b && !Engine.building && activeInHierarchy) b.Wake();
			return c;
		}

		/// <summary>Calls the method on each script of this object; one that returns IEnumerator runs as a coroutine.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
			{
				if (Engine.Method(b.GetType(), methodName) == null) continue;
				received = true;
				if (Engine.Call(b, methodName, value) is IEnumerator routine) Engine.Start(b, routine, methodName);
			}
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

		internal static T[] FindObjectsOfType<T>() => Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
		internal bool Alive => !destroyed && !gameObject.destroyed;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal bool Running => Alive && enabled && gameObject.activeInHierarchy;

		/// <summary>Calls the script's Awake, once.</summary>
		internal void Wake()
		{
			if (awoken) return;
			awoken = true;
			Engine.Call(this, "Awake");
		}

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.Start(this, routine, null);

		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			if (Engine.Call(this, methodName, value) is IEnumerator routine) return Engine.Start(this, routine, methodName);
			Debug.Log("Coroutine '" + methodName + "' couldn't be started!");
			return null;
		}

		/// <summary>Stops every routine started by this name on this behaviour.</summary>
		public void StopCoroutine(string methodName)
		{
			foreach (var c in Engine.routines)
				if (c.owner == this && c.name == methodName) c.stopped = true;
		}

		public void StopCoroutine(Coroutine routine) => routine.stopped = true;

		public void Invoke(string methodName, float time) => Engine.Start(this, InvokeLater(methodName, time), null);

		IEnumerator InvokeLater(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Call(this, methodName);
		}
	}
}
