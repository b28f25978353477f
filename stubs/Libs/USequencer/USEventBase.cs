// Stands in for WellFired uSequencer's event side: USEventBase, the stock time-scale event and the editor attributes.
using System;
using UnityEngine;

namespace WellFired
{
	// One event on a sequence's timeline: fired at FireTime, processed with the time since firing until
	// Duration has passed, then ended; a stop of the sequence calls StopEvent on every fired event.
	public abstract class USEventBase : MonoBehaviour
	{
		GameObject m_affectedObject;
		USSequencer m_sequence;

		public float FireTime { get; set; }
		public float Duration { get; set; }

		// The object the event acts on; the event's own object unless set.
		public GameObject AffectedObject
		{
			get => m_affectedObject != null ? m_affectedObject : gameObject;
			set => m_affectedObject = value;
		}

		public USSequencer Sequence
		{
			get => m_sequence != null ? m_sequence : (m_sequence = GetComponentInParent<USSequencer>());
			internal set => m_sequence = value;
		}

		public abstract void FireEvent();
		public abstract void ProcessEvent(float runningTime);
		public virtual void EndEvent() { }
		public virtual void StopEvent() { }
	}

	// Drives Time.timeScale along scaleCurve while it runs, and puts the old scale back when it ends or stops.
	public class USTimeScaleEvent : USEventBase
	{
		public AnimationCurve scaleCurve = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(1f, 1f));
		float m_previousScale = 1f;

		public override void FireEvent() => m_previousScale = Time.timeScale;
		public override void ProcessEvent(float runningTime) => Time.timeScale = Mathf.Max(0f, scaleCurve.Evaluate(runningTime));
		public override void EndEvent() => Time.timeScale = m_previousScale;
		public override void StopEvent() => Time.timeScale = m_previousScale;
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class USequencerEventAttribute : Attribute
	{
		public USequencerEventAttribute(string eventPath) => EventPath = eventPath;
		public string EventPath { get; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class USequencerFriendlyNameAttribute : Attribute
	{
		public USequencerFriendlyNameAttribute(string friendlyName) => FriendlyName = friendlyName;
		public string FriendlyName { get; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class USequencerEventHideDurationAttribute : Attribute { }
}

namespace usequencer
{
	// Two game files import this namespace and use nothing from it; a namespace reaches another assembly only
	// through a type, hence this marker.
	static class NamespaceMarker { }
}
