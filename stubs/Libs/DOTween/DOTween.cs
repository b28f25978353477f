// Stands in for DOTween's core: tweens, their settings and the hidden component that steps them every frame.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
	public delegate void TweenCallback();

	// A tween runs from creation: it reads its start value on its first step, moves along its eased curve for
	// its duration, then completes (OnComplete) and is killed.
	public abstract class Tween
	{
		internal object m_target;
		internal float m_duration, m_elapsed;
		internal Ease m_ease = Ease.OutQuad;
		internal bool m_active = true, m_started;
		internal TweenCallback m_onComplete, m_onUpdate;

		internal abstract void Startup();
		internal abstract void Apply(float easedTime);

		// Kills the tween; with complete it first jumps to the end and fires OnComplete.
		public void Kill(bool complete = false)
		{
			if (!m_active) return;
			m_active = false;
			if (!complete) return;
			if (!m_started) { m_started = true; Startup(); }
			Apply(1f);
			m_onComplete?.Invoke();
		}

		internal void Step(float dt)
		{
			// As with the library's safe mode, a tween whose target object was destroyed dies quietly.
			if (m_target is UnityEngine.Object o && !o) { m_active = false; return; }
			if (!m_started) { m_started = true; Startup(); }
			m_elapsed = Math.Min(m_elapsed + dt, m_duration);
			Apply(EaseManager.Evaluate(m_ease, m_duration > 0f ? m_elapsed / m_duration : 1f));
			m_onUpdate?.Invoke();
			if (m_elapsed < m_duration || !m_active) return;
			m_active = false;
			m_onComplete?.Invoke();
		}
	}

	public abstract class Tweener : Tween { }

	// A value tween: getter for the start, setter for each step, and the type's unclamped lerp.
	sealed class ValueTweener<T> : Tweener
	{
		readonly DOGetter<T> m_getter;
		readonly DOSetter<T> m_setter;
		readonly T m_end;
		readonly Func<T, T, float, T> m_lerp;
		T m_start;

		internal ValueTweener(DOGetter<T> getter, DOSetter<T> setter, T end, float duration, Func<T, T, float, T> lerp)
		{
			m_getter = getter; m_setter = setter; m_end = end; m_duration = duration; m_lerp = lerp;
		}

		internal override void Startup() => m_start = m_getter();
		internal override void Apply(float easedTime) => m_setter(m_lerp(m_start, m_end, easedTime));
	}

	public static class DOTween
	{
		static readonly List<Tween> s_tweens = new List<Tween>();
		static Driver s_driver;

		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
			Add(new ValueTweener<float>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t));

		public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration) =>
			Add(new ValueTweener<Vector3>(getter, setter, endValue, duration, Vector3.LerpUnclamped));

		static Tweener Add(Tweener tween)
		{
			if (s_driver == null)
			{
				// A new driver means the old one was destroyed with its world; tweens left from it are dropped.
				s_tweens.Clear();
				var go = new GameObject("[DOTween]");
				UnityEngine.Object.DontDestroyOnLoad(go);
				s_driver = go.AddComponent<Driver>();
			}
			s_tweens.Add(tween);
			return tween;
		}

		// Kills the live tweens of this target; returns how many.
		public static int Kill(object targetOrId, bool complete = false)
		{
			int n = 0;
			foreach (Tween t in s_tweens.ToArray())
				if (t.m_active && ReferenceEquals(t.m_target, targetOrId)) { t.Kill(complete); n++; }
			return n;
		}

		public static int KillAll(bool complete = false)
		{
			int n = 0;
			foreach (Tween t in s_tweens.ToArray())
				if (t.m_active) { t.Kill(complete); n++; }
			return n;
		}

		// Tweens added during a step start on the next frame; killed ones leave the list.
		static void Update()
		{
			float dt = Time.deltaTime;
			foreach (Tween t in s_tweens.ToArray())
			{
				if (!t.m_active) continue;
				try { t.Step(dt); }
				catch (Exception e) { t.m_active = false; Debug.LogException(e); }
			}
			s_tweens.RemoveAll(t => !t.m_active);
		}

		sealed class Driver : MonoBehaviour
		{
			void Update() => DOTween.Update();
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.m_ease = ease; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.m_onComplete = action; return t; }
		public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.m_onUpdate = action; return t; }
		public static T SetTarget<T>(this T t, object target) where T : Tween { t.m_target = target; return t; }
	}

	public static class DOVirtual
	{
		public static float EasedValue(float from, float to, float lifetimePercentage, Ease easeType) =>
			from + (to - from) * EaseManager.Evaluate(easeType, lifetimePercentage);
	}
}
