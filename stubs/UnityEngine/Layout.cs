// Stand-in for Unity's scene and prefab files (UnityEngine): builds objects from the plain layout
// text of player/Main.txt and src/Resources/*.txt. One object a line, two more spaces of indent make
// a child; "#Tag" sets the tag, "!" starts the object inactive, ": Comp(field=value; ...)" adds
// components and sets their fields. Values: numbers, true/false, text, @path (an object of the same
// file, path from its root, or its component of the field's type), $Name (a prefab from Resources),
// [a, b] lists, (x, y, z) vectors, and for onFinished the name of a method on the same object.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Builds GameObject trees from indented layout text in place of Unity's serialized scenes and
	/// prefabs. Load first creates every object and component and queues each field setting. It
	/// runs the settings only after the whole file is read, so an @ reference can point at an
	/// object on a later line. Nothing is woken here; LoadScene does that for scenes.
	/// </summary>
	internal static class Layout
	{
		private const BindingFlags InstanceMembers = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

		internal static List<GameObject> Load(string file, bool asset)
		{
			var roots = new List<GameObject>();
			var open = new List<KeyValuePair<int, GameObject>>();
			var settings = new List<Action>();
			string[] lines = File.ReadAllLines(file);
			for (int n = 0; n < lines.Length; n++)
			{
				string raw = lines[n].TrimEnd(), where = Path.GetFileName(file) + ":" + (n + 1);
				if (raw.Trim().Length == 0 || raw.Trim().StartsWith("#")) continue;
				int level = (raw.Length - raw.TrimStart(' ').Length) / 2;
				string content = raw.Trim();
				int colon = content.IndexOf(" : ", StringComparison.Ordinal);
				string head = colon < 0 ? content : content.Substring(0, colon);
				string[] tokens = head.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				var go = new GameObject(string.Join(" ", tokens.Where(t => t != "!" && !t.StartsWith("#"))))
				{
					isAsset = asset,
					activeSelfValue = !tokens.Contains("!"),
				};
				foreach (string t in tokens.Where(t => t.StartsWith("#"))) go.tag = t.Substring(1);
				while (open.Count > 0 && open[open.Count - 1].Key >= level) open.RemoveAt(open.Count - 1);
				if (open.Count == 0) roots.Add(go);
				else
				{
					Transform parent = open[open.Count - 1].Value.transform;
					go.transform.parentTransform = parent;
					parent.children.Add(go.transform);
				}
				open.Add(new KeyValuePair<int, GameObject>(level, go));
				GameObject root = open[0].Value;
				if (colon >= 0) AddComponents(go, root, roots, content.Substring(colon + 3), where, settings);
			}
			foreach (Action set in settings) set();
			return roots;
		}

		private static void AddComponents(GameObject go, GameObject root, List<GameObject> roots, string text, string where, List<Action> settings)
		{
			int pos = 0;
			while (pos < text.Length)
			{
				if (text[pos] == ' ') { pos++; continue; }
				int start = pos;
				while (pos < text.Length && text[pos] != ' ' && text[pos] != '(') pos++;
				string typeName = text.Substring(start, pos - start);
				string args = "";
				if (pos < text.Length && text[pos] == '(')
				{
					int close = Matching(text, pos);
					args = text.Substring(pos + 1, close - pos - 1);
					pos = close + 1;
				}
				Component c = typeName == "Transform" ? go.transform : null;
				if (c is null)
				{
					var copy = (Component)Activator.CreateInstance(FindType(typeName, where), true);
					copy.go = go;
					go.components.Add(copy);
					c = copy;
				}
				foreach (string arg in Split(args, ';'))
				{
					int eq = arg.IndexOf('=');
					if (eq < 0) throw new FormatException(where + ": expected field=value in " + typeName + "(" + args + ")");
					string field = arg.Substring(0, eq).Trim(), value = arg.Substring(eq + 1).Trim();
					Component target = c;
					settings.Add(() => Set(target, field, value, root, roots, where));
				}
			}
		}

		private static int Matching(string text, int open)
		{
			int depth = 0;
			bool quoted = false;
			for (int i = open; i < text.Length; i++)
			{
				char ch = text[i];
				if (ch == '"') quoted = !quoted;
				else if (quoted) continue;
				else if (ch == '(' || ch == '[') depth++;
				else if ((ch == ')' || ch == ']') && --depth == 0) return i;
			}
			throw new FormatException("unbalanced brackets in: " + text);
		}

		/// <summary>Splits at the separator where no bracket or quote is open.</summary>
		private static List<string> Split(string text, char separator)
		{
			var parts = new List<string>();
			int depth = 0, start = 0;
			bool quoted = false;
			for (int i = 0; i < text.Length; i++)
			{
				char ch = text[i];
				if (ch == '"') quoted = !quoted;
				else if (quoted) continue;
				else if (ch == '(' || ch == '[') depth++;
				else if (ch == ')' || ch == ']') depth--;
				else if (ch == separator && depth == 0) { parts.Add(text.Substring(start, i - start)); start = i + 1; }
			}
			parts.Add(text.Substring(start));
			return parts.Select(p => p.Trim()).Where(p => p.Length > 0).ToList();
		}

		private static Type FindType(string name, string where)
		{
			if (types.TryGetValue(name, out Type found)) return found;
			for (int attempt = 0; attempt < 2 && found == null; attempt++)
			{
				if (attempt == 1) Assembly.Load("Game");
				found = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
					.FirstOrDefault(t => (t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t));
			}
			if (found == null) throw new FormatException(where + ": no component type " + name);
			types[name] = found;
			return found;
		}

		private static void Set(Component c, string field, string value, GameObject root, List<GameObject> roots, string where)
		{
			// A Unity scene only restores serialized fields. Here any instance field is set,
			// private or not, with no SerializeField needed. A writable property is set through
			// its setter, so setter code runs while the layout loads.
			for (Type t = c.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(field, InstanceMembers);
				if (f != null) { f.SetValue(c, Parse(value, f.FieldType, c, root, roots, where)); return; }
				PropertyInfo p = t.GetProperty(field, InstanceMembers);
				if (p != null && p.CanWrite) { p.SetValue(c, Parse(value, p.PropertyType, c, root, roots, where)); return; }
			}
			throw new FormatException(where + ": " + c.GetType().Name + " has no field " + field);
		}

		private static object Parse(string text, Type type, Component owner, GameObject root, List<GameObject> roots, string where)
		{
			if (type == typeof(string)) return (text.StartsWith("\"") && text.EndsWith("\"") && text.Length > 1 ? text.Substring(1, text.Length - 2) : text).Replace("\\n", "\n");
			if (type == typeof(bool)) return bool.Parse(text);
			if (type.IsEnum) return Enum.Parse(type, text);
			if (type.IsPrimitive) return Convert.ChangeType(double.Parse(text, CultureInfo.InvariantCulture), type, CultureInfo.InvariantCulture);
			if (type == typeof(Vector3))
			{
				float[] v = Split(text.Trim('(', ')'), ',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
				return new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0f);
			}
			if (type.IsArray)
			{
				List<string> items = Split(text.Trim().TrimStart('[').TrimEnd(']'), ',');
				var array = Array.CreateInstance(type.GetElementType(), items.Count);
				for (int i = 0; i < items.Count; i++) array.SetValue(Parse(items[i], type.GetElementType(), owner, root, roots, where), i);
				return array;
			}
			if (type == typeof(List<EventDelegate>))
			{
				var list = new List<EventDelegate>();
				foreach (string method in Split(text.Trim().TrimStart('[').TrimEnd(']'), ','))
				{
					MonoBehaviour target = owner.gameObject.components.OfType<MonoBehaviour>().FirstOrDefault(mb =>
						mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Any(m => m.Name == method && m.GetParameters().Length == 0));
					if (target is null) throw new FormatException(where + ": no method " + method + " on " + owner.gameObject.name);
					list.Add(new EventDelegate(target, method));
				}
				return list;
			}
			if (typeof(Object).IsAssignableFrom(type))
			{
				GameObject go = text.StartsWith("$") ? Resources.Load(text.Substring(1)) as GameObject
					: text.StartsWith("@") ? Resolve(text.Substring(1), root, roots) : null;
				if (go is null) throw new FormatException(where + ": cannot find " + text);
				if (type == typeof(GameObject)) return go;
				Component c = go.GetComponent(type);
				if (c is null) throw new FormatException(where + ": " + text + " has no " + type.Name);
				return c;
			}
			throw new FormatException(where + ": cannot read a " + type.Name + " from " + text);
		}

		private static GameObject Resolve(string path, GameObject root, List<GameObject> roots)
		{
			if (path.Length == 0) return root;
			Transform t = root.transform.FindChild(path);
			if (t is null)
			{
				int slash = path.IndexOf('/');
				GameObject other = roots.FirstOrDefault(r => r.name == (slash < 0 ? path : path.Substring(0, slash)));
				t = other is null ? null : slash < 0 ? other.transform : other.transform.FindChild(path.Substring(slash + 1));
			}
			return t?.gameObject;
		}
	}
}
