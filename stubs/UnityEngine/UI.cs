// Stand-in for Unity's UI, event system, events and scene manager: state only, nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> mCalls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { mCalls.Add(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> c in mCalls.ToArray()) c(arg0); }
	}
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour
	{
		protected virtual void Awake() { }
	}

	public class EventSystem : UIBehaviour { }

	public class BaseEventData { }

	public class PointerEventData : BaseEventData
	{
		public Vector2 delta { get; set; }
	}

	public enum EventTriggerType { PointerEnter = 0 }

	public class EventTrigger : MonoBehaviour
	{
		public class TriggerEvent : UnityEvent<BaseEventData> { }

		public class Entry
		{
			public EventTriggerType eventID = EventTriggerType.PointerEnter;
			public TriggerEvent callback = new TriggerEvent();
		}

		[NonSerialized] List<Entry> mTriggers = new List<Entry>();
		public List<Entry> triggers { get { return mTriggers; } set { mTriggers = value; } }

		/// <summary>The pointer moves over the object: its PointerEnter entries run.</summary>
		public void OnPointerEnter(PointerEventData eventData)
		{
			foreach (Entry e in mTriggers.ToArray())
				if (e.eventID == EventTriggerType.PointerEnter) e.callback.Invoke(eventData);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0, Additive = 1 }

	public static class SceneManager
	{
		/// <summary>
		/// The mode is ignored, so Additive also replaces the scene, unlike Unity, which keeps the
		/// loaded scenes.
		/// </summary>
		public static void LoadScene(string sceneName, LoadSceneMode mode) { Engine.LoadScene(sceneName); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>Configuration.cs names this namespace and uses nothing in it.</summary>
	internal static class Unused { }
}

namespace UnityEngine.UI
{
	public class Graphic : UIBehaviour
	{
		public virtual Color color { get; set; } = new Color(1, 1, 1, 1);
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
	}

	public class Text : Graphic
	{
		public virtual string text { get; set; } = "";
	}

	public class Outline : UIBehaviour { }

	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Button : Selectable { }

	public class Slider : Selectable
	{
		float mValue;
		public float maxValue { get; set; } = 1f;
		/// <summary>
		/// The lower bound is fixed at 0, while Unity's Slider clamps to its own settable minValue.
		/// </summary>
		public virtual float value { get { return mValue; } set { mValue = Math.Clamp(value, 0f, Math.Max(0f, maxValue)); } }
	}

	public class InputField : Selectable
	{
		[SerializeField] Text m_TextComponent;
		string mText = "";
		public Text textComponent { get { return m_TextComponent; } set { m_TextComponent = value; } }
		/// <summary>The field shows its text in its text component, as on screen.</summary>
		public string text
		{
			get { return mText; }
			set { mText = value ?? ""; if (m_TextComponent != null) m_TextComponent.text = mText; }
		}
	}

	public class GridLayoutGroup : UIBehaviour
	{
		public Vector2 cellSize { get; set; } = new Vector2(100, 100);
		public Vector2 spacing { get; set; }
	}

	public class ScrollRect : UIBehaviour
	{
		[SerializeField] RectTransform m_Content;
		public RectTransform content { get { return m_Content; } set { m_Content = value; } }
		public float verticalNormalizedPosition { get; set; } = 1f;
		/// <summary>
		/// The bodies are empty: Unity's ScrollRect tracks drags and its StopMovement zeroes the
		/// velocity, but nothing moves here.
		/// </summary>
		public virtual void OnBeginDrag(PointerEventData eventData) { }
		public virtual void OnEndDrag(PointerEventData eventData) { }
		public virtual void StopMovement() { }
	}
}
