// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): just what the game's scripts call, plus FindObjectsOfType for the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t)
		{
			if (!(obj is null)) Engine.ScheduleDestroy(obj, t);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			go.keep = true;
		}

		/// <summary>
		/// Only a GameObject can be copied here, and the copy is always made active, while Unity
		/// also clones components and keeps the original's active state.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Copy(null);
			copy.transform.position = position;
			copy.SetActive(true);
			return copy;
		}

		// For the host: the live scene components of a type.
		public static T[] FindObjectsOfType<T>() where T : Component =>
			Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();

		internal Component CloneComponent() => (Component)MemberwiseClone();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene, keep;
		private bool active = true;
		public readonly Transform transform;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			inScene = true;
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => inScene && !destroyed && active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
			if (value) WakeUp();
		}

		public T AddComponent<T>() where T : Component
		{
			T c = Activator.CreateInstance<T>();
			c.gameObject = this;
			components.Add(c);
			WakeUp();
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>()
		{
			T c = GetComponent<T>();
			foreach (Transform child in transform.children)
			{
				if (c != null) break;
				c = child.gameObject.GetComponentInChildren<T>();
			}
			return c;
		}

		/// <summary>
		/// A name with slashes is matched whole here, while Unity reads it as a path.
		/// </summary>
		public static GameObject Find(string name) =>
			Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		/// <summary>
		/// A tag that is not defined gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) =>
			Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

		/// <summary>
		/// A message that no script receives is ignored here, while Unity by default logs an error.
		/// </summary>
		public void SendMessage(string methodName) => Send(methodName, new object[0]);
		public void SendMessage(string methodName, object value) => Send(methodName, new[] { value });

		private void Send(string methodName, object[] args)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
			{
				Engine.Call(b, methodName, args);
			}
		}

		// Awake for every component that is now active in the scene and has not had it.
		internal void WakeUp()
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray())
			{
				if (c.awoken || c.destroyed) continue;
				c.awoken = true;
				if (c is MonoBehaviour b) Engine.Call(b, "Awake", null);
			}
			foreach (Transform child in transform.children.ToArray()) child.gameObject.WakeUp();
		}

		// A deep copy in the scene: each component copied field by field and pointing at its copy.
		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(parent is null ? name + "(Clone)" : name) { tag = tag, active = active };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components)
			{
				Component cc = c.CloneComponent();
				cc.gameObject = copy;
				cc.awoken = cc.started = false;
				copy.components.Add(cc);
			}
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awoken, started;

		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Changing it calls no OnEnable or OnDisable here, unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) => Engine.ScheduleInvoke(this, methodName, time);
		public void CancelInvoke() => Engine.CancelInvoke(this);
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
	}

	public sealed class Coroutine
	{
		internal Coroutine() { }
	}

	public sealed class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// World position: the parent's plus the local offset (translation only).
		public Vector3 position
		{
			get => parentTransform is null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform is null ? value : value - parentTransform.position;
		}

		// Setting the parent keeps the world position, as in Unity.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public Transform FindChild(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
	}
}
