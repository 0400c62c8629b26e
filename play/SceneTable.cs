using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// What the missing scene files held that a script needs, read from scenes.txt: under a [SCENES] heading (a pattern of
/// scene names), one row an object: its name (a pattern for objects made on demand; PARENT/NAME for a child), then its
/// settings (pos=, rot=, tag=, inactive), then each component (Type, or -Type to start it disabled) with its fields.
/// </summary>
public class SceneTable
{
	record Row(Regex Scenes, string Name, Regex Pattern, string[] Tokens);

	readonly List<Row> rows = new List<Row>();
	static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

	static SceneTable()
	{
		foreach (var assembly in new[] { typeof(GameObject).Assembly, typeof(ClickHandler).Assembly })
			foreach (var type in assembly.GetTypes())
				if (typeof(Component).IsAssignableFrom(type)) types[type.Name] = type;
	}

	public SceneTable()
	{
		using var stream = typeof(SceneTable).Assembly.GetManifestResourceStream("scenes.txt");
		Regex scenes = null;
		foreach (var raw in new StreamReader(stream).ReadToEnd().Split('\n'))
		{
			string line = raw.Split('#')[0].Trim();
			if (line.Length == 0) continue;
			if (line.StartsWith("[")) { scenes = Anchored(line.Substring(1, line.Length - 2)); continue; }
			var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			bool literal = Regex.IsMatch(words[0], @"^[\w/]+$");
			rows.Add(new Row(scenes, words[0], literal ? null : Anchored(words[0]), words.Skip(1).ToArray()));
		}
	}

	static Regex Anchored(string pattern) => new Regex("^(?:" + pattern + ")$");

	IEnumerable<Row> RowsOf(string scene) => rows.Where(r => r.Scenes.IsMatch(scene));

	/// <summary>Makes the objects the scene's rows name, as the scene file did; the rest are made when asked for.</summary>
	public void Compose(string scene)
	{
		foreach (var name in RowsOf(scene).Where(r => r.Pattern == null).Select(r => r.Name).Distinct().ToList())
		{
			int slash = name.LastIndexOf('/');
			var go = new GameObject(name.Substring(slash + 1));
			if (slash > 0) go.transform.parent = GameObject.Find(name.Substring(0, slash).Split('/').Last()).transform;
			Engine.Build(go, g => Apply(g, scene, name));
		}
	}

	/// <summary>Gives an object made on demand what the rows of this scene say of its name.</summary>
	public void Decorate(GameObject go, string scene) => Apply(go, scene, go.name);

	void Apply(GameObject go, string scene, string name)
	{
		foreach (var row in RowsOf(scene))
		{
			Match match = row.Pattern?.Match(name);
			if (row.Pattern == null ? row.Name != name : !match.Success) continue;
			object target = go;
			foreach (var raw in row.Tokens)
			{
				string token = match == null ? raw : match.Result(raw);
				token = token.Replace("%scene", scene);
				int eq = token.IndexOf('=');
				if (eq > 0) Set(go, target, token.Substring(0, eq), token.Substring(eq + 1));
				else if (token == "inactive") go.SetActive(false);
				else target = Attach(go, token);
			}
		}
	}

	static Component Attach(GameObject go, string token)
	{
		bool off = token.StartsWith("-");
		if (!types.TryGetValue(token.TrimStart('-'), out var type)) throw new InvalidDataException($"scenes.txt: no component {token}");
		var c = go.GetComponents<Component>().FirstOrDefault(x => x.GetType() == type) ?? go.AddComponent(type);
		if (off) Set(go, c, "enabled", "false");
		return c;
	}

	static void Set(GameObject go, object target, string key, string value)
	{
		if (target is GameObject)
			switch (key)
			{
				case "pos": go.transform.localPosition = (Vector3)Parse(typeof(Vector3), value); return;
				case "rot": go.transform.localEulerAngles = (Vector3)Parse(typeof(Vector3), value); return;
				case "tag": go.tag = value; return;
			}
		if (key == "onClick" && target is UnityEngine.UI.Button button)
		{
			var parts = value.Split('.');
			button.onClick.AddListener(() => GameObject.Find(parts[0])?.SendMessage(parts[1]));
			return;
		}
		const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		var type = target.GetType();
		var field = type.GetField(key, all);
		if (field != null) { field.SetValue(target, Parse(field.FieldType, value)); return; }
		var property = type.GetProperty(key, all) ?? throw new InvalidDataException($"scenes.txt: {type.Name} has no {key}");
		property.SetValue(target, Parse(property.PropertyType, value));
	}

	static object Parse(Type type, string value)
	{
		if (type == typeof(Vector3))
		{
			var p = value.Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
			return new Vector3(p[0], p[1], p[2]);
		}
		if (type.IsEnum) return Enum.Parse(type, value);
		if (type == typeof(AudioClip) || type == typeof(Sprite) || type == typeof(Texture)) return Activator.CreateInstance(type, value);
		if (type == typeof(GameObject)) return GameObject.Find(value);
		if (typeof(Component).IsAssignableFrom(type)) return GameObject.Find(value).GetComponent(type);
		return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
	}

	/// <summary>In a stage or the ending, a clicked object that has no handler of its own carries ClickHandler.</summary>
	public static void GiveClickHandler(GameObject go, string scene)
	{
		if (Regex.IsMatch(scene, @"^(Stage\d\d|Ending)$") && go.GetComponents<IEventSystemHandler>().Length == 0)
			go.AddComponent<ClickHandler>();
	}

	/// <summary>A component's state for `show`: its enabled flag and its public values.</summary>
	public static string State(Component c)
	{
		var parts = new List<string>();
		foreach (var member in c.GetType().GetMembers(BindingFlags.Instance | BindingFlags.Public))
		{
			if (member.DeclaringType == typeof(Component) || member.DeclaringType == typeof(UnityEngine.Object)) continue;
			object value = member switch
			{
				FieldInfo f => f.GetValue(c),
				PropertyInfo p when p.GetIndexParameters().Length == 0 && p.Name != "onClick" => p.GetValue(c),
				_ => null,
			};
			if (value is Material m) value = $"{m.color} {m.mainTexture}";
			if (value != null) parts.Add($"{member.Name}={value}");
		}
		if (c is Animator)
			foreach (var kv in (Dictionary<string, bool>)typeof(Animator).GetField("bools", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(c))
				parts.Add($"{kv.Key}={kv.Value}");
		return string.Join(", ", parts);
	}
}
