// Stand-in for UnityEngine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
// Objects are found by name in the loaded scene; one a script asks for that the (missing) scene file held is made then.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public string name;

		public static void Destroy(Object obj) => Engine.Destroy(obj, 0);
		public static void Destroy(Object obj, float t) => Engine.Destroy(obj, t);

		public static void DontDestroyOnLoad(Object target)
		{
			var go = target is Component c ? c.gameObject : target as GameObject;
			if (go != null) go.keep = true;
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var go = original is Component c ? c.gameObject : original as GameObject;
			var copy = go.Clone(null);
			copy.name = go.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.Wake();
			return (T)(original is Component oc ? copy.GetComponent(oc.GetType()) : (Object)copy);
		}

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
		public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		public override string ToString() => name;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep, asset, activeSelfValue = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			if (inScene) Engine.objects.Add(this);
			asset = !inScene;
		}

		public GameObject gameObject => this;
		public bool activeSelf => activeSelfValue;
		public bool activeInHierarchy => activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>The live, active object of that name; one not yet made is made (the scene file held it); a destroyed one is gone.</summary>
		public static GameObject Find(string name)
		{
			var live = Engine.Live(name);
			if (live != null || Engine.gone.Contains(name)) return live;
			var made = new GameObject(name);
			Engine.Build(made, Engine.Compose);
			return made;
		}

		public void SetActive(bool value)
		{
			if (value == activeSelfValue) return;
			bool was = activeInHierarchy;
			activeSelfValue = value;
			if (was && !activeInHierarchy) { Notify("OnDisable"); Engine.gone.Add(name); }
			if (!was && activeInHierarchy) Wake();
		}

		void Notify(string message)
		{
			foreach (var c in components.ToArray())
				if (c is MonoBehaviour mb && mb.enabled && mb.awoken) Engine.Call(mb, message);
			foreach (var child in transform.children.ToArray())
				if (child.gameObject.activeSelf) child.gameObject.Notify(message);
		}

		/// <summary>Awake (once) and OnEnable for the scripts of an object that is now active, children too.</summary>
		internal void Wake()
		{
			if (!activeInHierarchy) return;
			foreach (var c in components.ToArray())
				if (c is MonoBehaviour mb) mb.Wake();
			foreach (var child in transform.children.ToArray()) child.gameObject.Wake();
		}

		internal GameObject Clone(Transform parent)
		{
			var copy = new GameObject(name) { tag = tag, activeSelfValue = activeSelfValue };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localEulerAngles = transform.localEulerAngles;
			copy.transform.localScale = transform.localScale;
			foreach (var c in components)
				if (!(c is Transform)) copy.components.Add(c.CloneTo(copy));
			foreach (var child in transform.children.ToArray()) child.gameObject.Clone(copy.transform);
			return copy;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour mb) mb.Wake();
			return c;
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

		/// <summary>The attached component; an engine component the scene's object held is attached on first use; scripts only when attached.</summary>
		public Component GetComponent(Type type)
		{
			foreach (var c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			if (typeof(MonoBehaviour).IsAssignableFrom(type) || type.IsAbstract || destroyed) return null;
			return AddComponent(type);
		}

		/// <summary>The attached components of a kind, none added.</summary>
		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (var c in components) if (c is T t && !c.destroyed) list.Add(t);
			return list.ToArray();
		}

		public void SendMessage(string methodName) => Send(methodName, null, false);
		public void SendMessage(string methodName, object value) => Send(methodName, value, true);

		void Send(string methodName, object value, bool hasArg)
		{
			bool received = false;
			foreach (var c in components.ToArray())
				if (c is MonoBehaviour mb) received |= Engine.Call(mb, methodName, value, hasArg);
			if (!received) Engine.Log($"SendMessage {methodName} has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);

		internal virtual Component CloneTo(GameObject owner)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;
		public bool enabled
		{
			get => enabledValue;
			set
			{
				if (value == enabledValue) return;
				enabledValue = value;
				if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy) Engine.Call(mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal void Wake()
		{
			if (!gameObject.activeInHierarchy || gameObject.asset) return;
			if (!awoken) { awoken = true; Engine.Call(this, "Awake"); }
			if (enabled && !destroyed) Engine.Call(this, "OnEnable");
		}

		internal override Component CloneTo(GameObject owner)
		{
			var copy = (MonoBehaviour)base.CloneTo(owner);
			copy.awoken = copy.started = false;
			return copy;
		}

		public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentValue;
		Vector3 euler;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		/// <summary>Set, the object keeps its place in the world, as in Unity.</summary>
		public Transform parent
		{
			get => parentValue;
			set
			{
				var world = position;
				parentValue?.children.Remove(this);
				parentValue = value;
				value?.children.Add(this);
				position = world;
			}
		}

		/// <summary>Parents move their children (their rotation and scale are not applied here).</summary>
		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		/// <summary>Read back in [0, 360) as Unity does: a rotation to -90 reads 270.</summary>
		public Vector3 localEulerAngles
		{
			get => new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z));
			set => euler = value;
		}

		public Vector3 eulerAngles
		{
			// Adds the parent's Euler angles axis by axis, where Unity composes the two rotations;
			// the two agree only for turns about a single axis.
			get => parent == null ? localEulerAngles : Wrap3(parent.eulerAngles + euler);
			set => euler = parent == null ? value : value - parent.eulerAngles;
		}

		public Quaternion rotation
		{
			get => Quaternion.Euler(eulerAngles);
			set => eulerAngles = value.eulerAngles;
		}

		public Vector3 forward
		{
			get
			{
				var e = eulerAngles * (Mathf.PI / 180f);
				return new Vector3(Mathf.Sin(e.y) * Mathf.Cos(e.x), -Mathf.Sin(e.x), Mathf.Cos(e.y) * Mathf.Cos(e.x));
			}
		}

		static float Wrap(float a)
		{
			a %= 360f;
			return a < 0 ? (a + 360f) % 360f : a;
		}
		static Vector3 Wrap3(Vector3 v) => new Vector3(Wrap(v.x), Wrap(v.y), Wrap(v.z));

		public Transform Find(string childName)
		{
			foreach (var c in children) if (c.gameObject.name == childName && !c.destroyed) return c;
			return null;
		}

		/// <summary>
		/// Adds the angles to the stored local Euler angles, where Unity's Rotate composes the turn
		/// in the object's own space; the results differ once more than one axis is turned.
		/// </summary>
		public void Rotate(Vector3 eulers) => euler += eulers;

		public void LookAt(Vector3 worldPosition)
		{
			var d = worldPosition - position;
			float yaw = Mathf.Atan2(d.x, d.z) * 180f / Mathf.PI;
			float pitch = -Mathf.Atan2(d.y, Mathf.Sqrt(d.x * d.x + d.z * d.z)) * 180f / Mathf.PI;
			eulerAngles = new Vector3(pitch, yaw, 0);
		}

		internal override Component CloneTo(GameObject owner) => owner.transform;
	}
}
