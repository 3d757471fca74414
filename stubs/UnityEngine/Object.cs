// Stand-in for Unity's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour): only the members the game, host/ and tests call. Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public class Object
	{
		[NonSerialized] internal bool mDestroyed;
		[NonSerialized] string mName = "";

		public virtual string name { get { return mName; } set { mName = value; } }

		public static void Destroy(Object obj) { if (obj != null) Engine.QueueDestroy(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.Root.mKept = true;
		}

		public static Object Instantiate(Object original) { return Engine.Clone(original); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original); }

		public static Object FindObjectOfType(Type type) { return Engine.Find(type); }
		public static T FindObjectOfType<T>() where T : Object { return (T)Engine.Find(typeof(T)); }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.mDestroyed; }
		public static bool operator ==(Object x, Object y)
		{
			if (IsNull(x) || IsNull(y)) return IsNull(x) && IsNull(y);
			return ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public static implicit operator bool(Object exists) { return !IsNull(exists); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal List<Component> mComponents = new List<Component>();
		[NonSerialized] internal bool mActiveSelf = true;
		[NonSerialized] internal bool mKept;
		[NonSerialized] internal bool mAsset;
		[NonSerialized] internal bool mLive;
		// Scene and prefab content that is not written: looked-up children and components appear.
		[NonSerialized] internal bool mPlaceholder;
		[NonSerialized] internal int mDepth;
		[NonSerialized] readonly Transform mTransform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			// Every object gets a RectTransform, while Unity gives a plain Transform to an object
			// that is not made for UI.
			mTransform = new RectTransform();
			Attach(mTransform);
			Engine.Created(this);
		}

		public Transform transform { get { return mTransform; } }
		public bool activeSelf { get { return mActiveSelf; } }
		public bool activeInHierarchy { get { return mActiveSelf && (mTransform.parent == null || mTransform.parent.gameObject.activeInHierarchy); } }
		internal GameObject Root { get { Transform t = mTransform; while (t.parent != null) t = t.parent; return t.gameObject; } }
		public bool IsPlaceholder { get { return mPlaceholder; } set { mPlaceholder = value; } }

		public void SetActive(bool value)
		{
			if (mActiveSelf == value) return;
			bool was = activeInHierarchy;
			mActiveSelf = value;
			if (!was && activeInHierarchy) Engine.Activate(this);
			else if (was && !activeInHierarchy) Engine.Deactivate(this);
		}

		internal void Attach(Component c) { c.mGameObject = this; mComponents.Add(c); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (mPlaceholder) Engine.Inspect(c);
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in mComponents)
				if (!c.mDestroyed && type.IsInstanceOfType(c)) return c;
			// A placeholder adds the missing component on lookup, while Unity's GetComponent gives
			// null when none is attached.
			if (mPlaceholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract) return AddComponent(type);
			return null;
		}
		public IEnumerable<Component> Components { get { return mComponents.ToArray(); } }

		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in mComponents.ToArray())
				if (c is MonoBehaviour m) Engine.Call(m, methodName, value);
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject mGameObject;
		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.transform; } }
		public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }
		public T GetComponent<T>() { return mGameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		[NonSerialized] internal Transform mParent;
		[NonSerialized] internal List<Transform> mChildren = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent { get { return mParent; } }
		public int childCount { get { return mChildren.Count; } }

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			// worldPositionStays is ignored and localPosition is kept either way, while Unity with
			// true changes it to keep the world position.
			bool was = gameObject.activeInHierarchy;
			if (mParent != null) mParent.mChildren.Remove(this);
			mParent = parent;
			if (parent != null) parent.mChildren.Add(this);
			if (!was && gameObject.activeInHierarchy) Engine.Activate(gameObject);
			else if (was && !gameObject.activeInHierarchy) Engine.Deactivate(gameObject);
		}

		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.mChildren)
					if (!c.mDestroyed && c.gameObject.name == part) { next = c; break; }
				if (next == null)
				{
					// Unity's Find gives null for a missing child; under a placeholder this one
					// makes the child.
					if (!t.gameObject.mPlaceholder) return null;
					next = Engine.Placeholder(part, t.gameObject).transform;
				}
				t = next;
			}
			return t;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta = new Vector2(100, 100);
	}

	public class Behaviour : Component
	{
		[SerializeField] bool m_Enabled = true;
		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				if (this is MonoBehaviour m && m.mAwoken && gameObject.activeInHierarchy) Engine.Call(m, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float mSeconds;
		public WaitForSeconds(float seconds) { mSeconds = seconds; }
	}
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour mOwner;
		internal Stack<IEnumerator> mStack = new Stack<IEnumerator>();
		internal float mWaitUntil;
		internal Coroutine mWaitFor;
		internal bool mDone;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool mAwoken;
		[NonSerialized] internal bool mStarted;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine); }
		public void StopAllCoroutines() { Engine.StopRoutines(this); }
		public void Invoke(string methodName, float time) { Engine.Schedule(this, methodName, time); }
	}
}
