// The start: plays Unity's part for the game's scripts. It loads the scene named on the command line
// (Menu when none), runs its first frame, then carries out a player's input, one command a line on
// standard input (see README); at the end of input PlayerPrefs are saved, as Unity does on quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Program
{
	public const float Step = 1f / 60;
	const BindingFlags Members = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;

	public static void Main(string[] args)
	{
		Load(args.Length > 0 ? args[0] : "Menu");
		for (string line; (line = Console.ReadLine()) != null; )
		{
			try { Run(line); }
			catch (Exception e) { Console.WriteLine("error: " + e.Message); }
		}
		PlayerPrefs.Save();
	}

	public static void Load(string scene)
	{
		Scenes.Register();
		Application.LoadLevel(scene);
		Application.RunFrame(Step);
	}

	// One command; what can't be carried out throws.
	public static void Run(string line)
	{
		string[] words = Regex.Matches(line, "\"([^\"]*)\"|\\S+").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		switch (words[0])
		{
			case "frames":
				for (int i = int.Parse(words[1]); i > 0; i--) Application.RunFrame(Step);
				break;
			case "key":
				Input.Release(Enum.Parse<KeyCode>(words[1]));
				break;
			case "send":
				Send(Find(words[1]), words[2], words.Skip(3).ToArray());
				break;
			case "set":
				Set(Find(words[1]), words[2], words[3]);
				break;
			case "dump":
				if (words.Length > 1) DumpComponents(Find(words[1]));
				else foreach (GameObject root in Application.objects.Where(g => g.transform.parent == null).ToList()) Dump(root, "");
				break;
			default:
				throw new Exception("unknown command: " + words[0]);
		}
	}

	static GameObject Find(string path)
	{
		return GameObject.Find(path) ?? throw new Exception("no active object at " + path);
	}

	// Calls the method on each component that has it, as NGUI, UGUI or the physics would.
	static void Send(GameObject target, string method, string[] args)
	{
		bool found = false;
		foreach (Component c in target.components.ToList())
			for (Type t = c.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(k => k.Name == method && k.GetParameters().Length == args.Length);
				if (m == null) continue;
				found = true;
				object[] values = m.GetParameters().Select((p, i) => Parse(args[i], p.ParameterType)).ToArray();
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, values, null);
				break;
			}
		if (!found) throw new Exception("no " + method + " with " + args.Length + " arguments on " + target.name);
	}

	static void Set(GameObject target, string member, string value)
	{
		string[] names = member.Split('.');
		Component c = target.components.FirstOrDefault(k => k.GetType().Name == names[0]) ?? throw new Exception("no " + names[0] + " on " + target.name);
		FieldInfo field = c.GetType().GetField(names[1], Members);
		PropertyInfo property = c.GetType().GetProperty(names[1], Members);
		if (field != null) field.SetValue(c, Parse(value, field.FieldType));
		else if (property?.GetSetMethod() != null) property.SetValue(c, Parse(value, property.PropertyType));
		else throw new Exception("no member " + member);
	}

	static object Parse(string text, Type type)
	{
		if (type == typeof(Collider)) return Find(text).GetComponent<Collider>();
		if (type.IsEnum) return Enum.Parse(type, text);
		if (type != typeof(Vector2) && type != typeof(Vector3) && type != typeof(Color)) return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		float[] v = text.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
		if (type == typeof(Color)) return new Color(v[0], v[1], v[2], v[3]);
		return type == typeof(Vector2) ? new Vector2(v[0], v[1]) : (object)new Vector3(v[0], v[1], v[2]);
	}

	// No renderer: the scene's objects, indented under their parents, with their labels' text.
	static void Dump(GameObject g, string indent)
	{
		string text = g.GetComponent<UILabel>()?.text ?? g.GetComponent<UnityEngine.UI.Text>()?.text;
		Console.WriteLine(indent + g.name + (g.activeSelf ? "" : " (inactive)") + (text == null ? "" : ": " + text.Replace("\n", "\\n")));
		for (int i = 0; i < g.transform.childCount; i++) Dump(g.transform.GetChild(i).gameObject, indent + "  ");
	}

	static void DumpComponents(GameObject g)
	{
		foreach (Component c in g.components)
		{
			Console.WriteLine(c.GetType().Name);
			foreach (FieldInfo f in c.GetType().GetFields(Members)) Console.WriteLine("  " + f.Name + " = " + Show(f.GetValue(c)));
			foreach (PropertyInfo p in c.GetType().GetProperties(Members).Where(p => p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object)))
				Console.WriteLine("  " + p.Name + " = " + Show(p.GetValue(c)));
		}
	}

	static string Show(object v)
	{
		if (v == null) return "null";
		if (v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return Convert.ToString(v, CultureInfo.InvariantCulture);
		if (v is UnityEngine.Object o) return o ? o.name : "null";
		if (v is IEnumerable e) return "[" + string.Join(", ", e.Cast<object>().Select(Show)) + "]";
		Type t = v.GetType();
		if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(KeyValuePair<,>)) return Show(t.GetProperty("Key").GetValue(v)) + ": " + Show(t.GetProperty("Value").GetValue(v));
		if (t.GetMethod("ToString", Type.EmptyTypes).DeclaringType == t) return v.ToString();
		return "{" + string.Join(", ", t.GetFields().Select(f => f.Name + " = " + Show(f.GetValue(v)))) + "}";
	}
}
