// Stands in for DOTween's shortcut extensions on Transform and CanvasGroup (the ones the game calls).
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
			Vector(target, () => target.localScale, v => target.localScale = v, endValue, duration);

		public static Tweener DOScale(this Transform target, float endValue, float duration) =>
			DOScale(target, new Vector3(endValue, endValue, endValue), duration);

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) =>
			Vector(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);

		public static Tweener DOMoveX(this Transform target, float endValue, float duration) =>
			Float(target, () => target.position.x, x => { Vector3 p = target.position; p.x = x; target.position = p; }, endValue, duration);

		public static Tweener DOMoveY(this Transform target, float endValue, float duration) =>
			Float(target, () => target.position.y, y => { Vector3 p = target.position; p.y = y; target.position = p; }, endValue, duration);

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) =>
			Float(target, () => target.localPosition.y, y => { Vector3 p = target.localPosition; p.y = y; target.localPosition = p; }, endValue, duration);

		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) =>
			Float(target, () => target.alpha, a => target.alpha = a, endValue, duration);

		// Kills the tweens started on this component; returns how many.
		public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

		static Tweener Vector(Object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			Tweener t = DOTween.To(getter, setter, endValue, duration);
			t.m_target = target;
			return t;
		}

		static Tweener Float(Object target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			Tweener t = DOTween.To(getter, setter, endValue, duration);
			t.m_target = target;
			return t;
		}
	}
}
