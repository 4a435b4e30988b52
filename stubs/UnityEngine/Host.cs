// Stand-in for the Unity engine's player loop, scene loading and message dispatch. The host program
// registers a builder for each scene, loads one and runs frames of fixed length. Physics is not
// simulated: the host delivers trigger and joint messages and says what the pointer is over.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		public const float Step = 0.02f;
		const double Eps = 1e-6;

		internal class Call { public MonoBehaviour owner; public string method; public double due; public IEnumerator body; public Object doomed; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Call> invokes = new List<Call>();
		static readonly List<Call> routines = new List<Call>();
		static readonly List<Call> destroys = new List<Call>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool building;
		internal static double time;
		internal static string pending;
		internal static Transform pointer;

		/// <summary>The loaded scene's name.</summary>
		public static string scene { get; private set; }
		/// <summary>Every line Debug.Log wrote; output, when set, gets each line as it is written.</summary>
		public static readonly List<string> log = new List<string>();
		public static Action<string> output;

		public static void Register(string sceneName, Action builder) { builders[sceneName] = builder; }

		/// <summary>
		/// Runs a builder with messages held until it has wired every field, then wakes the active
		/// objects it made.
		/// </summary>
		public static void Build(Action builder)
		{
			int first = objects.Count;
			building = true;
			try { builder(); } finally { building = false; }
			foreach (GameObject g in objects.Skip(first).Where(g => ReferenceEquals(g.transform.parent, null)).ToList()) Enable(g);
		}

		/// <summary>Destroys every object not kept by DontDestroyOnLoad, then builds the scene.</summary>
		public static void Load(string sceneName)
		{
			foreach (GameObject g in objects.Where(g => !g.transform.root.gameObject.kept).ToList()) Kill(g);
			scene = sceneName;
			Build(builders[sceneName]);
		}

		/// <summary>Keeps the object as a prefab: outside the scene, with no messages, until instantiated.</summary>
		public static GameObject Prefab(GameObject go) { go.prefab = true; return go; }

		/// <summary>The pointer goes down over target in the next frame.</summary>
		public static void Tap(Transform target) { pointer = target; Input.down = true; }

		/// <summary>Delivers a message such as OnTriggerEnter to every script on the object.</summary>
		public static void Send(GameObject go, string message, params object[] args)
		{
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>()) Invoke(mb, message, args);
		}

		public static void Print(string line)
		{
			log.Add(line);
			if (output != null) output(line);
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Step); i > 0; i--) Frame();
		}

		public static void Frame()
		{
			time += Step;
			foreach (MonoBehaviour mb in Running().Where(m => !m.started).ToList())
			{
				if (!Runs(mb)) continue;
				mb.started = true;
				Invoke(mb, "Start");
			}
			foreach (MonoBehaviour mb in Running().Where(m => m.started).ToList())
			{
				if (Runs(mb)) Invoke(mb, "Update");
			}
			Input.down = false;
			pointer = null;
			foreach (Call c in invokes.Where(Due).OrderBy(c => c.due).ToList())
			{
				invokes.Remove(c);
				if (!c.owner.destroyed) Invoke(c.owner, c.method);
			}
			foreach (Call c in routines.Where(Due).ToList())
			{
				if (routines.Contains(c)) Advance(c);
			}
			foreach (Call c in destroys.Where(Due).ToList())
			{
				destroys.Remove(c);
				Kill(c.doomed);
			}
			if (pending != null)
			{
				string next = pending;
				pending = null;
				Load(next);
			}
		}

		/// <summary>Destroys every object and forgets all timers: a fresh engine.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToList()) Kill(g);
			invokes.Clear(); routines.Clear(); destroys.Clear(); log.Clear();
			time = 0; pending = null; pointer = null; scene = null; Input.down = false;
		}

		static bool Due(Call c) { return c.due <= time + Eps; }
		static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy; }
		static IEnumerable<MonoBehaviour> Running()
		{
			return objects.Where(g => g.inScene && g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>());
		}

		internal static IEnumerable<GameObject> Tree(GameObject go)
		{
			return new[] { go }.Concat(go.transform.children.SelectMany(t => Tree(t.gameObject)));
		}
		internal static List<GameObject> ActiveTree(GameObject go) { return Tree(go).Where(g => g.activeInHierarchy).ToList(); }

		static bool Live(GameObject go) { return !building && go.inScene; }

		internal static void Enable(GameObject go)
		{
			if (!Live(go)) return;
			foreach (GameObject g in ActiveTree(go))
			{
				foreach (Component c in g.components.ToList()) Wake(c);
			}
		}

		internal static void Wake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (ReferenceEquals(mb, null) || !Live(c.gameObject) || mb.destroyed) return;
			if (!mb.awoken)
			{
				mb.awoken = true;
				Invoke(mb, "Awake");
			}
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Invoke(mb, "OnEnable");
		}

		internal static void Disable(List<GameObject> wasActive)
		{
			foreach (GameObject g in wasActive.Where(Live))
			{
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
				{
					routines.RemoveAll(r => r.owner == mb);
					if (mb.awoken && mb.enabled) Invoke(mb, "OnDisable");
				}
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Call c = new Call { owner = owner, body = body };
			routines.Add(c);
			Advance(c);
		}

		/// <summary>Runs a coroutine to its next yield: null waits a frame, WaitForSeconds its time.</summary>
		static void Advance(Call c)
		{
			if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy || !c.body.MoveNext())
			{
				routines.Remove(c);
				return;
			}
			WaitForSeconds wait = c.body.Current as WaitForSeconds;
			c.due = time + (wait == null ? Step : wait.seconds);
		}

		internal static void DestroyLater(Object obj, float t) { destroys.Add(new Call { doomed = obj, due = time + t }); }

		internal static void Kill(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (ReferenceEquals(go, null))
			{
				Component c = (Component)obj;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (GameObject g in Tree(go).ToList())
			{
				g.destroyed = true;
				objects.Remove(g);
				foreach (Component c in g.components) c.destroyed = true;
			}
			go.transform.parent = null;
		}

		/// <summary>
		/// Calls a method by name, public or not; false when the script has no such method. As with
		/// the engine's messages, an argument that isn't of the parameter's type fails the call.
		/// </summary>
		internal static bool Invoke(Component target, string name, params object[] args)
		{
			Type type = target.GetType();
			MethodInfo m;
			if (!methods.TryGetValue((type, name), out m))
			{
				for (Type t = type; m == null && t != null; t = t.BaseType)
				{
					m = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
				}
				methods[(type, name)] = m;
			}
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] values = ps.Select((p, i) => i >= args.Length ? p.DefaultValue : args[i]).ToArray();
			if (ps.Where((p, i) => values[i] != null && !p.ParameterType.IsInstanceOfType(values[i])).Any())
			{
				Print("[engine] failed to call " + type.Name + "." + name + ": wrong parameters");
				return true;
			}
			try { m.Invoke(target, values); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			return true;
		}

		/// <summary>
		/// Copies a hierarchy with every component's serialized fields; references that point inside
		/// the original point at the copies.
		/// </summary>
		internal static GameObject Copy(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CopyTree(original, null, map);
			root.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
			{
				for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					{
						if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
						{
							f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
						}
					}
				}
			}
			return root;
		}

		static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag, active = original.active };
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.euler = original.transform.euler;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
			{
				Component made = (Component)Activator.CreateInstance(c.GetType());
				copy.Attach(made);
				map[c] = made;
			}
			foreach (Transform child in original.transform.children) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object obj = value as Object;
			if (!ReferenceEquals(obj, null)) return map.TryGetValue(obj, out Object mapped) ? mapped : obj;
			Array array = value as Array;
			if (array == null || !typeof(Object).IsAssignableFrom(array.GetType().GetElementType())) return value;
			Array copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
			return copy;
		}
	}
}
