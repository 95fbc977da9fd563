// Stand-in for the Unity engine's player loop (UnityEngine): the scene, the life cycle as Unity runs
// it (Awake when an object first becomes active, Start before its first Update, Update every frame),
// messages found by name, Invoke, coroutines, Instantiate as a deep copy, Destroy at the end of the
// frame and Find by name, path and tag. A host (the player) loads a layout and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		private class Invocation { public MonoBehaviour target; public string method; public double due; }

		internal class Routine
		{
			public MonoBehaviour owner; public string name; public IEnumerator body;
			public double resumeAt; public long resumeFrame; public Routine waitFor; public bool done;
		}

		private const double Epsilon = 1e-6;
		private const BindingFlags InstanceMembers = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		private static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

		private static List<GameObject> roots;
		private static List<Invocation> invocations;
		private static List<Routine> routines;
		private static List<Object> destroyQueue;
		private static List<string> errors;
		private static TextWriter output;
		private static long frameCount;
		internal static bool quitRequested;

		internal static List<GameObject> Roots => roots ??= new List<GameObject>();
		private static List<Invocation> Invocations => invocations ??= new List<Invocation>();
		private static List<Routine> Routines => routines ??= new List<Routine>();
		private static List<Object> DestroyQueue => destroyQueue ??= new List<Object>();

		/// <summary>Where the stand-ins print what the game does (URLs, sounds, ads, logs).</summary>
		public static TextWriter Out { get => output ?? Console.Out; set => output = value; }
		/// <summary>Errors and exceptions logged so far, as Unity's console would show them.</summary>
		public static List<string> Errors => errors ??= new List<string>();
		/// <summary>True once Application.Quit was called.</summary>
		public static bool QuitRequested => quitRequested;
		public static IEnumerable<GameObject> SceneRoots => Roots.ToArray();

		public static void Print(string line) => Out.WriteLine(line);

		internal static void LogError(string message)
		{
			Errors.Add(message);
			Print("error: " + message);
		}

		/// <summary>Loads a layout file as the scene and wakes its active objects.</summary>
		public static void LoadScene(string path)
		{
			List<GameObject> loaded = Layout.Load(path, false);
			Roots.AddRange(loaded);
			foreach (GameObject go in loaded) Wake(go);
		}

		/// <summary>One frame: Start for new behaviours, Update, due Invokes and coroutines, then the
		/// destroys asked for during the frame.</summary>
		public static void Frame()
		{
			frameCount++;
			Time.now += Time.deltaTime;
			List<MonoBehaviour> behaviours = ActiveBehaviours();
			foreach (MonoBehaviour mb in behaviours)
			{
				if (mb.started || mb.destroyed || !mb.enabled || !mb.gameObject.activeInHierarchy) continue;
				mb.started = true;
				Call(mb, "Start", false, null, false);
			}
			foreach (MonoBehaviour mb in behaviours)
			{
				if (mb.started && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "Update", false, null, false);
			}
			RunInvocations();
			RunRoutines();
			ProcessDestroys();
		}

		/// <summary>Runs frames until the given seconds of game time have passed.</summary>
		public static void RunFor(float seconds)
		{
			double end = Time.now + seconds;
			while (Time.now + Epsilon < end && !quitRequested) Frame();
		}

		/// <summary>Sends a message to every active script in the scene (OnApplicationQuit, ...).</summary>
		public static void SendToAll(string methodName, bool hasArg, object arg)
		{
			foreach (MonoBehaviour mb in ActiveBehaviours())
			{
				if (!mb.destroyed) Call(mb, methodName, hasArg, arg, false);
			}
		}

		// ---- scene graph ----

		internal static IEnumerable<GameObject> SceneObjects(bool activeOnly)
		{
			var stack = new Stack<GameObject>(Roots.AsEnumerable().Reverse());
			while (stack.Count > 0)
			{
				GameObject go = stack.Pop();
				if (go.destroyed || (activeOnly && !go.activeSelf)) continue;
				yield return go;
				for (int i = go.transform.children.Count - 1; i >= 0; i--) stack.Push(go.transform.children[i].go);
			}
		}

		private static List<MonoBehaviour> ActiveBehaviours() =>
			SceneObjects(true).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();

		private static IEnumerable<GameObject> Subtree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToArray())
				foreach (GameObject g in Subtree(child.go)) yield return g;
		}

		internal static string PathOf(GameObject go) =>
			go.transform.parent is null ? go.name : PathOf(go.transform.parent.go) + "/" + go.name;

		internal static GameObject Find(string name)
		{
			if (!name.Contains("/")) return SceneObjects(true).FirstOrDefault(go => go.name == name);
			bool fromRoot = name.StartsWith("/");
			string path = name.Trim('/');
			return SceneObjects(true).FirstOrDefault(go =>
			{
				string p = PathOf(go);
				return p == path || (!fromRoot && p.EndsWith("/" + path));
			});
		}

		internal static GameObject FindWithTag(string tag) => SceneObjects(true).FirstOrDefault(go => go.tag == tag);
		internal static GameObject[] FindAllWithTag(string tag) => SceneObjects(true).Where(go => go.tag == tag).ToArray();

		internal static void SetParent(Transform t, Transform parent)
		{
			bool wasActive = t.go.activeInHierarchy;
			if (t.parentTransform is null) Roots.Remove(t.go); else t.parentTransform.children.Remove(t);
			t.parentTransform = parent;
			if (!(parent is null)) parent.children.Add(t);
			else if (!t.go.isAsset) Roots.Add(t.go);
			ActiveChanged(t.go, wasActive);
		}

		internal static void ActiveChanged(GameObject go, bool wasActive)
		{
			bool isActive = go.activeInHierarchy;
			if (isActive == wasActive) return;
			if (isActive) { Wake(go); return; }
			foreach (GameObject g in Subtree(go))
			{
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
				{
					StopCoroutines(mb);
					if (mb.awoken && mb.enabled) Call(mb, "OnDisable", false, null, false);
				}
			}
		}

		/// <summary>Awake (first time) or OnEnable for the scripts of the active part of a subtree.</summary>
		private static void Wake(GameObject go)
		{
			foreach (GameObject g in Subtree(go))
			{
				if (g.destroyed || !g.activeInHierarchy) continue;
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
				{
					if (!mb.awoken)
					{
						mb.awoken = true;
						Call(mb, "Awake", false, null, false);
					}
					if (mb.enabled && !mb.destroyed && g.activeInHierarchy) Call(mb, "OnEnable", false, null, false);
				}
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b is MonoBehaviour mb && mb.awoken && mb.gameObject.activeInHierarchy)
				Call(mb, mb.enabled ? "OnEnable" : "OnDisable", false, null, false);
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = go;
			go.components.Add(c);
			// Only Awake runs here, and only when the object is active. Unity also calls OnEnable
			// straight after it, which this stub skips. On an inactive object nothing runs, and
			// Wake later gives both Awake and OnEnable once the object becomes active.
			if (c is MonoBehaviour mb && go.activeInHierarchy)
			{
				mb.awoken = true;
				Call(mb, "Awake", false, null, false);
			}
			return c;
		}

		// ---- Instantiate and Destroy ----

		internal static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject clone = CloneTree(source, map);
			clone.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map.ToList())
				if (pair.Key is Component) CopySerialized(pair.Key, pair.Value, pair.Key.GetType(), typeof(Object), map);
			Roots.Add(clone);
			Wake(clone);
			return original is Component ? map[original] : clone;
		}

		private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			var clone = new GameObject(source.name) { tag = source.tag, activeSelfValue = source.activeSelf };
			map[source] = clone;
			map[source.transform] = clone.transform;
			foreach (Component c in source.components.Skip(1))
			{
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.go = clone;
				clone.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children)
			{
				GameObject childClone = CloneTree(child.go, map);
				childClone.transform.parentTransform = clone.transform;
				clone.transform.children.Add(childClone.transform);
			}
			return clone;
		}

		/// <summary>Copies what Unity serializes: public and [SerializeField] fields, references into
		/// the copied hierarchy pointed at the copies, other references kept.</summary>
		private static void CopySerialized(object from, object to, Type type, Type stop, Dictionary<Object, Object> map)
		{
			for (Type t = type; t != null && t != stop && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(InstanceMembers))
				{
					if (f.IsInitOnly || f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
					if (TryCloneValue(f.GetValue(from), f.FieldType, map, out object value)) f.SetValue(to, value);
				}
			}
		}

		private static bool TryCloneValue(object value, Type type, Dictionary<Object, Object> map, out object result)
		{
			result = value;
			if (value is null || value is string || type.IsValueType) return true;
			if (value is Object o) { result = map.TryGetValue(o, out Object m) ? m : o; return true; }
			if (value is Array array)
			{
				Type element = type.GetElementType();
				var copy = Array.CreateInstance(element, array.Length);
				for (int i = 0; i < array.Length; i++)
					if (TryCloneValue(array.GetValue(i), element, map, out object e)) copy.SetValue(e, i);
				result = copy;
				return true;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type element = type.GetGenericArguments()[0];
				var copy = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
					if (TryCloneValue(item, element, map, out object e)) copy.Add(e);
				result = copy;
				return true;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false))
			{
				object copy = Activator.CreateInstance(value.GetType(), true);
				CopySerialized(value, copy, value.GetType(), typeof(object), map);
				result = copy;
				return true;
			}
			return false;
		}

		internal static void QueueDestroy(Object obj)
		{
			if (!DestroyQueue.Contains(obj)) DestroyQueue.Add(obj);
		}

		private static void ProcessDestroys()
		{
			while (DestroyQueue.Count > 0)
			{
				Object obj = DestroyQueue[0];
				DestroyQueue.RemoveAt(0);
				if (obj.destroyed) continue;
				if (obj is GameObject go)
				{
					if (go.transform.parentTransform is null) Roots.Remove(go); else go.transform.parentTransform.children.Remove(go.transform);
					foreach (GameObject g in Subtree(go))
					{
						g.destroyed = true;
						foreach (Component c in g.components) Forget(c);
					}
				}
				else if (obj is Component c && !(c is Transform))
				{
					// A Transform never reaches here: Destroy on it is dropped silently, where
					// Unity refuses with an error.
					c.go.components.Remove(c);
					Forget(c);
				}
			}
		}

		/// <summary>
		/// Destroying only flags the component and cancels its Invokes and coroutines. Unlike
		/// Unity, neither OnDisable nor OnDestroy is called on a destroyed script.
		/// </summary>
		private static void Forget(Component c)
		{
			c.destroyed = true;
			Invocations.RemoveAll(i => i.target == (object)c);
			if (c is MonoBehaviour mb) StopCoroutines(mb);
		}

		// ---- messages, Invoke, coroutines ----

		/// <summary>The method by name on the most derived type first, private ones too: with an
		/// argument the one-parameter overload that takes it, else the parameterless one.</summary>
		private static MethodInfo FindMethod(Type type, string name, bool hasArg, object arg)
		{
			string key = type.FullName + ":" + name + ":" + (hasArg ? (arg?.GetType().FullName ?? "null") : "-");
			if (methodCache.TryGetValue(key, out MethodInfo cached)) return cached;
			MethodInfo found = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
			{
				MethodInfo[] candidates = t.GetMethods(InstanceMembers).Where(m => m.Name == name).ToArray();
				if (hasArg)
					found = candidates.FirstOrDefault(m => m.GetParameters().Length == 1 &&
						(arg is null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(arg)));
				found ??= candidates.FirstOrDefault(m => m.GetParameters().Length == 0);
			}
			methodCache[key] = found;
			return found;
		}

		private static object Call(MonoBehaviour target, string name, bool hasArg, object arg, bool mustExist)
		{
			MethodInfo m = FindMethod(target.GetType(), name, hasArg, arg);
			if (m == null)
			{
				if (mustExist) LogError("Trying to call method " + target.GetType().Name + "." + name + " that does not exist");
				return null;
			}
			try
			{
				return m.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null);
			}
			catch (TargetInvocationException e)
			{
				LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + target.GetType().Name + "." + name + "\n" + e.InnerException.StackTrace);
				return null;
			}
		}

		internal static bool SendMessage(GameObject go, string name, bool hasArg, object arg, bool requireReceiver)
		{
			bool received = false;
			if (go.activeInHierarchy)
			{
				foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
				{
					if (mb.destroyed || FindMethod(mb.GetType(), name, hasArg, arg) == null) continue;
					received = true;
					Call(mb, name, hasArg, arg, true);
				}
			}
			if (!received && requireReceiver) LogError("SendMessage " + name + " has no receiver on " + PathOf(go) + "!");
			return received;
		}

		internal static void BroadcastMessage(GameObject go, string name, bool hasArg, object arg)
		{
			bool received = false;
			foreach (GameObject g in Subtree(go))
				if (g.activeInHierarchy) received |= SendMessage(g, name, hasArg, arg, false);
			if (!received) LogError("BroadcastMessage " + name + " has no receiver on " + PathOf(go) + "!");
		}

		internal static void Invoke(MonoBehaviour target, string method, float time)
		{
			if (FindMethod(target.GetType(), method, false, null) == null) LogError("Trying to Invoke method: " + target.GetType().Name + "." + method + " couldn't be called.");
			else Invocations.Add(new Invocation { target = target, method = method, due = Time.now + time });
		}

		private static void RunInvocations()
		{
			List<Invocation> due = Invocations.Where(i => i.due <= Time.now + Epsilon).OrderBy(i => i.due).ToList();
			foreach (Invocation i in due)
			{
				Invocations.Remove(i);
				if (!i.target.destroyed) Call(i.target, i.method, false, null, true);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, string name, bool hasArg, object arg)
		{
			MethodInfo m = FindMethod(owner.GetType(), name, hasArg, arg);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				LogError("Coroutine '" + name + "' couldn't be started on " + owner.GetType().Name + "!");
				return null;
			}
			var body = (IEnumerator)Call(owner, name, hasArg, arg, true);
			return body == null ? null : StartCoroutine(owner, name, body);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, string name, IEnumerator body)
		{
			var r = new Routine { owner = owner, name = name, body = body };
			Routines.Add(r);
			Advance(r);
			return new Coroutine(r);
		}

		private static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Routine r in Routines)
				if (r.owner == (object)owner) r.done = true;
		}

		private static void Advance(Routine r)
		{
			try
			{
				if (!r.body.MoveNext()) { r.done = true; return; }
			}
			catch (Exception e)
			{
				r.done = true;
				LogError(e.GetType().Name + ": " + e.Message + " in coroutine " + r.owner.GetType().Name + "." + r.name + "\n" + e.StackTrace);
				return;
			}
			r.resumeFrame = frameCount + 1;
			// Only WaitForSeconds and a yielded Coroutine delay a routine past the next frame. Any
			// other yielded value resumes it next frame, including a bare IEnumerator that Unity
			// would run as a nested coroutine.
			r.resumeAt = r.body.Current is WaitForSeconds w ? Time.now + w.seconds : Time.now;
			r.waitFor = (r.body.Current as Coroutine)?.routine;
		}

		private static void RunRoutines()
		{
			foreach (Routine r in Routines.ToArray())
			{
				if (r.done || r.owner.destroyed || frameCount < r.resumeFrame || Time.now + Epsilon < r.resumeAt) continue;
				if (r.waitFor != null && !r.waitFor.done) continue;
				Advance(r);
			}
			Routines.RemoveAll(r => r.done);
		}
	}
}
