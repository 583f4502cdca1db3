// Stand-in for the part of the Unity engine that runs a scene: the frame loop in Unity's order,
// Invoke and coroutines, messages, Destroy and Instantiate, and the calls that only the host (the
// example or a test) makes in place of the editor, the player and the physics engine: Reset,
// Prefab, Frame, Run, Trigger, Collide, and the mouse, touch and key input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(Object obj, double time)> doomed = new List<(Object, double)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static string pendingLevel;
		internal static double now;
		internal static int frame;

		/// <summary>Every exception a script threw; the engine logs them and goes on, as Unity does.</summary>
		public static readonly List<Exception> exceptions = new List<Exception>();
		/// <summary>The URLs Application.OpenURL was asked to open.</summary>
		public static readonly List<string> openedURLs = new List<string>();

		internal sealed class Invocation
		{
			internal readonly string method;
			internal double due;
			internal readonly float repeat;
			internal Invocation(string method, double due, float repeat) { this.method = method; this.due = due; this.repeat = repeat; }
		}

		internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.destroyed && !g.asset).ToArray();

		/// <summary>Clears the world for a new run: no objects, time 0, no input, the given scene loaded.</summary>
		public static void Reset(string scene = "scene")
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear();
			doomed.Clear();
			exceptions.Clear();
			openedURLs.Clear();
			pendingLevel = null;
			now = 0;
			frame = 0;
			Time.time = 0;
			Time.deltaTime = Time.fixedDeltaTime = 0.02f;
			Input.Clear();
			Application.Open(scene);
			ObjectPoolExtensions.Clear();
		}

		/// <summary>An object kept as an asset, as a prefab is: not in the scene, never updated.</summary>
		public static GameObject Prefab(string name) => new GameObject(name, true);

		/// <summary>Runs frames of dt seconds until the given time has passed.</summary>
		public static void Run(float seconds, float dt = 0.02f)
		{
			double end = now + seconds - dt * 0.5;
			while (now < end) Frame(dt);
		}

		/// <summary>Runs one frame of dt seconds, in Unity's order.</summary>
		public static void Frame(float dt = 0.02f)
		{
			frame++;
			now += dt;
			Time.deltaTime = Time.fixedDeltaTime = dt;
			Time.time = (float)now;
			ForEach(mb => !mb.started, mb =>
			{
				mb.started = true;
				if (Call(mb, "Start") is IEnumerator routine) mb.StartCoroutine(routine);
			});
			ForEach(mb => mb.started, mb => Call(mb, "FixedUpdate"));
			foreach (GameObject go in Live())
			{
				Rigidbody2D body = go.GetComponent<Rigidbody2D>();
				if (body != null && !body.isKinematic && go.activeInHierarchy)
					body.position += body.velocity * dt;
			}
			ForEach(mb => mb.started, mb => Call(mb, "Update"));
			ForEach(mb => mb.started && mb.invokes.Count > 0, mb =>
			{
				foreach (Invocation i in mb.invokes.Where(i => i.due <= now + 1e-6).OrderBy(i => i.due).ToArray())
				{
					if (!mb.invokes.Contains(i)) continue;
					if (i.repeat >= 0) i.due += Math.Max(i.repeat, 1e-4); else mb.invokes.Remove(i);
					Call(mb, i.method);
				}
			});
			ForEach(mb => mb.coroutines.Count > 0, mb =>
			{
				foreach (Coroutine co in mb.coroutines.ToArray())
					if (!co.done && co.resumeFrame <= frame) Step(mb, co);
			});
			ForEach(mb => mb.started, mb => Call(mb, "LateUpdate"));
			ForEach(mb => mb.started, mb => Call(mb, "OnGUI"));
			foreach (var d in doomed.Where(d => d.time <= now + 1e-6).ToArray())
			{
				doomed.Remove(d);
				DestroyNow(d.obj);
			}
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				foreach (GameObject go in Live())
					if (go.transform.parent == null && !go.persistent) DestroyNow(go);
				Application.Open(level);
			}
			Input.EndFrame();
		}

		static void ForEach(Func<MonoBehaviour, bool> when, Action<MonoBehaviour> act)
		{
			foreach (GameObject go in Live())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour mb && !mb.destroyed && mb.isActiveAndEnabled && when(mb)) act(mb);
		}

		/// <summary>Sends the message the physics engine would: each object hears of the other's collider.</summary>
		public static void Trigger(GameObject a, GameObject b, string phase = "Enter")
		{
			Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
			Send(a, "OnTrigger" + phase + "2D", new object[] { cb }, false);
			Send(b, "OnTrigger" + phase + "2D", new object[] { ca }, false);
		}

		/// <summary>Sends the collision messages of two solid bodies, each with a Collision2D of the other.</summary>
		public static void Collide(GameObject a, GameObject b, string phase = "Enter")
		{
			Send(a, "OnCollision" + phase + "2D", new object[] { new Collision2D(b) }, false);
			Send(b, "OnCollision" + phase + "2D", new object[] { new Collision2D(a) }, false);
		}

		/// <summary>Points the mouse at a screen position and presses or releases the left button.</summary>
		public static void Mouse(Vector3 screen, bool held)
		{
			Input.mousePosition = screen;
			Input.SetButton(held);
		}

		/// <summary>Sets the touches on the screen for the coming frames.</summary>
		public static void Touches(params Touch[] touches) => Input.touches = touches;

		/// <summary>Presses a key for the coming frame.</summary>
		public static void Key(KeyCode key) => Input.keysDown.Add(key);

		// ---- the engine's own part ----

		internal static void ChangeActivity(GameObject root, Action change)
		{
			var all = new List<GameObject>();
			Collect(root.transform, all);
			bool[] before = all.Select(g => g.activeInHierarchy).ToArray();
			change();
			for (int i = 0; i < all.Count; i++)
			{
				bool after = all[i].activeInHierarchy;
				if (after == before[i]) continue;
				foreach (Component c in all[i].components.ToArray())
				{
					if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
					if (after) Activate(mb);
					else
					{
						if (mb.enabled && mb.awoken) Call(mb, "OnDisable");
						mb.StopAllCoroutines();
					}
				}
			}
		}

		static void Collect(Transform t, List<GameObject> all)
		{
			all.Add(t.gameObject);
			foreach (Transform c in t.children.ToArray()) Collect(c, all);
		}

		/// <summary>Awake once, then OnEnable if the script is enabled.</summary>
		internal static void Activate(Component c)
		{
			if (!(c is MonoBehaviour mb)) return;
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
			if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
		}

		/// <summary>The most derived method of that name and parameter count, public or not.</summary>
		static MethodInfo Find(Type type, string name, object[] args)
		{
			var key = (type, name, args.Length);
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
			return methods[key] = found;
		}

		internal static object Call(MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo m = Find(mb.GetType(), name, args);
			if (m == null) return null;
			try
			{
				return m.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
				return null;
			}
		}

		static void Report(Exception e)
		{
			exceptions.Add(e);
			Console.Error.WriteLine("Exception in a script: " + e);
		}

		/// <summary>SendMessage: every script of an active object with a method of that name hears it.</summary>
		internal static void Send(GameObject go, string name, object[] args, bool requireReceiver)
		{
			bool heard = false;
			if (go.activeInHierarchy)
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour mb && Find(mb.GetType(), name, args) != null)
					{
						heard = true;
						Call(mb, name, args);
					}
			if (!heard && requireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		/// <summary>Runs a coroutine on until its next yield; a yielded null or WWW waits a frame.</summary>
		internal static void Step(MonoBehaviour mb, Coroutine co)
		{
			while (co.stack.Count > 0 && !co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Report(e); more = false; co.stack.Clear(); }
				if (!more)
				{
					if (co.stack.Count > 0) co.stack.Pop();
					continue;
				}
				if (top.Current is IEnumerator inner) { co.stack.Push(inner); continue; }
				co.resumeFrame = frame + 1;
				return;
			}
			co.done = true;
			mb.coroutines.Remove(co);
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			if (obj) doomed.Add((obj, now + t));
		}

		static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				bool active = go.activeInHierarchy;
				foreach (Component c in go.components.ToArray()) Remove(c, active);
				go.transform.Detach();
				go.destroyed = true;
				objects.Remove(go);
			}
			else if (obj is Component c && !(c is Transform)) Remove(c, c.gameObject.activeInHierarchy);
		}

		static void Remove(Component c, bool active)
		{
			if (c is MonoBehaviour mb)
			{
				if (active && mb.enabled && mb.awoken) Call(mb, "OnDisable");
				if (mb.awoken) Call(mb, "OnDestroy");
				mb.StopAllCoroutines();
				mb.invokes.Clear();
			}
			c.gameObject.components.Remove(c);
			c.destroyed = true;
		}

		/// <summary>A copy of the object with its children and components, placed before its scripts wake.</summary>
		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, null, map);
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform)) Remap(c, (Component)pair.Value, map);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			if (source.activeSelf) copy.SetActive(true);
			return original is Component ? map[original] : copy;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(parent == null ? source.name + "(Clone)" : source.name)
			{ tag = source.tag, layer = source.layer };
			go.activeField = parent != null && source.activeSelf;
			map[source] = go;
			map[source.transform] = go.transform;
			if (parent != null) go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component clone;
				if (c.GetType().Assembly == typeof(Host).Assembly)
					clone = (Component)c.CloneShallow();
				else
				{
					clone = (Component)Activator.CreateInstance(c.GetType(), true);
					if (c is Behaviour b) ((Behaviour)clone).enabled = b.enabled;
				}
				clone.go = go;
				clone.destroyed = false;
				clone.AfterClone();
				go.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.children) Copy(child.gameObject, go.transform, map);
			return go;
		}

		/// <summary>Copies a script's serialized fields, pointing references inside the copy at the copy.</summary>
		static void Remap(Component source, Component clone, Dictionary<Object, Object> map)
		{
			if (source.GetType().Assembly == typeof(Host).Assembly) return;
			for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute)) || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
					object v = f.GetValue(source);
					if (v is Object o && map.TryGetValue(o, out Object mapped)) v = mapped;
					else if (v is Array a && a.GetType().GetElementType().IsSubclassOf(typeof(Object)))
					{
						a = (Array)a.Clone();
						for (int i = 0; i < a.Length; i++)
							if (a.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) a.SetValue(me, i);
						v = a;
					}
					f.SetValue(clone, v);
				}
		}
	}
}
