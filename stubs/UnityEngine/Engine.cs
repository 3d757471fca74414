// Stand-in for Unity's player loop: the scenes and prefabs that host/ registers, the lifecycle
// messages (Awake, OnEnable, Start, Update, OnDisable, OnApplicationPause) called by reflection,
// coroutines, Invoke, Destroy at the end of the frame, and the placeholders that stand for
// scene and prefab content that is not written (shared/DESIGN.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		const int MaxPlaceholderDepth = 4;
		static readonly List<GameObject> sLive = new List<GameObject>();
		static readonly List<Coroutine> sRoutines = new List<Coroutine>();
		static readonly List<(MonoBehaviour owner, string method, float time)> sInvokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<Object> sDestroyQueue = new List<Object>();
		static readonly Dictionary<string, Action> sScenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<GameObject>> sPrefabBuilders = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, GameObject> sPrefabs = new Dictionary<string, GameObject>();
		static int sLoading;
		static int sAssetMode;
		static readonly List<GameObject> sPending = new List<GameObject>();

		public static string SceneName { get; private set; } = "";
		public static bool Quitting { get; internal set; }
		/// <summary>Sets what an inspector would on a component that a placeholder gains, before its Awake.</summary>
		public static Action<Component> Inspector;
		internal static void Inspect(Component c) { Inspector?.Invoke(c); }

		public static void RegisterScene(string name, Action build) { sScenes[name] = build; }
		public static void RegisterPrefab(string path, Func<GameObject> build) { sPrefabBuilders[path] = build; sPrefabs.Remove(path); }

		/// <summary>Destroys every object and clears the clock, input and saved-prefs cache: a new start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in sLive.ToArray()) Kill(go);
			sLive.Clear(); sRoutines.Clear(); sInvokes.Clear(); sDestroyQueue.Clear(); sPrefabs.Clear();
			sLoading = 0; sAssetMode = 0; SceneName = ""; Quitting = false;
			Time.Reset(); Input.Reset(); PlayerPrefs.Save(); PlayerPrefs.Reload(); Application.targetFrameRate = -1;
		}

		// ---- objects ----
		internal static void Created(GameObject go)
		{
			if (sAssetMode > 0) { go.mAsset = true; return; }
			go.mLive = true;
			sLive.Add(go);
			if (sLoading > 0) sPending.Add(go);
		}

		internal static void Added(Component c)
		{
			GameObject go = c.gameObject;
			if (go.mAsset || sLoading > 0 || !go.mLive) return;
			if (go.activeInHierarchy && c is MonoBehaviour m) Wake(m);
		}

		public static IEnumerable<GameObject> Live { get { return sLive.Where(g => !g.mDestroyed).ToArray(); } }

		internal static Object Find(Type type)
		{
			foreach (GameObject go in sLive)
			{
				if (go.mDestroyed || !go.activeInHierarchy) continue;
				if (type == typeof(GameObject)) return go;
				foreach (Component c in go.mComponents)
					if (!c.mDestroyed && type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		/// <summary>Builds a prefab or scene object tree: Awake waits until the builder returns.</summary>
		public static T Build<T>(Func<T> build)
		{
			sLoading++;
			T result;
			try { result = build(); }
			finally { sLoading--; }
			if (sLoading == 0) FlushPending();
			return result;
		}

		static void FlushPending()
		{
			GameObject[] pending = sPending.Distinct().ToArray();
			sPending.Clear();
			foreach (GameObject go in pending)
				if (!go.mDestroyed && go.activeInHierarchy)
					foreach (Component c in go.mComponents.ToArray())
						if (c is MonoBehaviour m) Wake(m);
		}

		internal static GameObject Placeholder(string name, GameObject parent)
		{
			GameObject go = new GameObject(name);
			go.mPlaceholder = true;
			if (parent != null)
			{
				go.mDepth = parent.mDepth + 1;
				go.transform.SetParent(parent.transform, false);
			}
			return go;
		}

		/// <summary>Awake (after filling null serialized references with placeholders), then OnEnable.</summary>
		static void Wake(MonoBehaviour m)
		{
			if (m.mAwoken || m.mDestroyed) return;
			m.mAwoken = true;
			if (m.gameObject.mPlaceholder && m.gameObject.mDepth < MaxPlaceholderDepth) FillPlaceholders(m);
			Call(m, "Awake", null);
			if (m.enabled && !m.mDestroyed) Call(m, "OnEnable", null);
		}

		internal static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsLiteral || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute))) return false;
			if (f.DeclaringType.Assembly == typeof(Engine).Assembly) return true;
			return f.IsPublic || f.IsDefined(typeof(SerializeField));
		}

		static IEnumerable<FieldInfo> Fields(Type t)
		{
			for (; t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (IsSerialized(f)) yield return f;
		}

		static void FillPlaceholders(MonoBehaviour m)
		{
			foreach (FieldInfo f in Fields(m.GetType()))
			{
				Type ft = f.FieldType;
				bool engineField = f.DeclaringType.Assembly == typeof(Engine).Assembly;
				if (engineField && !f.IsDefined(typeof(SerializeField))) continue;
				if (ft != typeof(GameObject) && !(typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract)) continue;
				if ((Object)f.GetValue(m) != null) continue;
				GameObject ph = Placeholder(f.Name, m.gameObject);
				f.SetValue(m, ft == typeof(GameObject) ? ph : (object)ph.GetComponent(ft));
			}
		}

		internal static void Activate(GameObject go)
		{
			if (go.mAsset || !go.mLive) return;
			if (sLoading > 0) { sPending.Add(go); return; }
			foreach (Component c in go.mComponents.ToArray())
				if (c is Animator animator) animator.Play(0);
				else if (c is MonoBehaviour m && !c.mDestroyed)
				{
					if (!m.mAwoken) Wake(m);
					else if (m.enabled) Call(m, "OnEnable", null);
				}
				else if (c is Animator a) a.Rewind();
			foreach (Transform t in go.transform.mChildren.ToArray())
				if (t.gameObject.mActiveSelf) Activate(t.gameObject);
		}

		internal static void Deactivate(GameObject go)
		{
			sRoutines.RemoveAll(r => r.mOwner.gameObject == go);
			foreach (Component c in go.mComponents.ToArray())
				if (c is MonoBehaviour m && m.mAwoken && m.enabled) Call(m, "OnDisable", null);
			foreach (Transform t in go.transform.mChildren.ToArray())
				if (t.gameObject.mActiveSelf) Deactivate(t.gameObject);
		}

		internal static void QueueDestroy(Object obj) { if (!sDestroyQueue.Contains(obj)) sDestroyQueue.Add(obj); }

		static void Kill(Object obj)
		{
			if (obj.mDestroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform t in go.transform.mChildren.ToArray()) Kill(t.gameObject);
				foreach (Component c in go.mComponents.ToArray()) Kill(c);
				if (go.transform.mParent != null) go.transform.mParent.mChildren.Remove(go.transform);
				sLive.Remove(go);
			}
			else if (obj is Component c)
			{
				// Only OnDisable is sent when an object dies; Unity also sends OnDestroy to a
				// behaviour that has awoken, which this stub never calls.
				if (c is MonoBehaviour m && m.mAwoken && m.enabled && c.gameObject.activeInHierarchy) Call(m, "OnDisable", null);
				sRoutines.RemoveAll(r => r.mOwner == c);
				sInvokes.RemoveAll(i => i.owner == c);
				if (!(c is Transform)) c.gameObject.mComponents.Remove(c);
			}
			obj.mDestroyed = true;
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original)
		{
			if (original is Component comp)
			{
				GameObject copy = (GameObject)Clone(comp.gameObject);
				return copy.mComponents[comp.gameObject.mComponents.IndexOf(comp)];
			}
			if (!(original is GameObject src))
			{
				Object o = (Object)Activator.CreateInstance(original.GetType(), true);
				foreach (FieldInfo f in Fields(original.GetType())) f.SetValue(o, f.GetValue(original));
				o.name = original.name + "(Clone)";
				return o;
			}
			var map = new Dictionary<Object, Object>();
			GameObject result = Build(() =>
			{
				GameObject root = CopyTree(src, map);
				root.name = src.name + "(Clone)";
				foreach (var pair in map)
					if (pair.Key is Component from)
						foreach (FieldInfo f in Fields(from.GetType()))
							f.SetValue(pair.Value, Remap(f.GetValue(from), map));
				return root;
			});
			return result;
		}

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name);
			go.mActiveSelf = src.mActiveSelf;
			go.mPlaceholder = src.mPlaceholder;
			go.mDepth = src.mDepth;
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (Component c in src.mComponents)
				if (!(c is Transform) && !c.mDestroyed)
				{
					Component n = (Component)Activator.CreateInstance(c.GetType(), true);
					go.Attach(n);
					map[c] = n;
				}
			foreach (Transform t in src.transform.mChildren)
				CopyTree(t.gameObject, map).transform.SetParent(go.transform, false);
			return go;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return o != null && map.TryGetValue(o, out Object n) ? n : value;
			if (value is Array a)
			{
				Array copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}

		// ---- prefabs and scenes ----
		internal static GameObject Prefab(string path)
		{
			if (sPrefabs.TryGetValue(path, out GameObject p) && p != null) return p;
			sAssetMode++;
			try
			{
				if (sPrefabBuilders.TryGetValue(path, out Func<GameObject> build)) p = build();
				else
				{
					p = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
					p.mPlaceholder = true;
				}
			}
			finally { sAssetMode--; }
			return sPrefabs[path] = p;
		}

		public static void LoadScene(string name)
		{
			// The old scene is removed and the new one is built within this call, while Unity's
			// LoadScene completes on the next frame.
			foreach (GameObject go in sLive.ToArray())
				if (!go.mDestroyed && go.transform.parent == null && !go.mKept) Kill(go);
			SceneName = name;
			Console.WriteLine("[scene] " + name);
			if (!sScenes.TryGetValue(name, out Action build)) throw new InvalidOperationException("no scene " + name);
			Build(() => { build(); return 0; });
		}

		// ---- messages, coroutines, Invoke ----
		static readonly Dictionary<(Type, string), MethodInfo> sMethods = new Dictionary<(Type, string), MethodInfo>();

		static MethodInfo Method(Type type, string name)
		{
			if (sMethods.TryGetValue((type, name), out MethodInfo mi)) return mi;
			for (Type t = type; t != null && mi == null; t = t.BaseType)
				mi = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return sMethods[(type, name)] = mi;
		}

		internal static void Call(MonoBehaviour m, string name, object arg)
		{
			MethodInfo mi = Method(m.GetType(), name);
			if (mi == null) return;
			object result;
			try { result = mi.Invoke(m, mi.GetParameters().Length == 1 ? new[] { arg } : null); }
			catch (TargetInvocationException e) { Debug.LogError(m.GetType().Name + "." + name + ": " + e.InnerException); return; }
			if (result is IEnumerator routine) StartRoutine(m, routine);
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { mOwner = owner };
			c.mStack.Push(routine);
			Step(c);
			if (!c.mDone) sRoutines.Add(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			while (c.mStack.Count > 0)
			{
				IEnumerator top = c.mStack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogError(c.mOwner.GetType().Name + " coroutine: " + e); more = false; c.mStack.Clear(); break; }
				if (!more) { c.mStack.Pop(); continue; }
				object cur = top.Current;
				if (cur is WaitForSeconds w) { c.mWaitUntil = Time.time + w.mSeconds; return; }
				if (cur is Coroutine other) { c.mWaitFor = other; return; }
				if (cur is IEnumerator nested) { c.mStack.Push(nested); continue; }
				return;
			}
			c.mDone = true;
		}

		internal static void StopRoutines(MonoBehaviour owner) { foreach (Coroutine c in sRoutines) if (c.mOwner == owner) c.mDone = true; }

		internal static void Schedule(MonoBehaviour owner, string method, float time) { sInvokes.Add((owner, method, Time.time + time)); }

		// ---- the frame ----
		static IEnumerable<MonoBehaviour> Running()
		{
			return sLive.ToArray().Where(g => !g.mDestroyed && g.activeInHierarchy)
				.SelectMany(g => g.mComponents.ToArray()).OfType<MonoBehaviour>();
		}

		static bool Runs(MonoBehaviour m) { return !m.mDestroyed && m.mAwoken && m.enabled && m.gameObject.activeInHierarchy; }

		/// <summary>One frame: Start for new behaviours, Update, coroutines, Invoke, then the destroys; the clock moves on.</summary>
		public static void Frame()
		{
			// A frame sends only Start and Update; Unity also sends FixedUpdate and LateUpdate,
			// which no behaviour receives here.
			MonoBehaviour[] all = Running().ToArray();
			foreach (MonoBehaviour m in all)
				if (Runs(m) && !m.mStarted) { m.mStarted = true; Call(m, "Start", null); }
			foreach (MonoBehaviour m in all)
				if (Runs(m) && m.mStarted) Call(m, "Update", null);
			foreach (Coroutine c in sRoutines.ToArray())
			{
				if (c.mDone || c.mOwner.mDestroyed) continue;
				if (c.mWaitFor != null && !c.mWaitFor.mDone) continue;
				if (!Time.Reached(c.mWaitUntil)) continue;
				c.mWaitFor = null;
				Step(c);
			}
			sRoutines.RemoveAll(c => c.mDone || c.mOwner.mDestroyed);
			foreach (var inv in sInvokes.Where(i => Time.Reached(i.time)).ToArray())
			{
				sInvokes.Remove(inv);
				if (!inv.owner.mDestroyed) Call(inv.owner, inv.method, null);
			}
			foreach (Object o in sDestroyQueue.ToArray()) Kill(o);
			sDestroyQueue.Clear();
			Input.EndFrame();
			PlayerPrefs.Save();
			Time.Advance();
		}

		/// <summary>Runs frames for that many game seconds, or until the game quits.</summary>
		public static void Run(float seconds)
		{
			float end = Time.time + seconds;
			while (!Time.Reached(end) && !Quitting) Frame();
		}

		/// <summary>Sends OnApplicationPause to every live behaviour, as the phone does on pause and resume.</summary>
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour m in Running().ToArray()) if (m.mAwoken) Call(m, "OnApplicationPause", paused);
		}
	}
}
