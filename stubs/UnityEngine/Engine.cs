// Stand-in for the Unity engine (UnityEngine): the player loop, scene loading and the host's part
// (stepping, input, scene builders, blank placeholders, reset). Not the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's side of the engine stand-in: what the start and the tests drive it with.</summary>
	public static class Engine
	{
		class DelayedCall { public MonoBehaviour target; public string method; public float due, rate; public int frame; }
		class Doomed { public Object obj; public float due; }

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<DelayedCall> invokes = new List<DelayedCall>();
		static readonly List<Doomed> doomed = new List<Doomed>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly List<KeyValuePair<FieldInfo, object>> statics = new List<KeyValuePair<FieldInfo, object>>();
		static float fixedTime;
		internal static string pendingLevel;

		/// <summary>What the scripts threw, as the engine's console would show it.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		static Engine()
		{
			// The game's static fields as a fresh start has them, for Reset to restore.
			foreach (Type t in typeof(Engine).Assembly.GetTypes())
				if (t.Namespace == null || !t.Namespace.StartsWith("UnityEngine"))
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsLiteral && !f.IsInitOnly && !t.ContainsGenericParameters)
							statics.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
		}

		internal static IEnumerable<GameObject> Objects { get { return objects.Where(g => !g.destroyed); } }

		internal static void Register(GameObject g) { objects.Add(g); }

		/// <summary>Clears the scene, time, PlayerPrefs, input, the records and the game's static fields.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects) Kill(g);
			objects.Clear(); invokes.Clear(); doomed.Clear(); builders.Clear(); Errors.Clear(); Debug.Messages.Clear(); Physics.ignored.Clear();
			foreach (var s in statics) s.Key.SetValue(null, s.Value);
			Time.time = Time.deltaTime = fixedTime = 0; Time.timeScale = 1; Time.frameCount = 0;
			PlayerPrefs.DeleteAll();
			Input.Clear(true);
			Application.Clear();
			pendingLevel = null;
			Random.InitState(1);
		}

		/// <summary>Registers the builder that makes the named scene's objects when it is loaded.</summary>
		public static void AddScene(string name, Action build) { builders[name] = build; }

		/// <summary>Loads a scene at once, as the engine does when the game starts.</summary>
		public static void Load(string name) { Application.LoadLevel(name); ApplyLoad(); }

		/// <summary>One step of the player loop.</summary>
		public static void Step(float seconds = 1f / 60)
		{
			Time.frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (Animation a in Objects.SelectMany(g => g.components.OfType<Animation>()).ToList()) a.Advance();
			foreach (MonoBehaviour m in Scripts()) if (!m.born) { m.born = true; Activate(m); }
			foreach (MonoBehaviour m in Scripts()) if (m.isActiveAndEnabled && !m.started && m.awoken && !m.destroyed) { m.started = true; Call(m, "Start", null); }
			fixedTime += Time.deltaTime;
			float dt = Time.deltaTime;
			while (Time.fixedDeltaTime > 0 && fixedTime >= Time.fixedDeltaTime)
			{
				fixedTime -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Each("FixedUpdate");
			}
			Time.deltaTime = dt;
			Each("Update");
			RunInvokes();
			Each("LateUpdate");
			foreach (Doomed d in doomed.Where(d => d.due <= Time.time).ToList()) { doomed.Remove(d); Kill(d.obj); }
			objects.RemoveAll(g => g.destroyed);
			Input.Clear(false);
			ApplyLoad();
		}

		/// <summary>Steps the player loop for the given real seconds, a step each 1/60 s by default.</summary>
		public static void Run(float seconds, float step = 1f / 60)
		{
			for (int i = 0; i < (int)Math.Round(seconds / step); i++) Step(step);
		}

		/// <summary>Tells the scripts that the application was paused or resumed.</summary>
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour m in Scripts()) if (m.go.activeInHierarchy) Call(m, "OnApplicationPause", paused);
		}

		// Input for the next step.
		public static void KeyDown(KeyCode key) { Input.keysDown.Add(key); }
		public static void KeyUp(KeyCode key) { Input.keysUp.Add(key); }
		public static void ButtonDown(string name) { Input.buttonsDown.Add(name); }
		public static void MouseDown(int button) { Input.mouseDown.Add(button); }
		public static void Touch(int count) { Input.touches = count; }
		public static void SetAxis(string name, float value) { Input.axes[name] = value; }
		public static void SetAcceleration(Vector3 value) { Input.accel = value; }
		public static void SetJoysticks(params string[] names) { Input.joysticks = names; }

		/// <summary>Gives every unassigned object reference of the script a blank placeholder, as a loaded scene
		/// gives every reference an object; arrays get that many placeholders. The scripts' own types are left.</summary>
		public static T Fill<T>(T script, int arrayLength = 12) where T : MonoBehaviour
		{
			for (Type t = script.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					Type ft = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
					if (!IsEngineType(ft) || f.GetValue(script) != null) continue;
					if (!f.FieldType.IsArray) { f.SetValue(script, Placeholder(ft, f.Name)); continue; }
					Array a = Array.CreateInstance(ft, arrayLength);
					for (int i = 0; i < arrayLength; i++) a.SetValue(Placeholder(ft, f.Name + i), i);
					f.SetValue(script, a);
				}
			return script;
		}

		/// <summary>Fills the unassigned references of every script in the scene.</summary>
		public static void FillAll(int arrayLength = 12)
		{
			foreach (MonoBehaviour m in Scripts()) Fill(m, arrayLength);
		}

		internal static bool IsEngineType(Type t)
		{
			return typeof(Object).IsAssignableFrom(t) && t.Namespace != null && t.Namespace.StartsWith("UnityEngine") && !t.IsAbstract;
		}

		/// <summary>A blank object of the given engine type: a GameObject, its Transform or one of its components.</summary>
		public static Object Placeholder(Type type, string name)
		{
			if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject)) return (Object)Activator.CreateInstance(type);
			GameObject g = new GameObject(name);
			g.placeholder = true;
			if (type == typeof(GameObject)) return g;
			return typeof(Transform).IsAssignableFrom(type) ? g.transform : g.AddComponent(type);
		}

		// The engine's own work.

		static List<MonoBehaviour> Scripts()
		{
			return Objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour m in Scripts())
				if (!m.destroyed && m.started && m.isActiveAndEnabled) Call(m, method, null);
		}

		static void Activate(MonoBehaviour m)
		{
			if (m.destroyed || !m.go.activeInHierarchy) return;
			if (!m.awoken) { m.awoken = true; Call(m, "Awake", null); }
			if (m.enabled && !m.onEnableCalled && m.go.activeInHierarchy) { m.onEnableCalled = true; Call(m, "OnEnable", null); }
		}

		static void Deactivate(MonoBehaviour m)
		{
			if (!m.onEnableCalled) return;
			m.onEnableCalled = false;
			Call(m, "OnDisable", null);
		}

		static IEnumerable<GameObject> Tree(GameObject g)
		{
			yield return g;
			foreach (Transform c in g.transform.children.ToList())
				foreach (GameObject d in Tree(c.go)) yield return d;
		}

		internal static void ActiveChanged(GameObject g)
		{
			foreach (MonoBehaviour m in Tree(g).SelectMany(d => d.components.OfType<MonoBehaviour>()).ToList())
				if (m.born) { if (m.go.activeInHierarchy) Activate(m); else Deactivate(m); }
		}

		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour m = b as MonoBehaviour;
			if (m == null || !m.born || !m.go.activeInHierarchy) return;
			if (m.enabled) Activate(m); else Deactivate(m);
		}

		/// <summary>Calls a script's method by name, public or not, with the argument if it takes one.</summary>
		internal static void Call(MonoBehaviour m, string name, object arg)
		{
			string key = m.GetType().FullName + ":" + name;
			MethodInfo mi;
			if (!methods.TryGetValue(key, out mi))
			{
				for (Type t = m.GetType(); t != null && mi == null; t = t.BaseType)
					mi = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
				methods[key] = mi;
			}
			if (mi == null) return;
			try
			{
				mi.Invoke(m, mi.GetParameters().Length == 1 ? new[] { arg } : null);
			}
			catch (TargetInvocationException e)
			{
				Errors.Add(e.InnerException);
				Console.Error.WriteLine(m.GetType().Name + "." + name + ": " + e.InnerException);
			}
		}

		internal static void AddInvoke(MonoBehaviour m, string method, float delay, float rate)
		{
			invokes.Add(new DelayedCall { target = m, method = method, due = Time.time + delay, rate = rate, frame = Time.frameCount });
		}

		internal static void CancelInvoke(MonoBehaviour m, string method)
		{
			invokes.RemoveAll(c => c.target == m && c.method == method);
		}

		static void RunInvokes()
		{
			while (true)
			{
				DelayedCall c = invokes.Where(x => x.due <= Time.time && x.frame < Time.frameCount).OrderBy(x => x.due).FirstOrDefault();
				if (c == null) return;
				if (c.rate >= 0) { c.due += Math.Max(c.rate, 0); c.frame = Time.frameCount; }
				else invokes.Remove(c);
				if (c.target.destroyed) invokes.Remove(c);
				else Call(c.target, c.method, null);
			}
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (obj) doomed.Add(new Doomed { obj = obj, due = Time.time + delay });
		}

		static void Kill(Object obj)
		{
			if (obj == null || obj.destroyed) return;
			GameObject g = obj as GameObject;
			if (g == null)
			{
				Component c = obj as Component;
				// Destroying a lone script here calls OnDisable but never OnDestroy, unlike Unity,
				// which calls OnDestroy when a component is destroyed.
				if (c is MonoBehaviour) Deactivate((MonoBehaviour)c);
				obj.destroyed = true;
				if (c != null) c.go.components.Remove(c);
				return;
			}
			foreach (GameObject d in Tree(g).Reverse().ToList())
			{
				// OnDestroy is called on every script in the tree, even one that was never awoken,
				// unlike Unity, which calls it only on objects that were active at some point.
				foreach (MonoBehaviour m in d.components.OfType<MonoBehaviour>()) { Deactivate(m); Call(m, "OnDestroy", null); }
				foreach (Component c in d.components) c.destroyed = true;
				d.destroyed = true;
			}
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			invokes.RemoveAll(c => c.target.destroyed);
		}

		static void ApplyLoad()
		{
			if (pendingLevel == null) return;
			string name = pendingLevel;
			pendingLevel = null;
			foreach (GameObject g in objects.ToList()) if (g.transform.parent == null) Kill(g);
			objects.Clear(); invokes.Clear(); doomed.Clear();
			Application.loadedLevelName = name;
			Action build;
			if (builders.TryGetValue(name, out build)) build();
		}

		/// <summary>Instantiate: copies the object, its children and its components' field values; references
		/// inside the copied tree point at the copies.</summary>
		internal static Object Copy(Object original)
		{
			GameObject root = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(root, null, map);
			copy.name = root.name + "(Clone)";
			foreach (var pair in map.ToList())
			{
				if (!(pair.Value is Component) || pair.Value is Transform) continue;
				for (Type t = pair.Value.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(pair.Value);
						Object o = v as Object;
						// Only fields that directly hold an Object are remapped, so arrays and
						// lists inside the copy still point at the originals, unlike Unity's
						// Instantiate, which also remaps references in serialized arrays and
						// lists.
						if (!ReferenceEquals(o, null) && map.ContainsKey(o)) f.SetValue(pair.Value, map[o]);
					}
			}
			return original is GameObject ? copy : map[original];
		}

		static GameObject CopyTree(GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject c = new GameObject(g.name) { tag = g.tag, active = g.active };
			map[g] = c;
			map[g.transform] = c.transform;
			c.transform.localPosition = g.transform.localPosition;
			c.transform.localRotation = g.transform.localRotation;
			if (parent != null) c.transform.SetParent(parent, false);
			foreach (Component k in g.components.Skip(1))
			{
				Component n = (Component)k.CloneShallow();
				n.go = c;
				MonoBehaviour m = n as MonoBehaviour;
				// A copied script is reset to unborn, so its Awake waits for the next Step, unlike
				// Unity's Instantiate, which awakes an active copy before returning.
				if (m != null) m.awoken = m.started = m.onEnableCalled = m.born = false;
				c.components.Add(n);
				map[k] = n;
			}
			foreach (Transform child in g.transform.children.ToList()) CopyTree(child.go, c.transform, map);
			return c;
		}
	}
}
