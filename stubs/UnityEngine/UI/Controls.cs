// Stands in for the UI controls (Selectable, Button, Toggle and its group, InputField, Slider, Scrollbar, ScrollRect): they keep their state and raise their events.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public struct SpriteState
	{
		public Sprite highlightedSprite, pressedSprite, disabledSprite;
	}

	public class Selectable : UIBehaviour
	{
		[SerializeField] bool m_Interactable = true;
		[SerializeField] Graphic m_TargetGraphic;
		[SerializeField] SpriteState m_SpriteState;

		public bool interactable { get => m_Interactable; set => m_Interactable = value; }
		public Graphic targetGraphic { get => m_TargetGraphic; set => m_TargetGraphic = value; }
		public SpriteState spriteState { get => m_SpriteState; set => m_SpriteState = value; }

		// Interactable, and no enabled CanvasGroup above (up to one that ignores its parents) turns interaction off.
		protected bool IsInteractable()
		{
			if (!m_Interactable) return false;
			for (Transform t = transform; t != null; t = t.parent)
			{
				CanvasGroup g = t.GetComponent<CanvasGroup>();
				if (g == null || !g.enabled) continue;
				if (!g.interactable) return false;
				if (g.ignoreParentGroups) break;
			}
			return true;
		}
	}

	public class Button : Selectable, IPointerClickHandler
	{
		public class ButtonClickedEvent : UnityEvent { }

		[SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

		public ButtonClickedEvent onClick => m_OnClick;

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (IsActive() && IsInteractable()) m_OnClick.Invoke();
		}
	}

	public class Toggle : Selectable, IPointerClickHandler
	{
		public class ToggleEvent : UnityEvent<bool> { }

		[SerializeField] bool m_IsOn;
		[SerializeField] ToggleGroup m_Group;
		public ToggleEvent onValueChanged = new ToggleEvent();

		// Turning on switches the rest of the group off; in a group that may not be all off, the last one
		// on stays on. Every set that changes the value raises onValueChanged.
		public bool isOn
		{
			get => m_IsOn;
			set
			{
				if (m_IsOn == value) return;
				m_IsOn = value;
				if (m_Group != null && IsActive() && (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff)))
				{
					m_IsOn = true;
					m_Group.NotifyToggleOn(this);
				}
				onValueChanged.Invoke(m_IsOn);
			}
		}

		protected override void OnEnable() { base.OnEnable(); if (m_Group != null) m_Group.Register(this); }
		protected override void OnDisable() { if (m_Group != null) m_Group.Unregister(this); base.OnDisable(); }

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (IsActive() && IsInteractable()) isOn = !isOn;
		}
	}

	public class ToggleGroup : UIBehaviour
	{
		[SerializeField] bool m_AllowSwitchOff;
		[NonSerialized] readonly List<Toggle> m_Toggles = new List<Toggle>();

		internal bool allowSwitchOff => m_AllowSwitchOff;
		internal void Register(Toggle t) { if (!m_Toggles.Contains(t)) m_Toggles.Add(t); }
		internal void Unregister(Toggle t) => m_Toggles.Remove(t);
		internal bool AnyTogglesOn() => m_Toggles.Exists(t => t.isOn);
		internal void NotifyToggleOn(Toggle toggle)
		{
			foreach (Toggle t in m_Toggles.ToArray()) if (t != toggle) t.isOn = false;
		}
	}

	public class InputField : Selectable
	{
		public delegate char OnValidateInput(string text, int charIndex, char addedChar);
		public class OnChangeEvent : UnityEvent<string> { }

		[SerializeField] Text m_TextComponent;
		[SerializeField] int m_CharacterLimit;
		[SerializeField] string m_Text = "";
		[SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();

		public Text textComponent { get => m_TextComponent; set => m_TextComponent = value; }
		// 0 means no limit.
		public int characterLimit { get => m_CharacterLimit; set => m_CharacterLimit = Math.Max(0, value); }
		public OnChangeEvent onValueChanged => m_OnValueChanged;

		// Cut to the character limit; a change shows in the text component and raises onValueChanged.
		public string text
		{
			get => m_Text;
			set
			{
				value ??= "";
				if (m_CharacterLimit > 0 && value.Length > m_CharacterLimit) value = value.Substring(0, m_CharacterLimit);
				if (m_Text == value) return;
				m_Text = value;
				if (m_TextComponent != null) m_TextComponent.text = value;
				m_OnValueChanged.Invoke(value);
			}
		}
	}

	// Only the base of the game's slider; no code reads or sets its value.
	public class Slider : Selectable { }

	public class Scrollbar : Selectable
	{
		public class ScrollEvent : UnityEvent<float> { }

		[SerializeField] ScrollEvent m_OnValueChanged = new ScrollEvent();

		public ScrollEvent onValueChanged => m_OnValueChanged;
	}

	// The view is the scroll rect's own rect and the content a child moved inside it. Elastic movement is
	// kept within bounds like Clamped (no rubber band); after a drag the content glides on and slows down.
	[RequireComponent(typeof(RectTransform))]
	public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		public enum MovementType { Unrestricted, Elastic, Clamped }
		public class ScrollRectEvent : UnityEvent<Vector2> { }

		const float DecelerationRate = 0.135f;

		[SerializeField] RectTransform m_Content;
		[SerializeField] bool m_Horizontal = true;
		[SerializeField] bool m_Vertical = true;
		[SerializeField] MovementType m_MovementType = MovementType.Elastic;
		[SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
		[NonSerialized] Vector2 m_Velocity, m_PointerStart, m_ContentStart, m_PrevPosition;
		[NonSerialized] Rect m_PrevContent, m_PrevView;
		[NonSerialized] bool m_Dragging;

		public RectTransform content { get => m_Content; set => m_Content = value; }
		public bool horizontal { get => m_Horizontal; set => m_Horizontal = value; }
		public bool vertical { get => m_Vertical; set => m_Vertical = value; }
		public MovementType movementType { get => m_MovementType; set => m_MovementType = value; }
		public ScrollRectEvent onValueChanged => m_OnValueChanged;
		public Vector2 velocity => m_Velocity;
		public void StopMovement() => m_Velocity = Vector2.zero;

		RectTransform viewRect => (RectTransform)transform;

		// 0 shows the content's left (bottom) edge, 1 its right (top) edge.
		public Vector2 normalizedPosition
		{
			get => new Vector2(GetNormalized(0), GetNormalized(1));
			set { SetNormalized(value.x, 0); SetNormalized(value.y, 1); }
		}
		public float horizontalNormalizedPosition { get => GetNormalized(0); set => SetNormalized(value, 0); }
		public float verticalNormalizedPosition { get => GetNormalized(1); set => SetNormalized(value, 1); }

		// The content's rect in the view's space; on an axis where it is smaller than the view it counts as the
		// view's size, placed by the content's pivot.
		void Bounds(out Vector2 min, out Vector2 size, out Rect view)
		{
			view = viewRect.rect;
			Rect r = m_Content.rect;
			Vector2 a = viewRect.InverseTransformPoint(m_Content.TransformPoint(r.min));
			Vector2 b = viewRect.InverseTransformPoint(m_Content.TransformPoint(r.max));
			min = Vector2.Min(a, b);
			size = Vector2.Max(a, b) - min;
			for (int i = 0; i < 2; i++)
			{
				float excess = view.size[i] - size[i];
				if (excess > 0f) { min[i] -= excess * m_Content.pivot[i]; size[i] = view.size[i]; }
			}
		}

		float GetNormalized(int axis)
		{
			if (m_Content == null) return 0f;
			Bounds(out Vector2 min, out Vector2 size, out Rect view);
			float hidden = size[axis] - view.size[axis];
			if (hidden <= 0f || Mathf.Approximately(hidden, 0f)) return view.min[axis] > min[axis] ? 1f : 0f;
			return (view.min[axis] - min[axis]) / hidden;
		}

		void SetNormalized(float value, int axis)
		{
			if (m_Content == null) return;
			Bounds(out Vector2 min, out Vector2 size, out Rect view);
			float delta = view.min[axis] - value * (size[axis] - view.size[axis]) - min[axis];
			if (Mathf.Abs(delta) <= 0.01f) return;
			Vector3 p = m_Content.localPosition;
			p[axis] += delta;
			m_Content.localPosition = p;
			m_Velocity[axis] = 0f;
		}

		// How far the content, moved by delta, must go back to stay within the view (zero when unrestricted).
		Vector2 Overshoot(Vector2 delta)
		{
			Vector2 back = Vector2.zero;
			if (m_MovementType == MovementType.Unrestricted) return back;
			Bounds(out Vector2 min, out Vector2 size, out Rect view);
			for (int i = 0; i < 2; i++)
			{
				if (!(i == 0 ? m_Horizontal : m_Vertical)) continue;
				float lo = min[i] + delta[i], hi = lo + size[i];
				if (lo > view.min[i]) back[i] = view.min[i] - lo;
				else if (hi < view.max[i]) back[i] = view.max[i] - hi;
			}
			return back;
		}

		public virtual void OnBeginDrag(PointerEventData eventData)
		{
			if (!IsActive() || m_Content == null) return;
			RectTransformUtility.ScreenPointToLocal(viewRect, eventData.position, eventData.pressEventCamera, out m_PointerStart);
			m_ContentStart = m_Content.anchoredPosition;
			m_Dragging = true;
		}

		public virtual void OnDrag(PointerEventData eventData)
		{
			if (!m_Dragging || !IsActive() || m_Content == null) return;
			if (!RectTransformUtility.ScreenPointToLocal(viewRect, eventData.position, eventData.pressEventCamera, out Vector2 local)) return;
			Vector2 now = m_Content.anchoredPosition, pos = m_ContentStart + (local - m_PointerStart);
			if (!m_Horizontal) pos.x = now.x;
			if (!m_Vertical) pos.y = now.y;
			m_Content.anchoredPosition = pos + Overshoot(pos - now);
		}

		public virtual void OnEndDrag(PointerEventData eventData) => m_Dragging = false;

		// Tracks the drag speed, glides after a drag, and raises onValueChanged when the content or view moved or resized.
		protected virtual void LateUpdate()
		{
			if (m_Content == null) return;
			float dt = Time.unscaledDeltaTime;
			Vector2 pos = m_Content.anchoredPosition;
			if (m_Dragging && dt > 0f) m_Velocity = Vector2.Lerp(m_Velocity, (pos - m_PrevPosition) / dt, dt * 10f);
			else if (!m_Dragging && m_Velocity != Vector2.zero && dt > 0f)
			{
				for (int i = 0; i < 2; i++)
				{
					m_Velocity[i] *= Mathf.Pow(DecelerationRate, dt);
					if (Mathf.Abs(m_Velocity[i]) < 1f) m_Velocity[i] = 0f;
				}
				Vector2 step = m_Velocity * dt, back = Overshoot(step);
				if (back.x != 0f) m_Velocity.x = 0f;
				if (back.y != 0f) m_Velocity.y = 0f;
				m_Content.anchoredPosition = pos + step + back;
			}
			Vector2 at = m_Content.anchoredPosition;
			Rect content = m_Content.rect, view = viewRect.rect;
			if (at != m_PrevPosition || content != m_PrevContent || view != m_PrevView)
			{
				m_PrevPosition = at; m_PrevContent = content; m_PrevView = view;
				m_OnValueChanged.Invoke(normalizedPosition);
			}
		}
	}
}
