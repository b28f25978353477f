// Stands in for DOTween's shortcut extensions on Transform and CanvasGroup (the ones the game calls).
// With snapping, moved values are rounded to whole numbers.
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
			Vector(target, () => target.localScale, v => target.localScale = v, endValue, duration, false);

		public static Tweener DOScale(this Transform target, float endValue, float duration) =>
			DOScale(target, new Vector3(endValue, endValue, endValue), duration);

		public static Tweener DOScaleX(this Transform target, float endValue, float duration) =>
			Float(target, () => target.localScale.x, x => { Vector3 s = target.localScale; s.x = x; target.localScale = s; }, endValue, duration, false);

		public static Tweener DOScaleY(this Transform target, float endValue, float duration) =>
			Float(target, () => target.localScale.y, y => { Vector3 s = target.localScale; s.y = y; target.localScale = s; }, endValue, duration, false);

		public static Tweener DOScaleZ(this Transform target, float endValue, float duration) =>
			Float(target, () => target.localScale.z, z => { Vector3 s = target.localScale; s.z = z; target.localScale = s; }, endValue, duration, false);

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
			Vector(target, () => target.position, v => target.position = v, endValue, duration, snapping);

		public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false) =>
			Float(target, () => target.position.x, x => { Vector3 p = target.position; p.x = x; target.position = p; }, endValue, duration, snapping);

		public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
			Float(target, () => target.position.y, y => { Vector3 p = target.position; p.y = y; target.position = p; }, endValue, duration, snapping);

		public static Tweener DOMoveZ(this Transform target, float endValue, float duration, bool snapping = false) =>
			Float(target, () => target.position.z, z => { Vector3 p = target.position; p.z = z; target.position = p; }, endValue, duration, snapping);

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
			Vector(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, snapping);

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false) =>
			Float(target, () => target.localPosition.x, x => { Vector3 p = target.localPosition; p.x = x; target.localPosition = p; }, endValue, duration, snapping);

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
			Float(target, () => target.localPosition.y, y => { Vector3 p = target.localPosition; p.y = y; target.localPosition = p; }, endValue, duration, snapping);

		public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false) =>
			Float(target, () => target.localPosition.z, z => { Vector3 p = target.localPosition; p.z = z; target.localPosition = p; }, endValue, duration, snapping);

		// Fast takes the shortest way to the end rotation; FastBeyond360 runs the Euler angles as given, so 720
		// turns twice; the AxisAdd modes turn by endValue about the world or the local axes.
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
			Rotation(target, () => target.rotation, q => target.rotation = q, endValue, duration, mode);

		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
			Rotation(target, () => target.localRotation, q => target.localRotation = q, endValue, duration, mode);

		public static Tweener DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
		{
			Quaternion start = Quaternion.identity;
			return Float(target, () => { start = target.rotation; return 0f; }, t => target.rotation = Quaternion.SlerpUnclamped(start, endValue, t), 1f, duration, false);
		}

		public static Tweener DOLocalRotateQuaternion(this Transform target, Quaternion endValue, float duration)
		{
			Quaternion start = Quaternion.identity;
			return Float(target, () => { start = target.localRotation; return 0f; }, t => target.localRotation = Quaternion.SlerpUnclamped(start, endValue, t), 1f, duration, false);
		}

		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) =>
			Float(target, () => target.alpha, a => target.alpha = a, endValue, duration, false);

		// Kills the tweens started on this component; returns how many.
		public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

		static Tweener Vector(Object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration, bool snapping)
		{
			Tweener t = DOTween.To(getter, snapping ? v => setter(new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z))) : setter, endValue, duration);
			t.m_target = target;
			return t;
		}

		static Tweener Float(Object target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration, bool snapping)
		{
			Tweener t = DOTween.To(getter, snapping ? x => setter(Mathf.Round(x)) : setter, endValue, duration);
			t.m_target = target;
			return t;
		}

		// Runs a 0..1 progress; the start rotation is read when the tween starts.
		static Tweener Rotation(Object target, DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, Vector3 endValue, float duration, RotateMode mode)
		{
			Quaternion start = Quaternion.identity;
			Vector3 startEuler = Vector3.zero;
			DOSetter<float> apply;
			switch (mode)
			{
				case RotateMode.FastBeyond360:
					apply = t => setter(Quaternion.Euler(Vector3.LerpUnclamped(startEuler, endValue, t)));
					break;
				case RotateMode.WorldAxisAdd:
					apply = t => setter(Quaternion.Euler(endValue * t) * start);
					break;
				case RotateMode.LocalAxisAdd:
					apply = t => setter(start * Quaternion.Euler(endValue * t));
					break;
				default:
					Quaternion end = Quaternion.Euler(endValue);
					apply = t => setter(Quaternion.SlerpUnclamped(start, end, t));
					break;
			}
			return Float(target, () => { start = getter(); startEuler = start.eulerAngles; return 0f; }, apply, 1f, duration, false);
		}
	}
}
