// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform. Unity is not rebuilt; this keeps only what the scripts call, and the
// host program drives it through UnityEngine.Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string mName;
		internal bool destroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		// A destroyed object compares equal to null and tests false, as in Unity.
		public static bool operator ==(Object a, Object b) { return Alive(a) ? ReferenceEquals(a, b) : !Alive(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// A Component passed as original fails this cast, unlike Unity, which copies the
			// component's whole object and returns the matching component of the copy.
			GameObject copy = Host.Copy((GameObject)(Object)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Enable(copy);
			return (T)(Object)copy;
		}
		public static void Destroy(Object obj, float t = 0) { Host.DestroyLater(obj, t); }
		public static void DestroyImmediate(Object obj) { Host.Kill(obj); }
		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object
		{
			return Host.objects.Where(g => g.inScene && (includeInactive || g.activeInHierarchy)).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
		public static void DontDestroyOnLoad(Object obj)
		{
			// A child object marks the root of its hierarchy as kept, unlike Unity, which only
			// accepts root objects and ignores a child with a warning.
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.transform.root.gameObject.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, prefab, kept;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.objects.Add(this);
		}
		internal void Attach(Component c) { c.gameObject = this; components.Add(c); }
		internal bool inScene { get { return !destroyed && !transform.root.gameObject.prefab; } }

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (ReferenceEquals(transform.parent, null) || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Awake/OnEnable of the newly active hierarchy run before this returns; OnDisable runs for
		/// what goes inactive, and its coroutines stop.
		/// </summary>
		public void SetActive(bool value)
		{
			if (active == value) return;
			if (value)
			{
				active = true;
				Host.Enable(this);
				return;
			}
			List<GameObject> before = Host.ActiveTree(this);
			active = false;
			Host.Disable(before);
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T));
			Attach(c);
			if (activeInHierarchy) Host.Wake(c);
			return c;
		}
		public T GetComponent<T>() { return GetComponents<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return Host.Tree(this).Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
		public static GameObject Find(string name) { return Host.objects.FirstOrDefault(g => g.name == name && g.inScene && g.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public bool CompareTag(string tag) { return gameObject.tag == tag; }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { Host.invokes.Add(new Host.Call { owner = this, method = methodName, due = Host.time + time }); }
		public void StartCoroutine(IEnumerator routine) { Host.StartCoroutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>
	/// Positions add up through the parents; rotation is kept as Euler angles.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		Transform mParent;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 euler;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			// Parent rotation and scale are ignored, unlike Unity, where a child's world position
			// turns and scales with its parent.
			get { return ReferenceEquals(mParent, null) ? localPosition : mParent.position + localPosition; }
			set { localPosition = ReferenceEquals(mParent, null) ? value : value - mParent.position; }
		}
		public Quaternion rotation { get { return new Quaternion { euler = euler }; } set { euler = value.euler; } }
		public Transform parent
		{
			get { return mParent; }
			set
			{
				if (!ReferenceEquals(mParent, null)) mParent.children.Remove(this);
				// Setting parent keeps localPosition, so the world position moves with the new
				// parent, unlike Unity's parent setter, which keeps the world position.
				mParent = value;
				if (!ReferenceEquals(value, null)) value.children.Add(this);
			}
		}
		internal Transform root { get { return ReferenceEquals(mParent, null) ? this : mParent.root; } }
		public void Rotate(Vector3 eulers) { euler += eulers; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}
}
