// Stands in for WellFired uSequencer's USSequencer: a timeline that plays the USEventBase components under it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace WellFired
{
	public class USSequencer : MonoBehaviour
	{
		sealed class Entry { public USEventBase evt; public bool fired, ended; }

		List<Entry> m_entries;
		Entry m_current;
		float m_runningTime;
		int m_pass;

		public float Duration { get; set; }
		public bool IsPlaying { get; private set; }
		public bool UpdateOnFixedUpdate { get; set; }
		// Called once when playback reaches Duration.
		public Action<USSequencer> PlaybackFinished;

		public void Play() => IsPlaying = true;
		public void Pause() => IsPlaying = false;

		// Stops playback, undoes every fired event through StopEvent and rewinds to the start.
		public void Stop()
		{
			IsPlaying = false;
			m_pass++;
			foreach (Entry e in Entries())
				if (e.fired) Reset(e);
			m_runningTime = 0f;
		}

		// Moves the play head; events after the new time are undone, those before it fire.
		public void SkipTimelineTo(float time)
		{
			m_runningTime = Mathf.Clamp(time, 0f, Duration);
			foreach (Entry e in Entries())
				if (e.fired && e.evt.FireTime > m_runningTime) Reset(e);
			Evaluate();
		}

		public void UpdateSequencer(float deltaTime)
		{
			m_runningTime = Mathf.Min(m_runningTime + deltaTime, Duration);
			Evaluate();
			if (!IsPlaying || m_runningTime < Duration) return;
			IsPlaying = false;
			PlaybackFinished?.Invoke(this);
		}

		void Update()
		{
			if (IsPlaying && !UpdateOnFixedUpdate) UpdateSequencer(Time.deltaTime);
		}

		void FixedUpdate()
		{
			if (IsPlaying && UpdateOnFixedUpdate) UpdateSequencer(Time.fixedDeltaTime);
		}

		// Fires events whose time has come, processes running ones and ends those past FireTime + Duration.
		// An event may stop or move the sequence from its callback; the pass then ends there, and a nested
		// pass does not fire again the event whose callback is running.
		void Evaluate()
		{
			int pass = ++m_pass;
			Entry outer = m_current;
			try
			{
				foreach (Entry e in Entries())
				{
					USEventBase evt = e.evt;
					if (evt == null || e.ended || m_runningTime < evt.FireTime) continue;
					m_current = e;
					if (!e.fired)
					{
						e.fired = true;
						if (e != outer) { evt.FireEvent(); if (pass != m_pass) return; }
					}
					float local = m_runningTime - evt.FireTime;
					evt.ProcessEvent(Mathf.Min(local, Mathf.Max(evt.Duration, 0f)));
					if (pass != m_pass) return;
					if (local < evt.Duration) continue;
					e.ended = true;
					evt.EndEvent();
					if (pass != m_pass) return;
				}
			}
			finally { m_current = outer; }
		}

		static void Reset(Entry e)
		{
			e.fired = e.ended = false;
			if (e.evt != null) e.evt.StopEvent();
		}

		// The events under this object, in firing order, gathered on first use.
		List<Entry> Entries()
		{
			if (m_entries != null) return m_entries;
			var events = new List<USEventBase>(GetComponentsInChildren<USEventBase>(true));
			foreach (USEventBase evt in events) evt.Sequence = this;
			m_entries = events.OrderBy(evt => evt.FireTime).Select(evt => new Entry { evt = evt }).ToList();
			return m_entries;
		}
	}
}
