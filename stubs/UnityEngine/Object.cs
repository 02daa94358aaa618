// Stand-in for the Unity 4 engine: objects, components, transforms and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string mName = "";
		internal bool destroyed;
		public virtual string name { get { return mName; } set { mName = value; } }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static void Destroy(Object obj) { if ((object)obj != null) PlayerLoop.destroyQueue.Add(obj); }
		public static Object Instantiate(Object original) { return PlayerLoop.Clone(original); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object o = PlayerLoop.Clone(original);
			((o as GameObject) ?? ((Component)o).gameObject).transform.position = position;
			return o;
		}
		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, isPrefab;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			isPrefab = PlayerLoop.building > 0;
			transform = new Transform();
			transform.go = this;
			components.Add(transform);
			if (!isPrefab) PlayerLoop.roots.Add(this);
		}
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null ? !isPrefab : transform.parent.gameObject.activeInHierarchy); }
		}
		/// <summary>
		/// Activating calls Awake on components not yet woken but never OnEnable, and deactivating
		/// calls nothing, whereas Unity also sends OnEnable and OnDisable.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			if (value) PlayerLoop.Wake(this);
		}
		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T[] GetComponents<T>() where T : class { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() where T : class { return GetComponentsInChildren<T>().FirstOrDefault(); }
		/// <summary>
		/// Components on inactive children are included, unlike Unity's overload without
		/// includeInactive, which leaves them out.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> list = new List<T>(components.OfType<T>());
			foreach (Transform child in transform) list.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return list.ToArray();
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.go = this;
			components.Add(c);
			if (activeInHierarchy) PlayerLoop.Wake(this);
			return c;
		}
		/// Finds an active object by name, or by a path "A/B" of names.
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			foreach (GameObject root in PlayerLoop.roots.ToArray())
			{
				Transform t = PlayerLoop.FindActive(root.transform, path[0]);
				for (int i = 1; t != null && i < path.Length; i++) t = PlayerLoop.FindActive(t, path[i], true);
				if (t != null) return t.gameObject;
			}
			return null;
		}
		/// Calls the named method on every component, whatever its visibility.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				PlayerLoop.Call(c, methodName, value);
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public T GetComponent<T>() where T : class { return go.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return go.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName, object value = null) { go.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }
		public object StartCoroutine(IEnumerator routine) { return PlayerLoop.StartCoroutine(this, routine); }
		public object StartCoroutine(string methodName, object value = null)
		{
			return StartCoroutine((IEnumerator)PlayerLoop.Call(this, methodName, value));
		}
		public void StopAllCoroutines() { PlayerLoop.routines.RemoveAll(r => r.owner == this); }
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			PlayerLoop.invokes.Add(new PlayerLoop.Invocation { owner = this, method = methodName, at = Time.time + time, repeat = repeatRate });
		}
		public void CancelInvoke() { PlayerLoop.invokes.RemoveAll(i => i.owner == this); }
		public bool IsInvoking(string methodName) { return PlayerLoop.invokes.Exists(i => i.owner == this && i.method == methodName); }
	}

	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform>();
		Transform mParent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;
		/// <summary>
		/// rotation is a separate field that follows neither localRotation nor the parents, and
		/// positions ignore any rotation, unlike Unity, where both depend on the rotations.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		/// Setting the parent keeps the world position and scale, as in Unity.
		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 pos = position, scale = lossyScale;
				SetParent(value);
				position = pos;
				Vector3 ps = mParent == null ? Vector3.one : mParent.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
		}
		internal void SetParent(Transform value)
		{
			if (mParent != null) mParent.children.Remove(this);
			else PlayerLoop.roots.Remove(gameObject);
			mParent = value;
			if (value != null) value.children.Add(this);
			else if (!gameObject.isPrefab) PlayerLoop.roots.Add(gameObject);
			if (gameObject.activeInHierarchy) PlayerLoop.Wake(gameObject);
		}
		static float Div(float a, float b) { return b == 0 ? a : a / b; }
		public Vector3 lossyScale
		{
			get { return mParent == null ? localScale : Vector3.Scale(mParent.lossyScale, localScale); }
		}
		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.position + Vector3.Scale(mParent.lossyScale, localPosition); }
			set
			{
				if (mParent == null) { localPosition = value; return; }
				Vector3 d = value - mParent.position, s = mParent.lossyScale;
				localPosition = new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
			}
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// Only a direct child with exactly this name matches, while Unity's Transform.Find also
		/// takes a path such as "A/B".
		/// </summary>
		public Transform Find(string name) { return children.FirstOrDefault(c => c.name == name); }
		public Transform FindChild(string name) { return Find(name); }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	/// <summary>
	/// RequireComponent has no effect here; Unity adds the required component when this one is
	/// added.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }
}
