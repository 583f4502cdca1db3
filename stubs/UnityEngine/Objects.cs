// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform,
// Behaviour and MonoBehaviour, with the lifecycle the game's scripts rely on. The frame loop, the
// contacts and the rest of the host's part are in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name;
		public virtual string name { get => _name; set => _name = value; }

		/// <summary>True while the object exists, as in Unity.</summary>
		public static implicit operator bool(Object o) => !IsNull(o);
		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object u ? this == u : o == null && IsNull(this);
		public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);
		/// <summary>
		/// Unity's text ends in the full type name, as in "Cube (UnityEngine.GameObject)"; this
		/// gives the short name, "Cube (GameObject)".
		/// </summary>
		public override string ToString() => name + " (" + GetType().Name + ")";
		internal Object CloneShallow() => (Object)MemberwiseClone();

		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t) => Host.ScheduleDestroy(obj, t);
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go) go.transform.root.gameObject.persistent = true;
		}

		public static Object Instantiate(Object original) =>
			Host.Instantiate(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
			Host.Instantiate(original, position, rotation);
		public static T Instantiate<T>(T original) where T : Object => (T)Host.Instantiate(original, null, null);

		/// <summary>
		/// Only components are searched here, so asking for GameObject or another type that is not
		/// a Component gives null, where Unity also finds such objects.
		/// </summary>
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Host.Live())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeField = true, persistent, asset;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			this.asset = asset;
			transform = new Transform { go = this };
			components.Add(transform);
			Host.objects.Add(this);
		}

		public bool activeSelf => activeField;
		/// <summary>False for an inactive object or parent, and for a prefab (an asset).</summary>
		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || !activeField) return false;
				Transform p = transform.parent;
				return p == null ? !asset : p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (value == activeField) return;
			Host.ChangeActivity(this, () => activeField = value);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (activeInHierarchy) Host.Activate(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (c.GetType().Name == type) return c;
			return null;
		}

		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public Collider2D collider2D => GetComponent<Collider2D>();
		public AudioSource audio => GetComponent<AudioSource>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
		public Renderer renderer => GetComponent<Renderer>();
		public Camera camera => GetComponent<Camera>();
		public Light light => GetComponent<Light>();

		public void SendMessage(string methodName) => Host.Send(this, methodName, new object[0], true);
		public void SendMessage(string methodName, object value) => Host.Send(this, methodName, new[] { value }, true);

		/// <summary>
		/// The argument is compared as a plain name, so a slash-separated path, which Unity's Find
		/// follows down the hierarchy, matches only an object whose own name holds those slashes.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.Live())
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
		/// <summary>
		/// Here and in FindGameObjectsWithTag, any string counts as a tag: one that no object
		/// carries gives null or an empty array, where Unity throws for a tag not defined in the
		/// project.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Host.Live())
				if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var found = new List<GameObject>();
			foreach (GameObject go in Host.Live())
				if (go.tag == tag && go.activeInHierarchy) found.Add(go);
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get => go.name; set => go.name = value; }
		public string tag { get => go.tag; set => go.tag = value; }

		public Rigidbody2D rigidbody2D => go.rigidbody2D;
		public Collider2D collider2D => go.collider2D;
		public AudioSource audio => go.audio;
		public ParticleSystem particleSystem => go.particleSystem;
		public Renderer renderer => go.renderer;
		public Camera camera => go.camera;
		public Light light => go.light;

		public Component GetComponent(Type type) => go.GetComponent(type);
		public T GetComponent<T>() => go.GetComponent<T>();
		public Component GetComponent(string type) => go.GetComponent(type);
		public void SendMessage(string methodName) => go.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);

		/// <summary>Gives a copy made by Instantiate state of its own where it must not share.</summary>
		internal virtual void AfterClone() { }
	}

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		Vector3 lp, ls = Vector3.one;
		Quaternion lr = Quaternion.identity;
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get => lp; set => lp = value; }
		public Quaternion localRotation { get => lr; set => lr = value; }
		public Vector3 localScale { get => ls; set => ls = value; }
		public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value); }
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => _parent == null ? ls : Vector3.Scale(_parent.lossyScale, ls);

		public Vector3 position
		{
			get => _parent == null ? lp : _parent.TransformPoint(lp);
			set => lp = _parent == null ? value : _parent.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => _parent == null ? lr : _parent.rotation * lr;
			set => lr = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
		}
		public Vector3 forward => rotation * Vector3.forward;
		public Transform root => _parent == null ? this : _parent.root;
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		/// <summary>The world position, rotation and scale stay as they were, as in Unity.</summary>
		public Transform parent
		{
			get => _parent;
			set
			{
				if (value == _parent) return;
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				Host.ChangeActivity(gameObject, () =>
				{
					_parent?.children.Remove(this);
					_parent = value;
					_parent?.children.Add(this);
				});
				position = p;
				rotation = r;
				Vector3 ps = _parent == null ? Vector3.one : _parent.lossyScale;
				ls = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
			}
		}
		internal void Detach() { _parent?.children.Remove(this); _parent = null; }

		static float Div(float a, float b) => b == 0 ? 0 : a / b;
		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
		}

		public void Translate(Vector3 t) => Translate(t, Space.Self);
		public void Translate(Vector3 t, Space relativeTo) =>
			position += relativeTo == Space.Self ? rotation * t : t;
		public void Translate(float x, float y, float z, Space relativeTo) => Translate(new Vector3(x, y, z), relativeTo);

		public void Rotate(float x, float y, float z) => localRotation = lr * Quaternion.Euler(x, y, z);
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		/// <summary>Turning a script on or off calls its OnEnable or OnDisable while its object is active.</summary>
		public bool enabled
		{
			get => _enabled;
			set
			{
				if (value == _enabled) return;
				_enabled = value;
				if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy)
					Host.Call(mb, value ? "OnEnable" : "OnDisable");
			}
		}
		public bool isActiveAndEnabled => _enabled && go != null && gameObject.activeInHierarchy;
	}

	public sealed class Coroutine
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal int resumeFrame;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<Host.Invocation> invokes = new List<Host.Invocation>();
		internal List<Coroutine> coroutines = new List<Coroutine>();

		internal override void AfterClone()
		{
			awoken = started = false;
			invokes = new List<Host.Invocation>();
			coroutines = new List<Coroutine>();
		}

		/// <summary>Calls the named method of this script after time seconds.</summary>
		public void Invoke(string methodName, float time) =>
			invokes.Add(new Host.Invocation(methodName, Time.time + time, -1));
		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			invokes.Add(new Host.Invocation(methodName, Time.time + time, repeatRate));
		public void CancelInvoke() => invokes.Clear();
		public void CancelInvoke(string methodName) => invokes.RemoveAll(i => i.method == methodName);

		/// <summary>Runs the routine up to its first yield now; the rest runs in later frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine();
			co.stack.Push(routine);
			coroutines.Add(co);
			Host.Step(this, co);
			return co;
		}
		public void StopAllCoroutines()
		{
			foreach (Coroutine co in coroutines) co.done = true;
			coroutines.Clear();
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute
	{
		/// <summary>
		/// The bounds are dropped here; Unity's RangeAttribute keeps them in its min and max
		/// fields.
		/// </summary>
		public RangeAttribute(float min, float max) { }
	}
}
