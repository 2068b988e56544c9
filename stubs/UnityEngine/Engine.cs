// Stand-in for the Unity player's core loop (not a Unity API): the objects of the loaded scenes,
// the frame loop that calls the scripts' messages in the engine's order, coroutines and Invoke,
// deferred Destroy, Instantiate (clones with their children and serialized fields) and scene
// loading from a table of scene builders that the start registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal interface ITickable { void Tick(float deltaTime); }

	public static class Engine
	{
		/// <summary>
		/// Each frame advances game time by exactly this much, whatever the wall clock, unlike
		/// Unity's measured frame time.
		/// </summary>
		public const float FrameTime = 1f / 30f;
		internal class InvokeEntry { public MonoBehaviour owner; public string method; public double due; public float repeat; }

		internal static readonly List<GameObject> s_Objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		internal static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		internal static readonly List<ITickable> s_Tickables = new List<ITickable>();
		static readonly List<KeyValuePair<Object, double>> s_Destroys = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
		static readonly Dictionary<Type, List<FieldInfo>> s_Fields = new Dictionary<Type, List<FieldInfo>>();
		internal static int s_Suspend;
		internal static bool s_InEndOfFrame;
		static string s_PendingScene;
		static AsyncOperation s_PendingAsync;
		static bool s_QuitPending;
		static double s_FixedAccum;

		/// <summary>The scene loaded last.</summary>
		public static string LoadedScene { get; private set; }
		/// <summary>Set once the app has quit (Application.Quit or the start's quit).</summary>
		public static bool HasQuit { get; private set; }
		/// <summary>Called after a scene's builder ran and before its objects wake, to link fields.</summary>
		public static Action<string, List<GameObject>> SceneBuilt;

		public static void RegisterScene(string name, Action build) { s_Scenes[name] = build; }
		public static IEnumerable<GameObject> Objects() { return s_Objects.ToArray(); }
		internal static void Register(GameObject go) { s_Objects.Add(go); }

		/// <summary>Marks a GameObject as a prefab: a template outside the scene that is only cloned.</summary>
		public static GameObject MakePrefab(GameObject go) { go.m_IsAsset = true; Refresh(go); return go; }
		public static bool IsPrefab(GameObject go) { return go.m_IsAsset; }

		public static void LoadScene(string name)
		{
			Action build;
			if (!s_Scenes.TryGetValue(name, out build))
			{
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in s_Objects.ToArray())
				if (go.transform.parent == null && !go.m_DontDestroy && !go.m_IsAsset && (go.hideFlags & HideFlags.DontSave) == 0)
					DestroyNow(go);
			s_Coroutines.RemoveAll(c => c.m_Done);
			LoadedScene = name;
			int first = s_Objects.Count;
			s_Suspend++;
			try
			{
				build();
				if (SceneBuilt != null) SceneBuilt(name, s_Objects.GetRange(first, s_Objects.Count - first));
			}
			catch (Exception e) { LogException(e); }
			finally { s_Suspend--; }
			foreach (GameObject go in s_Objects.ToArray()) if (go.transform.parent == null) Refresh(go);
		}
		internal static void RequestLoad(string name) { s_PendingScene = name; }
		internal static AsyncOperation RequestLoadAsync(string name)
		{
			s_PendingScene = name;
			s_PendingAsync = new AsyncOperation();
			return s_PendingAsync;
		}
		internal static void RequestQuit() { s_QuitPending = true; }

		/// <summary>Sends OnApplicationQuit, saves PlayerPrefs and ends the app.</summary>
		public static void Quit()
		{
			if (HasQuit) return;
			SendToAll("OnApplicationQuit", null);
			PlayerPrefs.Save();
			HasQuit = true;
		}

		/// <summary>Sends a message to every awake script of the active objects (OnApplicationPause, ...).</summary>
		public static void SendToAll(string message, object arg)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (!mb.m_Destroyed && mb.m_Awoken && mb.gameObject.activeInHierarchy) CallMessage(mb, message, arg, false);
		}

		/// <summary>Runs one frame of FrameTime seconds.</summary>
		public static void Step()
		{
			Time.BeginFrame(FrameTime);
			Input.BeginFrame();
			RunStarts();
			if (Time.timeScale > 0)
			{
				s_FixedAccum += Time.deltaTime;
				while (s_FixedAccum >= Time.fixedDeltaTime - 1e-6)
				{
					s_FixedAccum -= Time.fixedDeltaTime;
					Time.s_InFixed = true;
					RunMessage("FixedUpdate");
					Time.s_InFixed = false;
				}
			}
			// Tickable components (animation, agents) advance before Update; Unity evaluates
			// animation after Update and before LateUpdate.
			foreach (ITickable t in s_Tickables.ToArray()) if (!((Component)t).m_Destroyed && ((Component)t).gameObject.activeInHierarchy) t.Tick(Time.deltaTime);
			// Physics steps once per frame, after all of the frame's FixedUpdate calls, where
			// Unity steps it after each FixedUpdate.
			Physics.Step();
			RunMessage("Update");
			RunCoroutines(false);
			RunInvokes();
			RunMessage("LateUpdate");
			// OnGUI is called once per frame, where Unity calls it once for each GUI event
			// (layout, repaint, input).
			RunMessage("OnGUI");
			s_InEndOfFrame = true;
			RunCoroutines(true);
			s_InEndOfFrame = false;
			s_Coroutines.RemoveAll(c => c.m_Done);
			foreach (var d in s_Destroys.ToArray())
				if (d.Value <= Time.s_Time + 1e-5) { s_Destroys.Remove(d); DestroyNow(d.Key); }
			if (s_PendingScene != null)
			{
				// Async progress is simulated rather than loaded in the background: a load
				// requested during a frame reads 0.3, 0.6 and 0.9 at the ends of that frame and
				// the next two, and the scene loads at the end of the third frame after it.
				if (s_PendingAsync != null && s_PendingAsync.progress < 0.9f) s_PendingAsync.progress = Math.Min(0.9f, s_PendingAsync.progress + 0.3f);
				else
				{
					string scene = s_PendingScene;
					AsyncOperation op = s_PendingAsync;
					s_PendingScene = null; s_PendingAsync = null;
					LoadScene(scene);
					if (op != null) { op.progress = 1f; op.isDone = true; }
				}
			}
			if (s_QuitPending) Quit();
		}

		/// <summary>Starts the scripts enabled since the last frame. A frame does it first; the start
		/// does it too before a touch, which Unity delivers after the frame's Starts.</summary>
		public static void RunStarts()
		{
			for (int pass = 0; pass < 8; pass++)
			{
				bool any = false;
				foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				{
					if (mb.m_Destroyed || !mb.m_EnabledState || mb.m_Started) continue;
					mb.m_Started = true;
					any = true;
					CallMessage(mb, "Start", null, false);
				}
				if (!any) return;
			}
		}

		static void RunMessage(string message)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (!mb.m_Destroyed && mb.m_EnabledState && mb.m_Started) CallMessage(mb, message, null, false);
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in s_Coroutines.ToArray())
			{
				if (c.m_Owner.m_Destroyed) { c.m_Done = true; continue; }
				if (c.Ready(endOfFrame)) c.Step();
			}
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry i in s_Invokes.ToArray())
			{
				if (i.due > Time.s_Time + 1e-5 || !s_Invokes.Contains(i)) continue;
				if (i.repeat > 0) i.due += i.repeat; else s_Invokes.Remove(i);
				if (i.owner.m_Destroyed) { s_Invokes.Remove(i); continue; }
				if (!CallMessage(i.owner, i.method, null, false))
					Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
			}
		}

		// ---- state changes -------------------------------------------------------------

		internal static void Refresh(GameObject go)
		{
			if (s_Suspend > 0 || go.m_Destroyed) return;
			foreach (Component c in go.m_Components.ToArray())
				if (c is MonoBehaviour && !c.m_Destroyed) UpdateState((MonoBehaviour)c);
			foreach (Transform child in go.transform.m_Children.ToArray()) Refresh(child.gameObject);
		}

		internal static void UpdateState(MonoBehaviour mb)
		{
			if (s_Suspend > 0 || mb.m_Destroyed) return;
			if (!mb.m_Awoken && mb.gameObject.activeInHierarchy)
			{
				mb.m_Awoken = true;
				CallMessage(mb, "Awake", null, false);
				if (mb.m_Destroyed) return;
			}
			bool active = mb.gameObject.activeInHierarchy;
			bool state = active && mb.enabled && mb.m_Awoken;
			if (state != mb.m_EnabledState)
			{
				mb.m_EnabledState = state;
				CallMessage(mb, state ? "OnEnable" : "OnDisable", null, false);
			}
			if (!active) mb.StopAllCoroutines();
		}

		internal static Component AddComponentRaw(GameObject go, Type type)
		{
			if (type == typeof(Transform)) return go.transform;
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type req in new[] { rc.m_Type0, rc.m_Type1 })
					if (req != null && go.GetComponent(req) == null) AddComponentRaw(go, req);
			return Attach(go, type);
		}

		/// <summary>A new component of the type on the object, known to the frame loop.</summary>
		static Component Attach(GameObject go, Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = go;
			go.m_Components.Add(c);
			if (c is MonoBehaviour) s_Behaviours.Add((MonoBehaviour)c);
			if (c is ITickable) s_Tickables.Add((ITickable)c);
			return c;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			s_Destroys.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + t));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				DestroyTree(go);
				if (go.transform.m_Parent != null) go.transform.m_Parent.m_Children.Remove(go.transform);
			}
			else if (obj is Transform) Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
			else if (obj is Component) DestroyComponent((Component)obj);
			else obj.m_Destroyed = true;
		}

		static void DestroyTree(GameObject go)
		{
			if (go.m_Destroyed) return;
			foreach (Component c in go.m_Components.ToArray()) if (!(c is Transform)) DestroyComponent(c);
			foreach (Transform child in go.transform.m_Children.ToArray()) DestroyTree(child.gameObject);
			go.m_Destroyed = true;
			go.transform.m_Destroyed = true;
			s_Objects.Remove(go);
		}

		static void DestroyComponent(Component c)
		{
			if (c.m_Destroyed) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				if (mb.m_EnabledState) { mb.m_EnabledState = false; CallMessage(mb, "OnDisable", null, false); }
				if (mb.m_Awoken) CallMessage(mb, "OnDestroy", null, false);
				mb.StopAllCoroutines();
				mb.CancelInvoke();
				s_Behaviours.Remove(mb);
			}
			if (c is ITickable) s_Tickables.Remove((ITickable)c);
			c.m_Destroyed = true;
			c.m_GameObject.m_Components.Remove(c);
		}

		// ---- messages ------------------------------------------------------------------

		internal static MethodInfo FindMethod(Type type, string name, int args)
		{
			string key = type.AssemblyQualifiedName + ":" + name + ":" + args;
			MethodInfo found;
			if (s_Methods.TryGetValue(key, out found)) return found;
			MethodInfo fallback = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (m.Name != name || m.IsGenericMethod) continue;
					int n = m.GetParameters().Length;
					if (n == args) { found = m; break; }
					if (n <= 1 && fallback == null) fallback = m;
				}
			found = found ?? fallback;
			s_Methods[key] = found;
			return found;
		}

		/// <summary>Calls a script's method by name, whatever its access; false if it has none.</summary>
		internal static bool CallMessage(MonoBehaviour mb, string name, object arg, bool withArg)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, arg != null ? 1 : 0);
			if (m == null) return false;
			try
			{
				object[] args = null;
				if (m.GetParameters().Length == 1)
				{
					Type p = m.GetParameters()[0].ParameterType;
					args = new[] { arg != null || !p.IsValueType ? arg : Activator.CreateInstance(p) };
				}
				object r = m.Invoke(mb, args);
				// A message that returns IEnumerator runs as a coroutine whatever its name, where
				// Unity allows this only for some messages such as Start and refuses it for Update
				// or Awake.
				if (r is IEnumerator) mb.StartCoroutine((IEnumerator)r);
			}
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			catch (ArgumentException e) { Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + ": " + e.Message); }
			return true;
		}

		public static void LogException(Exception e)
		{
			var lines = (e.StackTrace ?? "").Split('\n');
			Debug.s_Out.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message);
			// Only the exception's type, its message and the first four stack lines are written,
			// unlike Unity's full trace.
			for (int i = 0; i < lines.Length && i < 4; i++) Debug.s_Out.WriteLine("  " + lines[i].Trim());
		}

		// ---- finding and cloning ---------------------------------------------------------

		internal static List<Object> FindObjects(Type type, bool firstOnly)
		{
			var list = new List<Object>();
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) list.Add(go);
				foreach (Component c in go.m_Components)
					if (type.IsInstanceOfType(c) && !c.m_Destroyed) { list.Add(c); if (firstOnly) return list; }
				if (firstOnly && list.Count > 0) return list;
			}
			return list;
		}

		internal static Object Instantiate(Object original, Vector3? position, Quaternion rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject clone;
			s_Suspend++;
			try
			{
				clone = CloneTree(src, map);
				foreach (var kv in map)
					if (kv.Key is Component && !(kv.Key is Transform)) CopyFields((Component)kv.Key, (Component)kv.Value, map);
			}
			finally { s_Suspend--; }
			clone.name = src.name + "(Clone)";
			clone.transform.position = position ?? src.transform.position;
			clone.transform.rotation = position.HasValue ? rotation : src.transform.rotation;
			Refresh(clone);
			return original is GameObject ? clone : map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			go.m_ActiveSelf = src.m_ActiveSelf;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.m_LocalPosition = src.transform.m_LocalPosition;
			go.transform.m_LocalRotation = src.transform.m_LocalRotation;
			go.transform.m_LocalScale = src.transform.m_LocalScale;
			foreach (Component c in src.m_Components.ToArray())
				if (!(c is Transform) && !c.m_Destroyed)
					map[c] = Attach(go, c.GetType());
			foreach (Transform child in src.transform.m_Children.ToArray())
			{
				GameObject cc = CloneTree(child.gameObject, map);
				cc.transform.m_Parent = go.transform;
				go.transform.m_Children.Add(cc.transform);
			}
			return go;
		}

		/// <summary>The fields that Unity's serializer would copy: engine state, and the scripts'
		/// public or [SerializeField] fields of serializable types.</summary>
		public static List<FieldInfo> SerializedFields(Type type)
		{
			List<FieldInfo> list;
			if (s_Fields.TryGetValue(type, out list)) return list;
			list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (f.IsNotSerialized || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					bool engine = t.Namespace == "UnityEngine";
					if (engine || (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && IsSerializable(f.FieldType)) list.Add(f);
				}
			s_Fields[type] = list;
			return list;
		}

		static bool IsSerializable(Type t)
		{
			if (t.IsArray) return IsSerializable(t.GetElementType());
			if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && IsSerializable(t.GetGenericArguments()[0]);
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (typeof(IDictionary).IsAssignableFrom(t) || typeof(ICollection).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract) return false;
			// Any struct counts as serializable here, where Unity needs [Serializable] on a custom
			// struct just as on a class.
			return t.IsValueType || t.IsSerializable;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in SerializedFields(src.GetType())) f.SetValue(dst, Remap(f.GetValue(src), map));
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v == null) return null;
			Object o = v as Object;
			if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			Array a = v as Array;
			if (a != null)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			IList l = v as IList;
			if (l != null)
			{
				var copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object item in l) copy.Add(Remap(item, map));
				return copy;
			}
			if (v is string || v.GetType().IsValueType) return v;
			// Other objects, such as instances of [Serializable] classes, get a shallow copy:
			// nested references stay shared with the original, and Object fields inside them are
			// not remapped to the clone's. Unity copies them deeply.
			return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
		}
	}
}
