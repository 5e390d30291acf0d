// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Transform,
// MonoBehaviour) and its player loop. Unity cannot run here; this plays its part as plainly as the game needs.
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
		string objName = "";
		public virtual string name { get { return objName; } set { objName = value; } }
		public int GetInstanceID() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		public override bool Equals(object o) { return this == (o as Object) && (o is Object || o == null); }
		public override int GetHashCode() { return GetInstanceID(); }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static Object Instantiate(Object original) { return Engine.Clone(original, null, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation, null); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Engine.Clone(original, position, rotation, null); }
		public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type t) { return Engine.AllComponents().FirstOrDefault(c => t.IsInstanceOfType(c) && c.gameObject.activeInHierarchy); }
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Component GetComponent(Type t) { return go.GetComponent(t); }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component[] GetComponents(Type t) { return go.GetComponents(t); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public Component GetComponentInChildren(Type t) { return go.GetComponentInChildren(t); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public Component[] GetComponentsInChildren(Type t) { return go.GetComponentsInChildren(t); }
		public Component[] GetComponentsInChildren(Type t, bool inactive) { return go.GetComponentsInChildren(t, inactive); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool inactive) { return go.GetComponentsInChildren<T>(inactive); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set { if (isEnabled == value) return; isEnabled = value; if (this is MonoBehaviour mb && go != null && go.activeInHierarchy) { if (value) mb.Activated(); else Engine.Message(mb, "OnDisable"); } }
		}
	}

	public class Coroutine
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal MonoBehaviour owner;
		internal float waitUntil = -1f;
		internal Coroutine waitFor;
		internal bool done;
		internal int startFrame;
	}

	public class WaitForSeconds { internal float seconds; public WaitForSeconds(float s) { seconds = s; } }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal void Activated()
		{
			if (!awoken) { awoken = true; Engine.Message(this, "Awake"); }
			if (enabled) Engine.Message(this, "OnEnable");
		}
		/// <summary>
		/// Starts the routine whatever the state of its object, whereas Unity logs an error and
		/// starts nothing when the GameObject is inactive.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool selfActive = true;
		public string tag = "Untagged";
		public int layer;
		/// <summary>
		/// Every object gets a RectTransform as its transform here, whereas a Unity GameObject made
		/// with this constructor has a plain Transform.
		/// </summary>
		public GameObject(string name) { this.name = name; var t = new RectTransform(); t.go = this; components.Add(t); Engine.objects.Add(this); }
		public override string name { get { return base.name; } set { Engine.Rename(this, base.name, value); base.name = value; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy { get { return !destroyed && selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value)
		{
			if (selfActive == value) return;
			var before = Engine.ActiveScripts(this);
			selfActive = value;
			var after = Engine.ActiveScripts(this);
			foreach (var mb in before) if (!after.Contains(mb)) { Engine.Message(mb, "OnDisable"); Engine.StopCoroutinesOf(mb); }
			foreach (var mb in after) if (!before.Contains(mb)) mb.Activated();
		}

		public Component AddComponent(Type t)
		{
			var c = (Component)Activator.CreateInstance(t, true);
			c.go = this;
			if (t.Assembly != typeof(Object).Assembly) Engine.SerializedDefaults(c);
			components.Add(c);
			Engine.Register(c);
			if (c is MonoBehaviour mb && activeInHierarchy) mb.Activated();
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type t)
		{
			foreach (var c in components) if (t.IsInstanceOfType(c) && !c.destroyed) return c;
			// A missing engine component other than Component, Behaviour or MonoBehaviour is added
			// and returned here (Renderer as a MeshRenderer), whereas Unity returns null.
			if (t.Assembly == typeof(Object).Assembly && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour))
				return AddComponent(Engine.Concrete(t));
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component[] GetComponents(Type t) { return components.Where(c => t.IsInstanceOfType(c) && !c.destroyed).ToArray(); }
		public T[] GetComponents<T>() { return GetComponents(typeof(T)).Cast<T>().ToArray(); }
		public Component[] GetComponentsInChildren(Type t) { return GetComponentsInChildren(t, false); }
		public Component[] GetComponentsInChildren(Type t, bool inactive)
		{
			var list = new List<Component>();
			foreach (var g in Engine.Tree(this)) if (inactive || g.activeInHierarchy) list.AddRange(g.GetComponents(t));
			return list.ToArray();
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren(typeof(T)).Cast<T>().ToArray(); }
		public T[] GetComponentsInChildren<T>(bool inactive) { return GetComponentsInChildren(typeof(T), inactive).Cast<T>().ToArray(); }
		public Component GetComponentInChildren(Type t)
		{
			foreach (var g in Engine.Tree(this)) if (g.activeInHierarchy) foreach (var c in g.components) if (t.IsInstanceOfType(c) && !c.destroyed) return c;
			// With no match on an active object this falls back to GetComponent on this object,
			// which answers even when the object is inactive and may add an engine component;
			// Unity returns null instead.
			return GetComponent(t);
		}
		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }
		/// <summary>
		/// Sends to every script even on an inactive object and skips a missing method silently,
		/// whereas Unity sends nothing to inactive objects and by default logs an error when no
		/// script has the method.
		/// </summary>
		public void SendMessage(string m) { foreach (var c in components.ToArray()) if (c is MonoBehaviour mb) Engine.Message(mb, m); }

		public static GameObject Find(string name)
		{
			if (name.Contains('/'))
			{
				var parts = name.Trim('/').Split('/');
				foreach (var root in Engine.objects.ToArray())
					if (root.transform.parent == null && root.name == parts[0] && root.activeInHierarchy)
					{
						var t = root.transform.Find(string.Join("/", parts.Skip(1)));
						if (parts.Length == 1) return root;
						if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
					}
				return null;
			}
			return Engine.Named(name).FirstOrDefault(g => g.activeInHierarchy);
		}
		/// <summary>
		/// An undefined tag gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
	}

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		public Transform parent { get { return parentT; } set { SetParent(value); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			var world = position;
			if (parentT != null) parentT.children.Remove(this);
			parentT = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays) position = world;
		}
		public Vector3 position
		{
			// Position is only the sum of the parents' positions here; parent rotation and scale
			// are ignored, unlike Unity.
			get { return parentT == null ? localPosition : parentT.position + localPosition; }
			set { localPosition = parentT == null ? value : value - parentT.position; }
		}
		/// <summary>
		/// World rotation is just the local rotation here, whereas Unity combines it with the
		/// parents' rotations.
		/// </summary>
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
		public Vector3 eulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }
		/// <summary>
		/// Always world +z whatever the rotation, whereas Unity turns it by the transform's
		/// rotation.
		/// </summary>
		public Vector3 forward { get { return Vector3.forward; } }
		public int childCount { get { return children.Count; } }
		public Transform root { get { return parentT == null ? this : parentT.root; } }
		public Transform GetChild(int i) { return children[i]; }
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (var part in n.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part && !c.destroyed);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string n) { return Find(n); }
		public void SetSiblingIndex(int i) { if (parentT == null) return; parentT.children.Remove(this); parentT.children.Insert(Math.Max(0, Math.Min(i, parentT.children.Count)), this); }
		public void Translate(Vector3 v) { localPosition += localRotation * v; }
		public void Translate(Vector3 v, Space s) { localPosition += s == Space.World ? v : localRotation * v; }
		public void LookAt(Transform t) { LookAt(t.position); }
		/// <summary>Turns the forward axis (+z) toward the point, with no roll, as Unity does.</summary>
		public void LookAt(Vector3 v)
		{
			var d = v - position;
			if (d.magnitude < 1e-5f) return;
			localRotation = Quaternion.Euler((float)(-Math.Asin(d.y / d.magnitude) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100);
		public Vector2 pivot = new Vector2(0.5f, 0.5f);
		public Vector2 anchoredPosition { get { return new Vector2(localPosition.x, localPosition.y); } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
		public Rect rect { get { return new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y); } }
	}

	/// <summary>The player loop: the scene's objects, one call of Frame() = one frame.</summary>
	public static class Engine
	{
		public const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, float at)> pendingDestroy = new List<(Object, float)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> messageCache = new Dictionary<(Type, string, int), MethodInfo>();
		static GameObject mouseOver, pointerOver;
		/// <summary>Builds the scene of that name (the start sets it).</summary>
		public static Action<string> SceneBuilder;
		public static string sceneToLoad, loadedScene;
		public static bool quit;
		public static float frameSeconds = 1f / 60f;

		public static void LoadScene(string name) { sceneToLoad = name; }
		/// <summary>A fresh start: no objects, time at zero, no input (the start calls it before building the scene).</summary>
		public static void Reset()
		{
			objects.Clear(); coroutines.Clear(); pendingDestroy.Clear(); exceptions.Clear();
			behaviours.Clear(); unstarted.Clear(); updaters.Clear(); colliders.Clear(); cameras.Clear(); byName.Clear(); particles.Clear();
			sceneToLoad = null; quit = false; mouseOver = null; pointerOver = null;
			Time.time = Time.unscaledTime = 0; Time.frameCount = 0; Time.timeScale = 1;
			Input.buttonsHeld.Clear(); Input.keysHeld.Clear(); Input.mousePosition = Vector3.zero;
			Screen.width = 1920; Screen.height = 1080; Screen.fullScreen = true;
			PlayerPrefs.Reload();
		}
		/// <summary>Every live object of the scene, active or not, and the roots of the hierarchy.</summary>
		public static List<GameObject> All() { return objects.Where(g => !g.destroyed).ToList(); }
		public static List<GameObject> Roots() { return All().Where(g => g.transform.parent == null).ToList(); }

		internal static Type Concrete(Type t)
		{
			if (t == typeof(Renderer)) return typeof(MeshRenderer);
			return t;
		}
		internal static IEnumerable<GameObject> Tree(GameObject g)
		{
			yield return g;
			foreach (var c in g.transform.children.ToArray()) foreach (var x in Tree(c.gameObject)) yield return x;
		}
		internal static IEnumerable<Component> AllComponents() { return objects.ToArray().SelectMany(g => g.components.ToArray()).Where(c => !c.destroyed); }
		// registries kept as objects come and go: scripts, colliders, cameras, objects by name
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<MonoBehaviour> unstarted = new List<MonoBehaviour>();
		internal static readonly List<MonoBehaviour> updaters = new List<MonoBehaviour>();
		internal static readonly List<BoxCollider> colliders = new List<BoxCollider>();
		internal static readonly List<Camera> cameras = new List<Camera>();
		internal static readonly List<ParticleSystem> particles = new List<ParticleSystem>();
		static readonly Dictionary<string, List<GameObject>> byName = new Dictionary<string, List<GameObject>>();
		internal static void Register(Component c)
		{
			if (c is MonoBehaviour mb) { behaviours.Add(mb); unstarted.Add(mb); if (Find(mb.GetType(), "Update", 0) != null) updaters.Add(mb); }
			else if (c is BoxCollider bc) colliders.Add(bc);
			else if (c is Camera cam) cameras.Add(cam);
			else if (c is ParticleSystem ps) particles.Add(ps);
		}
		internal static void Rename(GameObject g, string before, string after)
		{
			if (before != null && byName.TryGetValue(before, out var l)) l.Remove(g);
			if (!byName.TryGetValue(after, out l)) byName[after] = l = new List<GameObject>();
			l.Add(g);
		}
		internal static IEnumerable<GameObject> Named(string name) { return byName.TryGetValue(name, out var l) ? l.Where(g => !g.destroyed).ToArray() : new GameObject[0]; }
		static bool anyDestroyed;
		static void Compact()
		{
			if (!anyDestroyed) return;
			anyDestroyed = false;
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(c => c.destroyed);
			updaters.RemoveAll(c => c.destroyed);
			unstarted.RemoveAll(c => c.destroyed || c.started);
			colliders.RemoveAll(c => c.destroyed);
			cameras.RemoveAll(c => c.destroyed);
			particles.RemoveAll(c => c.destroyed);
			foreach (var l in byName.Values) l.RemoveAll(g => g.destroyed);
		}
		internal static List<MonoBehaviour> ActiveScripts(GameObject root)
		{
			return Tree(root).Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(m => m.enabled && !m.destroyed).ToList();
		}

		static MethodInfo Find(Type t, string name, int args)
		{
			if (messageCache.TryGetValue((t, name, args), out var m)) return m;
			for (var ty = t; ty != null && m == null; ty = ty.BaseType)
				m = ty.GetMethods(Flags | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
			return messageCache[(t, name, args)] = m;
		}
		internal static void Message(MonoBehaviour mb, string name, params object[] args)
		{
			if (mb.destroyed) return;
			var m = Find(mb.GetType(), name, args.Length);
			if (m == null) return;
			object r;
			try { r = m.Invoke(mb, args); }
			catch (TargetInvocationException ex) { Report(ex.InnerException); return; }
			if (r is IEnumerator e) StartCoroutine(mb, e);
		}

		/// <summary>Exceptions thrown by scripts, logged as Unity logs them; the frame goes on.</summary>
		public static readonly List<Exception> exceptions = new List<Exception>();
		internal static void Report(Exception ex) { exceptions.Add(ex); Debug.LogError(ex); }

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			var c = new Coroutine { owner = mb, startFrame = Time.frameCount };
			c.stack.Push(routine);
			coroutines.Add(c);
			Step(c);
			return c;
		}
		internal static void StopCoroutinesOf(MonoBehaviour mb) { foreach (var c in coroutines) if (c.owner == mb) c.done = true; }

		static void Step(Coroutine c)
		{
			while (!c.done)
			{
				if (c.owner.destroyed) { c.done = true; return; }
				var e = c.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Report(ex); c.done = true; return; }
				if (!more)
				{
					c.stack.Pop();
					if (c.stack.Count == 0) { c.done = true; return; }
					continue;
				}
				var y = e.Current;
				if (y is IEnumerator inner) { c.stack.Push(inner); continue; }
				if (y is WaitForSeconds w) { c.waitUntil = Time.time + w.seconds; return; }
				if (y is Coroutine other) { c.waitFor = other; return; }
				return;
			}
		}

		static bool Alive(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.go != null && mb.go.activeInHierarchy; }

		/// <summary>Runs one frame: Start, Update, coroutines, LateUpdate, mouse messages, end-of-frame destroys.</summary>
		public static void Frame()
		{
			Time.Advance(frameSeconds);
			Input.BeginFrame();
			for (bool again = true; again;)
			{
				again = false;
				foreach (var mb in unstarted.ToArray())
					if (!mb.started && Alive(mb)) { mb.started = true; again = true; Message(mb, "Start"); if (sceneToLoad != null) break; }
				unstarted.RemoveAll(c => c.destroyed || c.started);
				if (sceneToLoad != null) break;
			}
			if (sceneToLoad == null)
				foreach (var mb in updaters.ToArray())
				{
					if (mb.started && Alive(mb)) Message(mb, "Update");
					if (sceneToLoad != null) break;
				}
			if (sceneToLoad == null)
				foreach (var c in coroutines.ToList())
				{
					if (c.done || c.startFrame == Time.frameCount) continue;	// a coroutine first resumes in the frame after the one that started it
					if (c.waitFor != null) { if (!c.waitFor.done) continue; c.waitFor = null; }
					if (c.waitUntil >= 0) { if (Time.time < c.waitUntil) continue; c.waitUntil = -1; }
					Step(c);
					if (sceneToLoad != null) break;
				}
			coroutines.RemoveAll(c => c.done);
			foreach (var ps in particles.ToArray()) if (!ps.destroyed) ps.Simulate(Time.deltaTime);
			if (sceneToLoad == null) { MouseMessages(); PointerMessages(); }
			foreach (var p in pendingDestroy.ToList()) if (p.at <= Time.time) { pendingDestroy.Remove(p); DestroyNow(p.obj); }
			Compact();
			Input.EndFrame();
			if (sceneToLoad != null)
			{
				var name = sceneToLoad;
				sceneToLoad = null;
				foreach (var g in objects.ToArray()) if (g.transform.parent == null) DestroyNow(g);
				Compact();
				coroutines.Clear();
				pendingDestroy.Clear();
				mouseOver = pointerOver = null;
				loadedScene = name;
				SceneBuilder?.Invoke(name);
			}
		}

		static void MouseMessages()
		{
			GameObject hit = null;
			var cam = Camera.main;
			if (cam != null)
			{
				var ray = cam.ScreenPointToRay(Input.mousePosition);
				float best = float.MaxValue;
				foreach (var bc in colliders.ToArray())
				{
					if (!bc.enabled || !bc.gameObject.activeInHierarchy) continue;
					float d = bc.Intersect(ray);
					if (d >= 0 && d < best) { best = d; hit = bc.gameObject; }
				}
			}
			if (mouseOver != null && mouseOver != hit && !mouseOver.destroyed) mouseOver.SendMessage("OnMouseExit");
			mouseOver = hit;
			if (hit != null) hit.SendMessage("OnMouseOver");
		}

		/// <summary>OnPointerEnter/OnPointerExit, as the event system sends them: the UI element under the mouse is the last made
		/// active one with a pointer handler whose rect (transform.position as screen pixels + RectTransform.rect) holds it.</summary>
		static void PointerMessages()
		{
			GameObject hit = null;
			var m = Input.mousePosition;
			foreach (var c in behaviours)
			{
				if (!(c is EventSystems.IPointerEnterHandler || c is EventSystems.IPointerExitHandler) || c.destroyed || !c.go.activeInHierarchy) continue;
				var t = (RectTransform)c.go.transform;
				var r = t.rect;
				r.x += t.position.x; r.y += t.position.y;
				if (r.Contains(m)) hit = c.go;
			}
			if (hit == pointerOver) return;
			var e = new EventSystems.PointerEventData { position = m };
			try
			{
				if (pointerOver != null && !pointerOver.destroyed) foreach (var h in pointerOver.components.OfType<EventSystems.IPointerExitHandler>().ToList()) h.OnPointerExit(e);
				if (hit != null) foreach (var h in hit.components.OfType<EventSystems.IPointerEnterHandler>().ToList()) h.OnPointerEnter(e);
			}
			catch (Exception ex) { Report(ex); }
			pointerOver = hit;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (ReferenceEquals(obj, null)) return;
			pendingDestroy.Add((obj, Time.time + t));
		}
		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			anyDestroyed = true;
			if (obj is GameObject g)
			{
				foreach (var x in Tree(g).ToList())
				{
					foreach (var c in x.components) { if (c is MonoBehaviour mb && x.activeInHierarchy && mb.enabled) Message(mb, "OnDisable"); if (c is MonoBehaviour mb2 && mb2.awoken) Message(mb2, "OnDestroy"); c.destroyed = true; }
					x.destroyed = true;
				}
				if (g.transform.parentT != null) g.transform.parentT.children.Remove(g.transform);
			}
			else if (obj is Component c)
			{
				if (c is Transform) return;
				// Destroying an enabled script on an active object calls no OnDisable here,
				// whereas Unity calls OnDisable before OnDestroy.
				if (c is MonoBehaviour mb && mb.awoken) Message(mb, "OnDestroy");
				c.destroyed = true;
				c.go.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		// ---- Instantiate: clone a GameObject with its children and components, re-pointing inner references
		internal static Object Clone(Object original, Vector3? pos, Quaternion? rot, Transform parent)
		{
			if (original is GameObject g) return CloneGO(g, pos, rot, parent);
			if (original is Component c) return ((GameObject)CloneGO(c.gameObject, pos, rot, parent)).components[c.gameObject.components.IndexOf(c)];
			var copy = (Object)Activator.CreateInstance(original.GetType(), true);
			CopyFields(original, copy, null, true);
			copy.name = original.name + "(Clone)";
			return copy;
		}
		static GameObject CloneGO(GameObject g, Vector3? pos, Quaternion? rot, Transform parent)
		{
			var map = new Dictionary<Object, Object>();
			var created = new List<GameObject>();
			var copy = CopyTree(g, map, created);
			copy.name = g.name + "(Clone)";
			foreach (var kv in map) if (kv.Key is Component src) CopyFields(src, (Component)kv.Value, map, src.GetType().Assembly == typeof(Object).Assembly);
			var t = copy.transform;
			if (parent != null) t.SetParent(parent, false);
			if (pos.HasValue) t.position = pos.Value;
			if (rot.HasValue) t.rotation = rot.Value;
			foreach (var x in created) foreach (var mb in x.components.OfType<MonoBehaviour>().ToList()) if (x.activeInHierarchy && mb.enabled) mb.Activated(); else if (x.activeInHierarchy && !mb.awoken) { mb.awoken = true; Message(mb, "Awake"); }
			return copy;
		}
		static GameObject CopyTree(GameObject g, Dictionary<Object, Object> map, List<GameObject> created)
		{
			var n = new GameObject(g.name) { tag = g.tag, layer = g.layer, selfActive = g.selfActive };
			created.Add(n);
			map[g] = n;
			map[g.transform] = n.transform;
			foreach (var c in g.components.Skip(1))
			{
				var nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.go = n;
				n.components.Add(nc);
				Register(nc);
				map[c] = nc;
			}
			foreach (var ch in g.transform.children)
			{
				var nch = CopyTree(ch.gameObject, map, created);
				nch.transform.parentT = n.transform;
				n.transform.children.Add(nch.transform);
			}
			return n;
		}
		/// <summary>As Unity's serializer leaves a script: public arrays empty rather than null, public strings "".</summary>
		internal static void SerializedDefaults(Component c)
		{
			// Only strings and one-dimensional arrays are filled in here; Unity's serializer also
			// gives public List<T> fields and serializable class fields fresh instances instead of
			// null.
			foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.GetValue(c) != null || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
				if (f.FieldType == typeof(string)) f.SetValue(c, "");
				else if (f.FieldType.IsArray && f.FieldType.GetArrayRank() == 1) f.SetValue(c, System.Array.CreateInstance(f.FieldType.GetElementType(), 0));
			}
		}
		static readonly HashSet<string> engineFields = new HashSet<string> { "go", "destroyed", "awoken", "started", "parentT", "children", "components" };
		static void CopyFields(object src, object dst, Dictionary<Object, Object> map, bool all)
		{
			for (var t = src.GetType(); t != null && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(Flags | BindingFlags.DeclaredOnly))
				{
					if (f.IsStatic || f.IsInitOnly && !all || engineFields.Contains(f.Name) && f.DeclaringType.Assembly == typeof(Object).Assembly) continue;
					if (!all && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (f.IsDefined(typeof(NonSerializedAttribute), false) && !all) continue;
					f.SetValue(dst, Remap(f.GetValue(src), map));
				}
		}
		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map != null && map.TryGetValue(o, out var m) ? m : v;
			if (v is System.Array a && !(v is string))
			{
				var n = (System.Array)a.Clone();
				if (!a.GetType().GetElementType().IsValueType) for (int i = 0; i < n.Length; i++) n.SetValue(Remap(n.GetValue(i), map), i);
				return n;
			}
			if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var n = (IList)Activator.CreateInstance(v.GetType());
				foreach (var x in l) n.Add(Remap(x, map));
				return n;
			}
			// Any other reference value, such as a dictionary or a plain class instance, is shared
			// by original and clone here, whereas Unity deep-copies serializable classes and
			// leaves unserialized fields to the clone's own initializers.
			return v;
		}
	}
}
