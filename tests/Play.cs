using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the example's scenes on a fresh engine and reads them back.</summary>
static class Play
{
	public static void Load(int level, params (string key, int value)[] prefs)
	{
		Engine.Reset();
		Engine.SceneBuilder = Scenes.Build;
		foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
		Engine.Load(level);
	}

	/// <summary>Loads a part of a map and runs its first frame.</summary>
	public static void Part(int map, int part)
	{
		Load(map, (map == 1 ? "CurrentSceneOne" : "CurrentSceneTwo", part));
		Engine.Run(Engine.Step);
	}

	public static GameObject Obj(string name) => Engine.Find(name);
	public static T Get<T>(string name) => Engine.Find(name).GetComponent<T>();
	public static bool Shown(string name) => Engine.Find(name).activeInHierarchy;
	public static GameManager Manager => Get<GameManager>("GameManager");
	public static UIController UI => Get<UIController>("UIController");
	public static void Send(string name, string message, object arg = null) => Obj(name).SendMessage(message, arg);
	public static void Hit(string name, string message, string other) => Send(name, message, Get<Collider>(other));

	/// <summary>What the action prints.</summary>
	public static string Log(Action action)
	{
		var old = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try { action(); }
		finally { Console.SetOut(old); }
		return output.ToString();
	}
}
