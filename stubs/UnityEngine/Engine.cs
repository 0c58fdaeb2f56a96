// This engine stand-in's own driver (no counterpart in the Unity engine): it runs frames, the object life cycle,
// coroutines, invokes, messages and scene loads for the host program and the tests, and sets the mouse pointer that Input reads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public static class Engine
	{
		const BindingFlags AllInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		// Everything Debug printed, in order.
		public static readonly List<string> LogLines = new List<string>();

		// Set by Application.Quit.
		public static bool QuitRequested;

		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		static readonly List<Object> s_PendingDestroy = new List<Object>();
		static readonly List<KeyValuePair<string, AsyncOperation>> s_PendingLoads = new List<KeyValuePair<string, AsyncOperation>>();
		static readonly Dictionary<string, KeyValuePair<Action, int>> s_Scenes = new Dictionary<string, KeyValuePair<Action, int>>();
		static readonly Dictionary<Type, Dictionary<string, List<MethodInfo>>> s_Methods = new Dictionary<Type, Dictionary<string, List<MethodInfo>>>();
		static Dictionary<string, Type> s_ScriptTypes;
		static bool s_InFrame;

		class InvokeEntry
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float repeat;
		}

		// ---- the host's and tests' API ----

		// Destroys every object (kept ones too), clears PlayerPrefs, time, gravity and the ignored collisions, pending work, the pointer and the log;
		// scene registrations stay.
		public static void Reset()
		{
			foreach (GameObject go in new List<GameObject>(s_Objects))
				if (ReferenceEquals(go.transform.parent, null))
					DestroyNow(go);
			foreach (GameObject go in new List<GameObject>(s_Objects))
				DestroyNow(go);
			s_Objects.Clear();
			s_Behaviours.Clear();
			s_Coroutines.Clear();
			s_Invokes.Clear();
			s_PendingDestroy.Clear();
			s_PendingLoads.Clear();
			PlayerPrefs.Clear();
			Resources.Clear();
			Time.Reset();
			Random.Reset();
			Physics.Reset();
			Application.s_LoadedLevelName = "";
			Application.s_LoadedLevel = -1;
			QuitRequested = false;
			Input.s_MousePosition = Input.s_LastMousePosition = new Vector3(0f, 0f, 0f);
			Input.s_MousePressed = Input.s_MouseWasPressed = false;
			Input.s_KeyUp = KeyCode.None;
			lock (LogLines)
				LogLines.Clear();
		}

		public static void RegisterScene(string name, Action build, int index = -1)
		{
			s_Scenes[name] = new KeyValuePair<Action, int>(build, index);
		}

		// One frame: pending Starts, Update, invokes, coroutines, LateUpdate, end of frame (coroutines waiting for it,
		// destroys, scene loads), then time moves on one step.
		public static void Frame()
		{
			s_InFrame = true;
			WWW.ShowArrived();
			RunStarts();
			// FixedUpdate runs exactly once a frame and bodies step by Time.deltaTime, whereas
			// Unity calls it on its own fixed timestep, zero or several times in one frame.
			CallAll("FixedUpdate");
			foreach (GameObject go in s_Objects.ToArray())
			{
				Rigidbody body = go.IsLive && go.m_Active ? go.GetComponent<Rigidbody>() : null;
				if (body != null)
					body.Step(Time.deltaTime);
			}
			Physics.SendContacts();
			CallAll("Update");
			RunInvokes();
			RunCoroutines();
			CallAll("LateUpdate");
			RunEndOfFrame();
			s_InFrame = false;
			Input.s_MouseWasPressed = Input.s_MousePressed;
			Input.s_LastMousePosition = Input.s_MousePosition;
			Input.s_KeyUp = KeyCode.None;
			Time.s_Time += Time.deltaTime;
			Time.s_FrameCount++;
		}

		public static void RunFrames(int n)
		{
			for (int i = 0; i < n; i++)
				Frame();
		}

		// Runs frames until done() holds; while a WWW request is out it sleeps about 1 ms a frame so the reply can arrive.
		public static bool RunUntil(Func<bool> done, int maxFrames = 3000)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (done())
					return true;
				Frame();
				if (WWW.PendingCount > 0)
					Thread.Sleep(1);
			}
			return done();
		}

		// Moves the mouse pointer to a screen position (pixels from the bottom left) and holds or releases its left button;
		// the frames that follow read it from Input, as the mouse and as a touch, a press or release counting in the first frame after it.
		public static void SetPointer(Vector3 screenPosition, bool pressed)
		{
			Input.s_MousePosition = screenPosition;
			Input.s_MousePressed = pressed;
		}

		// Presses and releases a key: Input.GetKeyUp holds for it in the next frame.
		public static void PressKey(KeyCode key)
		{
			Input.s_KeyUp = key;
		}

		// What NGUI's UICamera does on a tap.
		public static void Click(GameObject go)
		{
			SendMessage(go, "OnClick", null, false, SendMessageOptions.DontRequireReceiver);
		}

		// ---- log ----

		internal static void Write(string line)
		{
			lock (LogLines)
				LogLines.Add(line);
			Console.WriteLine(line);
		}

		static void LogException(Exception e, string where)
		{
			if (e is TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			List<string> frames = new List<string>();
			foreach (string line in (e.StackTrace ?? "").Split('\n'))
				if (!line.Contains(" System.Reflection.") && !line.Contains(" System.RuntimeMethodHandle."))
					frames.Add(line.TrimEnd('\r'));
			Debug.LogError(e.GetType().FullName + ": " + e.Message + " (in " + where + ")\n" + string.Join("\n", frames));
		}

		// ---- objects ----

		internal static void Register(GameObject go)
		{
			s_Objects.Add(go);
		}

		internal static IEnumerable<GameObject> LiveGameObjects()
		{
			foreach (GameObject go in s_Objects.ToArray())
				if (go.IsLive)
					yield return go;
		}

		internal static IEnumerable<Object> LiveObjectsOfType(Type type)
		{
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (!go.IsLive)
					continue;
				if (type.IsInstanceOfType(go))
					yield return go;
				foreach (Component c in go.m_Components.ToArray())
					if (!c.m_Destroyed && type.IsInstanceOfType(c))
						yield return c;
			}
		}

		// A name, or a path "a/b/c" ("/a/b" starts at a root object); active objects only.
		internal static GameObject FindGameObject(string name)
		{
			if (name.IndexOf('/') < 0)
			{
				foreach (GameObject go in LiveGameObjects())
					if (go.m_Active && go.name == name)
						return go;
				return null;
			}
			bool fromRoot = name.StartsWith("/");
			string path = fromRoot ? name.Substring(1) : name;
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			string rest = slash < 0 ? null : path.Substring(slash + 1);
			foreach (GameObject go in LiveGameObjects())
			{
				if (go.name != first || (fromRoot && !ReferenceEquals(go.transform.parent, null)))
					continue;
				Transform t = rest == null ? go.transform : go.transform.Find(rest);
				if (!ReferenceEquals(t, null) && t.gameObject.m_Active)
					return t.gameObject;
			}
			return null;
		}

		internal static Type FindComponentType(string name)
		{
			if (s_ScriptTypes == null)
			{
				Dictionary<string, Type> types = new Dictionary<string, Type>();
				foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				{
					Type[] all;
					try { all = a.GetTypes(); }
					catch (ReflectionTypeLoadException e) { all = e.Types; }
					foreach (Type t in all)
						if (t != null && !t.IsAbstract && t.IsSubclassOf(typeof(MonoBehaviour)) && !types.ContainsKey(t.Name))
							types[t.Name] = t;
				}
				s_ScriptTypes = types;
			}
			Type found;
			return s_ScriptTypes.TryGetValue(name, out found) ? found : null;
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			if (type == typeof(Transform))
				return go.transform;
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = go;
			go.m_Components.Add(c);
			// As Unity's serializer does, a public field of a [Serializable] class starts as a new instance, a string as "".
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (f.GetValue(c) == null && f.FieldType == typeof(string))
					f.SetValue(c, string.Empty);
				else if (f.GetValue(c) == null && !f.FieldType.IsAbstract && f.FieldType.IsDefined(typeof(SerializableAttribute), false)
					&& !typeof(Object).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
					f.SetValue(c, Activator.CreateInstance(f.FieldType));
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && go.IsLive)
			{
				s_Behaviours.Add(mb);
				if (go.m_Active)
					Awaken(mb);
			}
			return c;
		}

		static void Awaken(MonoBehaviour mb)
		{
			if (!mb.m_Awoken)
			{
				mb.m_Awoken = true;
				Call(mb, "Awake");
			}
			if (mb.m_Enabled && !mb.m_Destroyed && mb.gameObject.m_Active)
				Call(mb, "OnEnable");
		}

		internal static void SetActive(GameObject go, bool value)
		{
			if (go.m_Active == value)
				return;
			go.m_Active = value;
			if (!go.IsLive)
				return;
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.m_Destroyed)
					continue;
				if (value)
					Awaken(mb);
				else
				{
					if (mb.m_Enabled && mb.m_Awoken)
						Call(mb, "OnDisable");
					StopCoroutines(mb, null);
				}
			}
		}

		internal static void SetEnabled(Behaviour b, bool value)
		{
			if (b.m_Enabled == value)
				return;
			b.m_Enabled = value;
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || mb.m_Destroyed || !mb.m_Awoken || !mb.gameObject.IsLive || !mb.gameObject.m_Active)
				return;
			Call(mb, value ? "OnEnable" : "OnDisable");
		}

		// ---- destruction ----

		internal static void ScheduleDestroy(Object obj)
		{
			if (!s_PendingDestroy.Exists(o => ReferenceEquals(o, obj)))
				s_PendingDestroy.Add(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed)
				return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.m_IsAsset)
				{
					Debug.LogError("Destroying assets is not permitted: " + go.name);
					return;
				}
				List<GameObject> branch = go.transform.BranchObjects();
				foreach (GameObject g in branch)
					foreach (Component c in g.m_Components.ToArray())
						DestroyComponent(c);
				foreach (GameObject g in branch)
				{
					g.m_Destroyed = true;
					s_Objects.RemoveAll(o => ReferenceEquals(o, g));
				}
				Transform parent = go.transform.m_Parent;
				if (!ReferenceEquals(parent, null))
				{
					parent.m_Children.RemoveAll(t => ReferenceEquals(t, go.transform));
					go.transform.m_Parent = null;
				}
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				if (comp is Transform)
				{
					Debug.LogError("Can't destroy Transform component of '" + comp.name + "'.");
					return;
				}
				DestroyComponent(comp);
				comp.gameObject.m_Components.RemoveAll(c => ReferenceEquals(c, comp));
				return;
			}
			obj.m_Destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c.m_Destroyed)
				return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && mb.m_Awoken)
			{
				if (mb.m_Enabled && mb.gameObject.m_Active)
					Call(mb, "OnDisable");
				Call(mb, "OnDestroy");
			}
			c.m_Destroyed = true;
			// By reference: a destroyed object compares equal to null.
			if (!ReferenceEquals(mb, null))
			{
				StopCoroutines(mb, null);
				CancelInvokes(mb, null);
				s_Behaviours.RemoveAll(b => ReferenceEquals(b, mb));
			}
		}

		// ---- cloning ----

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (ReferenceEquals(original, null) || original.m_Destroyed)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject;
			if (source == null && original is Component)
				source = ((Component)original).gameObject;
			if (source == null)
			{
				// A plain engine object, such as a Material, is copied field by field, so its
				// arrays and other reference fields stay shared with the original; Unity's
				// Instantiate copies serialized data and gives the copy its own arrays.
				Object copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = CloneBranch(source, map);
			clone.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map);
			if (position.HasValue)
				clone.transform.position = position.Value;
			if (rotation.HasValue)
				clone.transform.rotation = rotation.Value;
			foreach (GameObject g in clone.transform.BranchObjects())
			{
				foreach (Component c in g.m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null)
						continue;
					s_Behaviours.Add(mb);
					if (g.m_Active && !mb.m_Destroyed)
						Awaken(mb);
				}
			}
			return original is Component ? map[original] : clone;
		}

		static GameObject CloneBranch(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name, false);
			go.m_Active = source.m_Active;
			go.layer = source.layer;
			go.tag = source.tag;
			Transform st = source.transform, t = go.transform;
			t.localPosition = st.localPosition;
			t.localScale = st.localScale;
			t.localRotation = st.localRotation;
			t.localEulerAngles = st.localEulerAngles;
			map[source] = go;
			map[st] = t;
			foreach (Component c in source.m_Components)
			{
				if (c is Transform || c.m_Destroyed)
					continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.m_GameObject = go;
				Behaviour b = c as Behaviour;
				if (b != null)
					((Behaviour)copy).m_Enabled = b.m_Enabled;
				go.m_Components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in st.m_Children)
			{
				GameObject childCopy = CloneBranch(child.gameObject, map);
				childCopy.transform.m_Parent = t;
				t.m_Children.Add(childCopy.transform);
			}
			return go;
		}

		// Copies the component's own fields (not the engine's bookkeeping); references into the cloned branch point at the copies.
		// Arrays and lists are copied; other reference types that Unity would not serialize keep the copy's own new value.
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(AllInstance))
				{
					Type ft = f.FieldType;
					object v = f.GetValue(from);
					// Private value, string, engine-object, array and list fields are copied too,
					// with or without SerializeField, whereas Unity's Instantiate copies only
					// serialized fields and leaves the others at their initial values.
					if (ft.IsValueType || ft == typeof(string))
						f.SetValue(to, v);
					else if (v == null)
						f.SetValue(to, null);
					else if (v is Object)
						f.SetValue(to, Remap(v, map));
					else if (ft.IsArray)
					{
						Array a = (Array)((Array)v).Clone();
						if (a.Rank == 1 && !ft.GetElementType().IsValueType)
							for (int i = 0; i < a.Length; i++)
								a.SetValue(CopyItem(a.GetValue(i), map), i);
						f.SetValue(to, a);
					}
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
					{
						IList list = (IList)Activator.CreateInstance(ft);
						foreach (object item in (IList)v)
							list.Add(CopyItem(item, map));
						f.SetValue(to, list);
					}
					else if (ft.IsDefined(typeof(SerializableAttribute), false))
						f.SetValue(to, CloneSerializable(v, map));
				}
			}
		}

		// An array or list element: a [Serializable] plain object (not a string) is copied, anything else remapped.
		static object CopyItem(object item, Dictionary<Object, Object> map)
		{
			return item != null && !(item is string) && item.GetType().IsDefined(typeof(SerializableAttribute), false) ? CloneSerializable(item, map) : Remap(item, map);
		}

		// A [Serializable] plain object is copied, as Unity's serializer does, its engine-object fields pointing into the clone.
		static object CloneSerializable(object v, Dictionary<Object, Object> map)
		{
			// The copy is shallow: arrays, lists and nested plain objects inside it stay shared
			// with the original, and only its engine-object fields are remapped, whereas Unity's
			// serializer copies such nested data too.
			object copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
			foreach (FieldInfo f in v.GetType().GetFields(AllInstance))
				if (typeof(Object).IsAssignableFrom(f.FieldType))
					f.SetValue(copy, Remap(f.GetValue(v), map));
			return copy;
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			Object mapped;
			if (!ReferenceEquals(o, null) && map.TryGetValue(o, out mapped))
				return mapped;
			return v;
		}

		// ---- messages ----

		static List<MethodInfo> Methods(Type type, string name)
		{
			Dictionary<string, List<MethodInfo>> byName;
			if (!s_Methods.TryGetValue(type, out byName))
			{
				byName = new Dictionary<string, List<MethodInfo>>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(AllInstance))
					{
						if (m.IsGenericMethodDefinition || m.GetParameters().Length > 1)
							continue;
						List<MethodInfo> list;
						if (!byName.TryGetValue(m.Name, out list))
							byName[m.Name] = list = new List<MethodInfo>();
						list.Add(m);
					}
				}
				s_Methods[type] = byName;
			}
			List<MethodInfo> found;
			return byName.TryGetValue(name, out found) ? found : null;
		}

		// The method a message with (or without) a value calls: one taking the value, else one taking nothing.
		static MethodInfo Receiver(Type type, string name, object value, bool hasValue)
		{
			List<MethodInfo> methods = Methods(type, name);
			if (methods == null)
				return null;
			if (hasValue)
			{
				foreach (MethodInfo m in methods)
				{
					ParameterInfo[] p = m.GetParameters();
					if (p.Length == 1 && (value == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(value)))
						return m;
				}
			}
			foreach (MethodInfo m in methods)
				if (m.GetParameters().Length == 0)
					return m;
			return null;
		}

		static object Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = Receiver(mb.GetType(), name, null, false);
			if (m == null)
				return null;
			return Call(mb, m, null, false);
		}

		static object Call(MonoBehaviour mb, MethodInfo m, object value, bool hasValue)
		{
			try
			{
				return m.Invoke(mb, m.GetParameters().Length == 1 ? new object[] { value } : null);
			}
			catch (Exception e)
			{
				LogException(e, mb.GetType().Name + "." + m.Name);
				return null;
			}
		}

		internal static void SendMessage(GameObject go, string methodName, object value, bool hasValue, SendMessageOptions options)
		{
			int delivered = Deliver(go, methodName, value, hasValue);
			if (delivered == 0 && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// Calls the method on every script of an active object; returns how many received it.
		internal static int Deliver(GameObject go, string methodName, object value, bool hasValue)
		{
			if (!go.IsLive || !go.m_Active)
				return 0;
			int delivered = 0;
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.m_Destroyed)
					continue;
				MethodInfo m = Receiver(mb.GetType(), methodName, value, hasValue);
				if (m == null)
					continue;
				delivered++;
				Call(mb, m, value, hasValue);
			}
			return delivered;
		}

		// ---- frame parts ----

		static bool Runs(MonoBehaviour mb)
		{
			return !mb.m_Destroyed && mb.m_Enabled && mb.m_Awoken && mb.gameObject.IsLive && mb.gameObject.m_Active;
		}

		static void RunStarts()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				{
					if (mb.m_Started || !Runs(mb))
						continue;
					mb.m_Started = true;
					any = true;
					Call(mb, "Start");
				}
			}
		}

		static void CallAll(string name)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (mb.m_Started && Runs(mb))
					Call(mb, name);
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in s_Invokes.ToArray())
			{
				if (!s_Invokes.Contains(e) || e.due > Time.s_Time + 1e-6)
					continue;
				if (e.repeat >= 0f)
					e.due += e.repeat;
				else
					s_Invokes.Remove(e);
				MethodInfo m = Receiver(e.owner.GetType(), e.method, null, false);
				if (m == null)
					Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
				else
					Call(e.owner, m, null, false);
			}
		}

		static void RunEndOfFrame()
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
				if (!co.m_Done && co.m_Wait == Coroutine.Wait.EndOfFrame)
					Step(co);
			DestroyPending();
			// One scene load a frame, as Unity finishes queued async loads one after another: the
			// scene loaded first runs a frame before the next replaces it. What the load's scripts
			// destroy (in Awake, OnLevelWasLoaded) goes as the load completes, before the next frame.
			if (s_PendingLoads.Count > 0)
			{
				KeyValuePair<string, AsyncOperation> load = s_PendingLoads[0];
				s_PendingLoads.RemoveAt(0);
				LoadNow(load.Key);
				load.Value.m_Done = true;
				DestroyPending();
			}
		}

		static void DestroyPending()
		{
			while (s_PendingDestroy.Count > 0)
			{
				Object obj = s_PendingDestroy[0];
				s_PendingDestroy.RemoveAt(0);
				DestroyNow(obj);
			}
		}

		// ---- scenes ----

		internal static AsyncOperation RequestLoad(string name)
		{
			AsyncOperation op = new AsyncOperation();
			s_PendingLoads.Add(new KeyValuePair<string, AsyncOperation>(name, op));
			return op;
		}

		// As in Unity, the new scene's name and index are set before the old scene's objects go (their OnDestroy reads them).
		static void LoadNow(string name)
		{
			KeyValuePair<Action, int> scene;
			bool known = s_Scenes.TryGetValue(name, out scene);
			if (!known)
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been registered (Engine.RegisterScene).");
			Application.s_LoadedLevelName = name;
			Application.s_LoadedLevel = known ? scene.Value : -1;
			foreach (GameObject go in s_Objects.ToArray())
				if (go.IsLive && ReferenceEquals(go.transform.m_Parent, null) && !go.m_KeepOnLoad)
					DestroyNow(go);
			if (known && scene.Key != null)
			{
				try
				{
					scene.Key();
				}
				catch (Exception e)
				{
					LogException(e, "scene builder " + name);
				}
			}
			foreach (GameObject go in LiveGameObjects())
				Deliver(go, "OnLevelWasLoaded", Application.s_LoadedLevel, true);
		}

		internal static void Quit()
		{
			QuitRequested = true;
			// Nothing stops here and Frame keeps working afterwards, whereas a Unity player ends
			// after sending OnApplicationQuit.
			foreach (GameObject go in LiveGameObjects())
				Deliver(go, "OnApplicationQuit", null, false);
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, string methodName, object value, bool hasValue)
		{
			MethodInfo m = Receiver(owner.GetType(), methodName, value, hasValue);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			if (!owner.gameObject.m_Active)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			IEnumerator routine = (IEnumerator)Call(owner, m, value, hasValue);
			if (routine == null)
				return null;
			return StartCoroutine(owner, routine, methodName);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (!owner.gameObject.m_Active)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.m_Owner = owner;
			co.m_Routine = routine;
			co.m_MethodName = methodName;
			s_Coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			if (co.m_Done)
				return;
			// A step taken between frames (a test's or the host's call) counts as the last frame's, so "next frame" is the coming one.
			co.m_LastStepFrame = s_InFrame ? Time.s_FrameCount : Time.s_FrameCount - 1;
			bool more;
			try
			{
				more = co.m_Routine.MoveNext();
			}
			catch (Exception e)
			{
				LogException(e, co.m_Owner.GetType().Name + " coroutine " + (co.m_MethodName ?? co.m_Routine.GetType().Name));
				more = false;
			}
			if (co.m_Done)
				return;
			if (!more)
			{
				Finish(co);
				return;
			}
			object current = co.m_Routine.Current;
			co.m_WaitObject = null;
			co.m_Wait = Coroutine.Wait.NextFrame;
			if (current is WaitForSeconds)
			{
				co.m_Wait = Coroutine.Wait.Seconds;
				co.m_WaitUntil = Time.s_Time + ((WaitForSeconds)current).m_Seconds;
			}
			else if (current is WaitForEndOfFrame)
				co.m_Wait = Coroutine.Wait.EndOfFrame;
			else if (current is Coroutine)
			{
				Coroutine child = (Coroutine)current;
				if (!child.m_Done)
				{
					co.m_Wait = Coroutine.Wait.Nested;
					child.m_Waiters.Add(co);
				}
			}
			else if (current is IEnumerator)
			{
				Coroutine child = new Coroutine();
				child.m_Owner = co.m_Owner;
				child.m_Routine = (IEnumerator)current;
				child.m_IsNested = true;
				co.m_NestedChild = child;
				co.m_Wait = Coroutine.Wait.Nested;
				child.m_Waiters.Add(co);
				s_Coroutines.Add(child);
				Step(child);
			}
			else if (current != null && current.GetType().GetProperty("isDone") != null)
			{
				co.m_Wait = Coroutine.Wait.IsDone;
				co.m_WaitObject = current;
			}
		}

		// A finished coroutine hands on at once to those waiting on it.
		static void Finish(Coroutine co)
		{
			co.m_Done = true;
			s_Coroutines.Remove(co);
			foreach (Coroutine waiter in co.m_Waiters.ToArray())
			{
				if (waiter.m_Done)
					continue;
				waiter.m_NestedChild = null;
				Step(waiter);
			}
			co.m_Waiters.Clear();
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if (co.m_Done || co.m_LastStepFrame >= Time.s_FrameCount)
					continue;
				bool ready;
				switch (co.m_Wait)
				{
					case Coroutine.Wait.NextFrame:
						ready = true;
						break;
					case Coroutine.Wait.Seconds:
						ready = Time.s_Time + 1e-6 >= co.m_WaitUntil;
						break;
					case Coroutine.Wait.IsDone:
						ready = IsDone(co.m_WaitObject);
						break;
					default:
						ready = false;
						break;
				}
				if (ready)
					Step(co);
			}
		}

		static bool IsDone(object o)
		{
			try
			{
				return (bool)o.GetType().GetProperty("isDone").GetValue(o, null);
			}
			catch (Exception e)
			{
				LogException(e, o.GetType().Name + ".isDone");
				return true;
			}
		}

		// Stops the owner's coroutines started by that method name (all of them when null), with the nested ones they wait on.
		internal static void StopCoroutines(MonoBehaviour owner, string methodName)
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if (!ReferenceEquals(co.m_Owner, owner))
					continue;
				if (methodName != null && (co.m_IsNested || co.m_MethodName != methodName))
					continue;
				Stop(co);
			}
		}

		static void Stop(Coroutine co)
		{
			co.m_Done = true;
			s_Coroutines.Remove(co);
			if (co.m_NestedChild != null)
				Stop(co.m_NestedChild);
		}

		// ---- invokes ----

		internal static void AddInvoke(MonoBehaviour owner, string methodName, float time, float repeatRate)
		{
			InvokeEntry e = new InvokeEntry();
			e.owner = owner;
			e.method = methodName;
			e.due = Time.s_Time + time;
			e.repeat = repeatRate;
			s_Invokes.Add(e);
		}

		internal static void CancelInvokes(MonoBehaviour owner, string methodName)
		{
			s_Invokes.RemoveAll(e => ReferenceEquals(e.owner, owner) && (methodName == null || e.method == methodName));
		}

		internal static bool IsInvoking(MonoBehaviour owner, string methodName)
		{
			return s_Invokes.Exists(e => ReferenceEquals(e.owner, owner) && (methodName == null || e.method == methodName));
		}
	}
}
