// Stands in for UnityEngine.Animator (keeps the state it was told to play; poses nothing), its controller and clips, AnimationCurve with Keyframe, and Gradient.
using System;

namespace UnityEngine
{
	public enum AnimatorRecorderMode { Offline = 0, Playback = 1, Record = 2 }

	public class Animator : Behaviour
	{
		[NonSerialized] string m_state;
		[NonSerialized] float m_stateTime;

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }

		// normalizedTime left at -infinity keeps the time the state is already at.
		public void CrossFade(string stateName, float transitionDuration, int layer = -1, float normalizedTime = float.NegativeInfinity)
		{
			if (stateName != m_state) m_stateTime = 0f;
			m_state = stateName;
			if (!float.IsNegativeInfinity(normalizedTime)) m_stateTime = normalizedTime;
		}

		public void Update(float deltaTime) => m_stateTime += deltaTime;
	}

	// Controllers and clips come from asset bundles; the loader fills them in.
	public class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips { get; internal set; } = new AnimationClip[0];
	}

	public class AnimationClip : Object
	{
		public float length { get; internal set; }
	}

	public struct Keyframe
	{
		internal float m_value, m_inTangent, m_outTangent;

		public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time; m_value = value; m_inTangent = inTangent; m_outTangent = outTangent;
		}

		public float time { get; set; }
	}

	public class AnimationCurve
	{
		readonly Keyframe[] m_keys;

		public AnimationCurve(params Keyframe[] keys)
		{
			m_keys = keys == null ? new Keyframe[0] : (Keyframe[])keys.Clone();
			Array.Sort(m_keys, (a, b) => a.time.CompareTo(b.time));
		}

		public Keyframe this[int index] => m_keys[index];
		public int length => m_keys.Length;

		// Sets both tangents of the key to one slope: its neighbours' slopes blended by weight (1 the slope
		// from the key before, 0 their mean, -1 the slope to the key after); an end key takes its one slope.
		public void SmoothTangents(int index, float weight)
		{
			if (index < 0 || index >= m_keys.Length || m_keys.Length < 2) return;
			Keyframe k = m_keys[index];
			float before = index > 0 ? Slope(m_keys[index - 1], k) : Slope(k, m_keys[index + 1]);
			float after = index < m_keys.Length - 1 ? Slope(k, m_keys[index + 1]) : before;
			float slope = before * (1f + weight) * 0.5f + after * (1f - weight) * 0.5f;
			m_keys[index].m_inTangent = slope;
			m_keys[index].m_outTangent = slope;
		}

		static float Slope(Keyframe a, Keyframe b) => b.time > a.time ? (b.m_value - a.m_value) / (b.time - a.time) : 0f;

		// Cubic Hermite between the two keys around time, using their tangents; clamped before the first and after the last key.
		public float Evaluate(float time)
		{
			if (m_keys.Length == 0) return 0f;
			if (time <= m_keys[0].time) return m_keys[0].m_value;
			Keyframe last = m_keys[m_keys.Length - 1];
			if (time >= last.time) return last.m_value;
			int i = 0;
			while (m_keys[i + 1].time < time) i++;
			Keyframe a = m_keys[i], b = m_keys[i + 1];
			float dt = b.time - a.time;
			if (dt <= 0f) return b.m_value;
			float s = (time - a.time) / dt, s2 = s * s, s3 = s2 * s;
			return (2f * s3 - 3f * s2 + 1f) * a.m_value + (s3 - 2f * s2 + s) * dt * a.m_outTangent
				+ (-2f * s3 + 3f * s2) * b.m_value + (s3 - s2) * dt * b.m_inTangent;
		}
	}

	public class Gradient
	{
		// Keys as serialized on the component; a new gradient is plain white, fully opaque.
		internal (float time, Color color)[] m_colorKeys = { (0f, Color.white), (1f, Color.white) };
		internal (float time, float alpha)[] m_alphaKeys = { (0f, 1f), (1f, 1f) };

		// Colour and alpha each blend linearly between their neighbouring keys.
		public Color Evaluate(float time)
		{
			Color c = Blend(m_colorKeys, time, (x, y, t) => Color.Lerp(x, y, t));
			c.a = Blend(m_alphaKeys, time, Mathf.Lerp);
			return c;
		}

		static T Blend<T>((float time, T v)[] keys, float t, Func<T, T, float, T> lerp)
		{
			if (t <= keys[0].time) return keys[0].v;
			for (int i = 1; i < keys.Length; i++)
				if (t <= keys[i].time) return lerp(keys[i - 1].v, keys[i].v, (t - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
			return keys[keys.Length - 1].v;
		}
	}
}
