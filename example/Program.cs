// The start: a console host that does the Unity player's part through the engine stand-in. It
// builds each scene (Scenes.cs), runs frames, and passes on a player's clicks, keys and the
// physics' triggers and collisions, read from standard input, one command a line:
//   wait SECONDS               runs frames for that long
//   send OBJECT MESSAGE [ARG]  SendMessage on the named active object; an ARG naming another object
//                              arrives as its Collider, or as a Collision for OnCollisionEnter
//   key K                      presses a key for the next frame
//   show OBJECT                prints the object's state and its components' public fields
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

Engine.SceneBuilder = Scenes.Build;
Engine.UsePrefsFile("playerprefs.txt");
Engine.Load(0);
string line;
while ((line = Console.ReadLine()) != null)
{
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0 || words[0].StartsWith("#")) continue;
	Console.WriteLine("> " + string.Join(" ", words));
	try
	{
		switch (words[0])
		{
			case "wait": Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
			case "key": Engine.PressKey(words[1]); break;
			case "send": Send(words[1], words[2], words.Length > 3 ? words[3] : null); break;
			case "show": Show(words[1]); break;
			default: Console.WriteLine("unknown command: " + words[0]); break;
		}
	}
	catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
	{
		Console.WriteLine("usage: wait SECONDS | send OBJECT MESSAGE [ARG] | key K | show OBJECT");
	}
}

static void Send(string name, string message, string word)
{
	var target = GameObject.Find(name);
	if (target == null)
	{
		Console.WriteLine("no active object named " + name);
		return;
	}
	var other = word == null ? null : GameObject.Find(word);
	object arg = other == null ? word
		: message == "OnCollisionEnter" ? new Collision(other)
		: other.GetComponent<Collider>() ?? other.AddComponent<Collider>();
	target.SendMessage(message, arg);
}

static void Show(string name)
{
	var go = Engine.Find(name);
	if (go == null)
	{
		Console.WriteLine("no object named " + name);
		return;
	}
	Console.WriteLine(go.name + ": active " + go.activeSelf + (go.activeSelf && !go.activeInHierarchy ? " (parent hidden)" : "")
		+ ", position " + go.transform.position + ", heading " + go.transform.eulerAngles.y.ToString("0.##", CultureInfo.InvariantCulture) + ", tag " + go.tag);
	const BindingFlags members = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
	foreach (var c in go.GetComponents<Component>().Where(c => c is not Transform))
	{
		var type = c.GetType();
		var values = type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).Where(f => f.Name != "name").Select(f => f.Name + "=" + Format(f.GetValue(c)))
			.Concat(type.GetProperties(members).Where(p => p.GetIndexParameters().Length == 0).Select(p => p.Name + "=" + Format(p.GetValue(c))))
			.Concat(type.GetMethods(members).Where(m => m.Name.StartsWith("Get") && m.GetParameters().Length == 0).Select(m => m.Name + "()=" + Format(m.Invoke(c, null))));
		Console.WriteLine("  " + type.Name + ": " + string.Join(", ", values));
	}
}

static string Format(object value) => value switch
{
	null => "null",
	Component c => c.gameObject.name,
	UnityEngine.Object o when o.name != null => o.name,
	string s => "\"" + s + "\"",
	IDictionary d => "{" + string.Join(", ", d.Keys.Cast<object>().Select(k => k + ": " + Format(d[k]))) + "}",
	IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]",
	IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
	_ when value.GetType().IsClass => "{" + string.Join(", ", value.GetType().GetFields().Select(f => f.Name + "=" + Format(f.GetValue(value)))) + "}",
	_ => value.ToString()
};
