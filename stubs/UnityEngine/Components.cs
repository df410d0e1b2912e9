// Stand-in for the Unity engine, not Unity's code: the transform, physics, animation, sound and
// rendering components, time, input, saved prefs, scene loads and logging, with only the members
// that src/ calls. Nothing is rendered, simulated or heard here: each component keeps what it is told.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>World position and rotation; the parent is only the object tree.</summary>
	public class Transform : Component
	{
		public Vector3 position;
		internal Quaternion rotation = Quaternion.identity;
		public Transform parent;

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		public Vector3 up => rotation * Vector3.up;

		public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);

		public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self);

		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			var q = Quaternion.Euler(eulers.x, eulers.y, eulers.z);
			rotation = relativeTo == Space.Self ? rotation * q : q * rotation;
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			var q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt(Vector3 worldPosition)
		{
			var d = worldPosition - position;
			if (d.magnitude == 0) return;
			float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
			float pitch = (float)(-Math.Asin(d.y / d.magnitude) * 180 / Math.PI);
			rotation = Quaternion.Euler(pitch, yaw, 0);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;

		/// <summary>A push over one 0.02 s physics step on a body of mass 1.</summary>
		public void AddForce(Vector3 force)
		{
			if (!isKinematic) velocity += force * Engine.Step;
		}
	}

	public class Collider : Behaviour { }

	public class SphereCollider : Collider { }

	public class CharacterController : Collider { }

	/// <summary>The other body of a collision.</summary>
	public class Collision
	{
		public Collision(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; }
		public Transform transform => gameObject.transform;
	}

	/// <summary>Keeps the state it was last asked to play.</summary>
	public class Animator : Behaviour
	{
		public string state;
		public void Play(string stateName) => state = stateName;
	}

	/// <summary>Nothing is heard here: it keeps that it plays.</summary>
	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void PlayDelayed(float delay) => isPlaying = true;
	}

	public class AudioClip : Object { }

	public class Texture2D : Object { }

	public class Material : Object
	{
		public Color color;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	/// <summary>No editor view here: each call prints what it draws.</summary>
	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere(Vector3 center, float radius) => Debug.Log("Gizmo sphere " + color + " at " + center + " radius " + radius);
		public static void DrawLine(Vector3 from, Vector3 to) => Debug.Log("Gizmo line " + color + " from " + from + " to " + to);
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time => (float)Engine.now;
		public static float timeScale { get; set; } = 1;
	}

	public static class Input
	{
		public static bool GetKeyDown(string name) => Engine.keys.Contains(name);
	}

	/// <summary>Saved as key=value lines in the file that the host names, so progress lasts between runs.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		static string file;

		internal static void Use(string path)
		{
			values.Clear();
			file = path;
			if (path != null && File.Exists(path))
				foreach (var line in File.ReadAllLines(path))
				{
					int i = line.IndexOf('=');
					if (i > 0) values[line.Substring(0, i)] = int.Parse(line.Substring(i + 1));
				}
		}

		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var v) ? v : defaultValue;

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>The scene changes at the end of the frame.</summary>
		public static void LoadLevel(int index) => Engine.pendingLoad = index;

		/// <summary>No browser here: prints the address.</summary>
		public static void OpenURL(string url) => Debug.Log("Open URL " + url);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
