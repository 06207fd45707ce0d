// Stand-in for the Unity engine (not the engine itself): objects, components and the hierarchy,
// with only what the game's scripts and the other stand-ins use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Objects, components and the hierarchy: GameObjects sit in Engine.roots or under a parent
	/// Transform, and activation, destruction and cloning walk that tree and tell Engine which
	/// messages are owed.
	/// </summary>
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Unity also overloads ==, so a destroyed object equals null there; this stub does not, so
		/// only this bool conversion sees destruction.
		/// </summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static Object Instantiate(Object original) { return Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, position, rotation); }

		/// <summary>
		/// Destruction happens at once here, unlike Unity, which finishes it after the current
		/// frame's update.
		/// </summary>
		public static void Destroy(Object obj) { Engine.Destroy(obj); }
		public static void Destroy(Object obj, float delay) { Engine.After(null, delay, () => Engine.Destroy(obj)); }
		public static void DontDestroyOnLoad(Object obj) { Engine.Owner(obj).transform.root.gameObject.keep = true; }

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.Active())
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		/// <summary>Copies the whole hierarchy with its components; references into the original point to the copy.</summary>
		static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = Engine.Owner(original);
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, map);
			foreach (Object o in map.Values)
				if (o is Component c) Remap(c, map);
			copy.name = source.name + "(Clone)";
			copy.prefab = false;
			copy.keep = false;
			copy.transform._parent = null;
			Engine.roots.Add(copy);
			copy.transform.position = position ?? source.transform.position;
			copy.transform.rotation = rotation ?? source.transform.rotation;
			Engine.Activate(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			var go = (GameObject)source.MemberwiseClone();
			map[source] = go;
			go.components = new List<Component>();
			foreach (Component c in source.components)
			{
				// Every field is copied, private and non-serialized ones too, whereas Unity's
				// Instantiate copies only serialized data; references held in lists are not
				// remapped here.
				var cc = (Component)c.MemberwiseClone();
				cc.Reset();
				map[c] = cc;
				go.components.Add(cc);
			}
			go.transform = (Transform)map[source.transform];
			go.transform.children = new List<Transform>();
			foreach (Transform child in source.transform.children)
			{
				GameObject cg = CopyTree(child.gameObject, map);
				cg.transform._parent = go.transform;
				go.transform.children.Add(cg.transform);
			}
			return go;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object m)) f.SetValue(c, m);
					else if (v is Object[] a)
					{
						var na = (Object[])a.Clone();
						for (int i = 0; i < na.Length; i++)
							if (na[i] != null && map.TryGetValue(na[i], out Object mi)) na[i] = mi;
						f.SetValue(c, na);
					}
				}
		}

		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, prefab, keep;
		public Transform transform;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name = "GameObject", params Type[] types)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.roots.Add(this);
			foreach (Type t in types) AddComponent(t);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform._parent == null || transform._parent.gameObject.activeInHierarchy); } }
		internal bool inScene { get { return !destroyed && !transform.root.gameObject.prefab; } }

		/// <summary>
		/// The component keeps the name it had when attached; in Unity a component's name is always
		/// its GameObject's name.
		/// </summary>
		void Attach(Component c) { c.gameObject = this; c.name = name; components.Add(c); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type) && !(transform is RectTransform) && type != typeof(Transform))
				return SwapTransform();
			if (typeof(UI.Graphic).IsAssignableFrom(type) && !(transform is RectTransform)) SwapTransform();
			var c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (activeInHierarchy && inScene) Engine.Activate(this);
			return c;
		}

		RectTransform SwapTransform()
		{
			var rt = new RectTransform();
			Transform old = transform;
			rt.CopyFrom(old);
			if (old._parent != null) old._parent.children[old._parent.children.IndexOf(old)] = rt;
			foreach (Transform child in rt.children) child._parent = rt;
			rt.gameObject = this; rt.name = name;
			components[components.IndexOf(old)] = rt;
			transform = rt;
			return rt;
		}

		public T GetComponent<T>() { foreach (Component c in components) if (c is T t) return t; return default(T); }
		public Component GetComponent(Type type) { foreach (Component c in components) if (type.IsInstanceOfType(c)) return c; return null; }
		public Component[] GetComponents(Type type) { return components.FindAll(type.IsInstanceOfType).ToArray(); }

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			if (!inScene || (transform._parent != null && !transform._parent.gameObject.activeInHierarchy)) return;
			if (value) Engine.Activate(this); else Engine.Deactivate(this);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.Active()) if (go.name == name) return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		internal virtual void Reset() { awoken = false; }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		internal bool enabledNotified, started;
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (!awoken || !gameObject.activeInHierarchy || !gameObject.inScene) return;
				if (value) Engine.Activate(gameObject); else Engine.Notify(this, false);
			}
		}
		internal override void Reset() { base.Reset(); enabledNotified = false; started = false; }
	}

	public class Coroutine { }

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Engine.Step(this, routine);
			return new Coroutine();
		}

		public void Invoke(string methodName, float time) { Engine.After(this, time, () => Engine.Send(this, methodName)); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Action repeat = null;
			repeat = () => { Engine.Send(this, methodName); Engine.After(this, repeatRate, repeat, true); };
			Engine.After(this, time, repeat, true);
		}

		public void CancelInvoke() { Engine.timers.RemoveAll(t => t.owner == this && t.invoke); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		internal Transform _parent;
		internal List<Transform> children = new List<Transform>();
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal void CopyFrom(Transform t) { _parent = t._parent; children = t.children; localPosition = t.localPosition; localRotation = t.localRotation; localScale = t.localScale; }

		public Vector3 position
		{
			// Parent scale is ignored, unlike Unity, where a parent's scale also scales the
			// child's position.
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
			set { localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
		}
		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}
		public Transform parent { get { return _parent; } set { SetParent(value); } }
		public Transform root { get { return _parent == null ? this : _parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public void SetParent(Transform parent, bool worldPositionStays = true)
		{
			Vector3 p = position; Quaternion r = rotation;
			if (_parent != null) _parent.children.Remove(this); else Engine.roots.Remove(gameObject);
			_parent = parent;
			if (parent != null) parent.children.Add(this); else Engine.roots.Add(gameObject);
			// Only position and rotation are kept; Unity also adjusts localScale to keep the world
			// scale.
			if (worldPositionStays) { position = p; rotation = r; }
			if (!gameObject.inScene) return;
			if (gameObject.activeInHierarchy) Engine.Activate(gameObject); else Engine.Deactivate(gameObject);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
}
