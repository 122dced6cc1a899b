// Stand-in for Unity's object model (UnityEngine): Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool Alive { get { return !destroyed; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && o.Alive; }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || !a.Alive, bNull = ReferenceEquals(b, null) || !b.Alive;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && !Alive; }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// ToString returns the bare name in this stub, while Unity's Object.ToString appends the
		/// type in parentheses, as in "Cube (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return name; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Clone(original, position, rotation); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Host.Clone(original, position, rotation); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (obj) Host.ScheduleDestroy(obj, t); }
		/// <summary>
		/// DontDestroyOnLoad casts straight to GameObject, so a Component argument throws
		/// InvalidCastException in this stub, unlike Unity, which accepts a component and keeps its
		/// GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			((GameObject)obj).transform.root.gameObject.kept = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, kept, prefab, awoken;
		internal readonly long id = Host.NextId();

		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			prefab = Host.buildingPrefabs;
			transform = new Transform();
			Attach(transform);
			if (!prefab) Host.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value) Host.Awaken(this);
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T), true);
			Attach(c);
			if (awoken && c is MonoBehaviour b) Host.Awake(b);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default(T);
			T c = GetComponent<T>();
			if (c != null) return c;
			foreach (Transform child in transform.children)
			{
				c = child.gameObject.GetComponentInChildren<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value) { Host.Send(this, methodName, value, true); }

		/// <summary>
		/// Find compares the whole name only in this stub, while Unity's GameObject.Find reads a
		/// '/' in the name as a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Host.objects.FirstOrDefault(o => o.Alive && o.name == name && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that was never defined gives an empty array in this stub, unlike Unity, which
			// throws a UnityException.
			return Host.objects.Where(o => o.Alive && o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal override bool Alive { get { return !destroyed && gameObject != null && gameObject.Alive; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }

		// A copy for Instantiate; components holding collections deepen it.
		internal virtual Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		/// <summary>
		/// The setter only stores the flag, while Unity's setter also calls OnEnable or OnDisable
		/// when the value changes.
		/// </summary>
		public bool enabled
		{
			get { return isEnabled; }
			set { isEnabled = value; }
		}

		internal bool Running { get { return isEnabled && Alive && gameObject.activeInHierarchy; } }
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal string methodName;
		internal float resumeAt;
		internal bool stopped;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		public void Invoke(string methodName, float time) { Host.ScheduleInvoke(this, methodName, time); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine, null); }

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Host.FindMethod(GetType(), methodName);
			return Host.StartCoroutine(this, (IEnumerator)m.Invoke(this, null), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in coroutines.Where(c => c.methodName == methodName)) c.stopped = true;
		}

		// Unity copies the serialized (public) fields and runs the field initializers for the rest.
		internal override Component Clone()
		{
			// Private fields marked SerializeField are not copied in this stub, though Unity
			// copies them.
			MonoBehaviour copy = (MonoBehaviour)Activator.CreateInstance(GetType(), true);
			for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					f.SetValue(copy, f.GetValue(this));
			copy.enabled = enabled;
			return copy;
		}
	}

	// Children keep their place relative to the parent: local values are stored, world values derived.
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Vector3 position
		{
			// No scale is kept, so a parent's scale never stretches the local offset, while Unity
			// multiplies the offset by the parent's scale.
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public void Translate(Vector3 translation) { position = position + rotation * translation; }
	}
}
