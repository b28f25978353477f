// Stands in for DOTween's Ease and RotateMode enums and its easing equations (the standard Penner set).
using System;

namespace DG.Tweening
{
	/// <summary>
	/// DOTween's own Ease enum also has Flash, InFlash, OutFlash and InOutFlash plus internal
	/// values after InOutBounce; this stub ends at InOutBounce.
	/// </summary>
	public enum Ease
	{
		Unset, Linear,
		InSine, OutSine, InOutSine,
		InQuad, OutQuad, InOutQuad,
		InCubic, OutCubic, InOutCubic,
		InQuart, OutQuart, InOutQuart,
		InQuint, OutQuint, InOutQuint,
		InExpo, OutExpo, InOutExpo,
		InCirc, OutCirc, InOutCirc,
		InElastic, OutElastic, InOutElastic,
		InBack, OutBack, InOutBack,
		InBounce, OutBounce, InOutBounce,
	}

	public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

	// Eased progress for a time t in [0, 1]; Back and Elastic overshoot.
	static class EaseManager
	{
		const float Overshoot = 1.70158f, Period = 0.3f;
		const float HalfPi = (float)(Math.PI / 2), TwoPi = (float)(Math.PI * 2);

		/// <summary>
		/// DOTween evaluates eases with a per-tween overshoot-or-amplitude and period; this stub
		/// always uses the fixed 1.70158 and 0.3.
		/// </summary>
		internal static float Evaluate(Ease ease, float t)
		{
			switch (ease)
			{
				case Ease.Linear: return t;
				case Ease.InSine: return 1f - MathF.Cos(t * HalfPi);
				case Ease.OutSine: return MathF.Sin(t * HalfPi);
				case Ease.InOutSine: return -0.5f * (MathF.Cos(MathF.PI * t) - 1f);
				case Ease.InQuad: return In(t, 2);
				case Ease.OutQuad: return Out(t, 2);
				case Ease.InOutQuad: return InOut(t, 2);
				case Ease.InCubic: return In(t, 3);
				case Ease.OutCubic: return Out(t, 3);
				case Ease.InOutCubic: return InOut(t, 3);
				case Ease.InQuart: return In(t, 4);
				case Ease.OutQuart: return Out(t, 4);
				case Ease.InOutQuart: return InOut(t, 4);
				case Ease.InQuint: return In(t, 5);
				case Ease.OutQuint: return Out(t, 5);
				case Ease.InOutQuint: return InOut(t, 5);
				case Ease.InExpo: return t <= 0f ? 0f : MathF.Pow(2f, 10f * (t - 1f));
				case Ease.OutExpo: return t >= 1f ? 1f : 1f - MathF.Pow(2f, -10f * t);
				case Ease.InOutExpo:
					if (t <= 0f) return 0f;
					if (t >= 1f) return 1f;
					return t < 0.5f ? 0.5f * MathF.Pow(2f, 20f * t - 10f) : 1f - 0.5f * MathF.Pow(2f, -20f * t + 10f);
				case Ease.InCirc: return 1f - MathF.Sqrt(1f - t * t);
				case Ease.OutCirc: return MathF.Sqrt(1f - (t - 1f) * (t - 1f));
				case Ease.InOutCirc:
					return t < 0.5f ? 0.5f * (1f - MathF.Sqrt(1f - 4f * t * t)) : 0.5f * (MathF.Sqrt(1f - (2f * t - 2f) * (2f * t - 2f)) + 1f);
				case Ease.InElastic:
				case Ease.OutElastic:
				case Ease.InOutElastic:
				{
					if (t <= 0f) return 0f;
					if (t >= 1f) return 1f;
					if (ease == Ease.InElastic) return -Wave(t - 1f, Period) * MathF.Pow(2f, 10f * (t - 1f));
					if (ease == Ease.OutElastic) return Wave(t, Period) * MathF.Pow(2f, -10f * t) + 1f;
					float u = 2f * t - 1f, p = Period * 1.5f;
					return u < 0f ? -0.5f * Wave(u, p) * MathF.Pow(2f, 10f * u) : 0.5f * Wave(u, p) * MathF.Pow(2f, -10f * u) + 1f;
				}
				case Ease.InBack: return t * t * ((Overshoot + 1f) * t - Overshoot);
				case Ease.OutBack: { float u = t - 1f; return u * u * ((Overshoot + 1f) * u + Overshoot) + 1f; }
				case Ease.InOutBack:
				{
					float s = Overshoot * 1.525f, u = 2f * t;
					if (u < 1f) return 0.5f * u * u * ((s + 1f) * u - s);
					u -= 2f;
					return 0.5f * (u * u * ((s + 1f) * u + s) + 2f);
				}
				case Ease.InBounce: return 1f - BounceOut(1f - t);
				case Ease.OutBounce: return BounceOut(t);
				case Ease.InOutBounce: return t < 0.5f ? 0.5f * (1f - BounceOut(1f - 2f * t)) : 0.5f * BounceOut(2f * t - 1f) + 0.5f;
				default: return Out(t, 2); // Unset takes the library's default ease, OutQuad
			}
		}

		static float In(float t, int p) => MathF.Pow(t, p);
		static float Out(float t, int p) => 1f - MathF.Pow(1f - t, p);
		static float InOut(float t, int p) => t < 0.5f ? 0.5f * MathF.Pow(2f * t, p) : 1f - 0.5f * MathF.Pow(2f - 2f * t, p);

		static float Wave(float u, float period) => MathF.Sin((u - period / 4f) * TwoPi / period);

		static float BounceOut(float t)
		{
			const float n = 7.5625f, d = 2.75f;
			if (t < 1f / d) return n * t * t;
			if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
			if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
			t -= 2.625f / d;
			return n * t * t + 0.984375f;
		}
	}
}
