// Stand-in for the Unity engine (UnityEngine): the object model the game's scripts are written
// against (Object, GameObject, Component, Transform, Behaviour, MonoBehaviour, BoxCollider and the
// inspector attributes). The life cycle behind it is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }

	public class Object
	{
		internal bool destroyed;
		private string objectName = "";

		public virtual string name { get => objectName; set => objectName = value; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) { if (!(obj is null)) Engine.QueueDestroy(obj); }

		public static Object Instantiate(Object original) => Engine.Instantiate(original);

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
		public override bool Equals(object o) => o is Object other ? this == other : (o is null && destroyed);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isAsset;
		internal bool activeSelfValue = true;
		private string tagValue = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { go = this });
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public string tag { get => tagValue; set => tagValue = value; }
		public bool activeSelf => activeSelfValue;
		/// <summary>A prefab loaded from Resources is never active in the hierarchy.</summary>
		public bool activeInHierarchy => !isAsset && activeSelfValue && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			bool wasActive = activeInHierarchy;
			activeSelfValue = value;
			Engine.ActiveChanged(this, wasActive);
		}

		/// <summary>Also finds subclasses: GetComponent&lt;UIWidget&gt;() finds a UISprite.</summary>
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.Find(c => type.IsInstanceOfType(c) && !c.destroyed);
		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type && !c.destroyed);
		public T AddComponent<T>() where T : Component => (T)Engine.AddComponent(this, typeof(T));

		public void SendMessage(string methodName) => Engine.SendMessage(this, methodName, false, null, true);
		public void SendMessage(string methodName, object value) => Engine.SendMessage(this, methodName, true, value, true);
		public void BroadcastMessage(string methodName) => Engine.BroadcastMessage(this, methodName, false, null);

		/// <summary>An active object by name, or by path when the name holds a '/'.</summary>
		public static GameObject Find(string name) => Engine.Find(name);
		public static GameObject FindWithTag(string tag) => Engine.FindWithTag(tag);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.FindWithTag(tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.FindAllWithTag(tag);
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get => go.name; set => go.name = value; }
		public string tag { get => go.tag; set => go.tag = value; }

		public T GetComponent<T>() => go.GetComponent<T>();
		public void BroadcastMessage(string methodName) => go.BroadcastMessage(methodName);
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition = Vector3.zero;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation;
		/// <summary>The parents' rotation is left out here, so the local rotation is the one kept.</summary>
		public Quaternion localRotation { get => rotation; set => rotation = value; }

		/// <summary>Setting the parent keeps the local position, scale and rotation.</summary>
		public Transform parent { get => parentTransform; set => Engine.SetParent(this, value); }

		/// <summary>Position summed up the parents, scaled by them (rotation left out).</summary>
		public Vector3 position
		{
			get
			{
				if (parentTransform is null) return localPosition;
				Vector3 p = parentTransform.position, s = parentTransform.lossyScale;
				return p + new Vector3(localPosition.x * s.x, localPosition.y * s.y, localPosition.z * s.z);
			}
		}

		internal Vector3 lossyScale
		{
			get
			{
				if (parentTransform is null) return localScale;
				Vector3 s = parentTransform.lossyScale;
				return new Vector3(localScale.x * s.x, localScale.y * s.y, localScale.z * s.z);
			}
		}

		/// <summary>A child by name or by a path of names; inactive children are found too.</summary>
		public Transform FindChild(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.Find(c => c.go.name == part && !c.destroyed);
				if (t is null) return null;
			}
			return t;
		}
		public Transform GetChild(int index) => children[index];
		public int GetChildCount() => children.Count;
	}

	public class Behaviour : Component
	{
		[SerializeField] private bool m_Enabled = true;

		public bool enabled
		{
			get => m_Enabled;
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				Engine.EnabledChanged(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Calls the named method (its parameterless overload) after the given seconds.</summary>
		public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);

		public Coroutine StartCoroutine(string methodName) => Engine.StartCoroutine(this, methodName, false, null);
		public Coroutine StartCoroutine(string methodName, object value) => Engine.StartCoroutine(this, methodName, true, value);
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, null, routine);
	}

	public class Collider : Component
	{
		[SerializeField] private bool m_Enabled = true;

		/// <summary>A tap reaches an object only while its collider is enabled.</summary>
		public bool enabled { get => m_Enabled; set => m_Enabled = value; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
	}
}
