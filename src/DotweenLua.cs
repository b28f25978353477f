using DG.Tweening;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// DOTween for Lua (through DotweenLuaWrap) and for C#. Each tween calls its Lua function with
/// param when it completes, then lets the function go; a killed tween never calls it. Moves,
/// rotations and scales belong to their transform, fades to their GameObject, which is what Kill
/// takes.
/// </summary>
public static class DotweenLua
{
	/// <summary>
	/// Runs a value from from to to: onUpdate gets (param, value) every step, onComplete gets
	/// (param) at the end.
	/// </summary>
	public static void To(Vector3 from, Vector3 to, float duration, Ease ease, LuaFunction onUpdate, LuaFunction onComplete, object param)
	{
		Vector3 value = from;
		Tweener tweener = DOTween.To(() => value, v => value = v, to, duration).SetEase(ease);
		if (onUpdate != null)
		{
			tweener.OnUpdate(() => onUpdate.Call(param, value));
		}
		SetCallBack(tweener, onComplete, param, onUpdate);
	}

	public static void To(float from, float to, float duration, Ease ease, LuaFunction onUpdate, LuaFunction onComplete, object param)
	{
		float value = from;
		Tweener tweener = DOTween.To(() => value, v => value = v, to, duration).SetEase(ease);
		if (onUpdate != null)
		{
			tweener.OnUpdate(() => onUpdate.Call(param, value));
		}
		SetCallBack(tweener, onComplete, param, onUpdate);
	}

	public static Tweener DOLocalMove(Transform transform, Vector3 endValue, float duration, bool snapping, LuaFunction func, object param)
	{
		return SetCallBack(transform.DOLocalMove(endValue, duration, snapping), func, param);
	}

	public static Tweener DOLocalMoveX(Transform transform, float endValue, float duration, bool snapping, LuaFunction func, object param)
	{
		return SetCallBack(transform.DOLocalMoveX(endValue, duration, snapping), func, param);
	}

	public static Tweener DOLocalMoveY(this Transform transform, float endValue, float duration, bool snapping = false, LuaFunction func = null, object param = null)
	{
		return SetCallBack(ShortcutExtensions.DOLocalMoveY(transform, endValue, duration, snapping), func, param);
	}

	public static Tweener DOLocalMoveZ(Transform transform, float endValue, float duration, bool snapping, LuaFunction func, object param)
	{
		return SetCallBack(transform.DOLocalMoveZ(endValue, duration, snapping), func, param);
	}

	public static Tweener DOLocalRotate(Transform transform, Vector3 endValue, float duration, RotateMode mode, LuaFunction func, object param)
	{
		return SetCallBack(transform.DOLocalRotate(endValue, duration, mode), func, param);
	}

	public static Tweener DOLocalRotateQuaternion(Transform transform, Quaternion endValue, float duration, LuaFunction func, object param)
	{
		return SetCallBack(transform.DOLocalRotateQuaternion(endValue, duration), func, param);
	}

	public static Tweener DOMove(Transform transform, Vector3 endValue, float duration, bool snapping, LuaFunction func, object param)
	{
		return SetCallBack(transform.DOMove(endValue, duration, snapping), func, param);
	}

	public static Tweener DOMoveEase(Transform transform, Vector3 endValue, float duration, Ease ease, bool snapping, LuaFunction func, object param)
	{
		return SetCallBack(transform.DOMove(endValue, duration, snapping).SetEase(ease), func, param);
	}

	public static Tweener DOMoveX(Transform transform, float endValue, float duration, bool snapping, LuaFunction func, object param)
	{
		return SetCallBack(transform.DOMoveX(endValue, duration, snapping), func, param);
	}

	public static Tweener DOMoveY(Transform transform, float endValue, float duration, bool snapping, LuaFunction func, object param)
	{
		return SetCallBack(transform.DOMoveY(endValue, duration, snapping), func, param);
	}

	public static Tweener DOMoveZ(Transform transform, float endValue, float duration, bool snapping, LuaFunction func, object param)
	{
		return SetCallBack(transform.DOMoveZ(endValue, duration, snapping), func, param);
	}

	public static Tweener DORotate(Transform transform, Vector3 endValue, float duration, RotateMode mode, LuaFunction func, object param)
	{
		return SetCallBack(transform.DORotate(endValue, duration, mode), func, param);
	}

	public static Tweener DORotateQuaternion(Transform transform, Quaternion endValue, float duration, LuaFunction func, object param)
	{
		return SetCallBack(transform.DORotateQuaternion(endValue, duration), func, param);
	}

	public static Tweener DOScale(Transform transform, Vector3 endValue, float duration, LuaFunction func, object param)
	{
		return SetCallBack(transform.DOScale(endValue, duration), func, param);
	}

	public static Tweener DOScale(Transform transform, float endValue, float duration, LuaFunction func, object param)
	{
		return SetCallBack(transform.DOScale(endValue, duration), func, param);
	}

	public static Tweener DOScaleX(Transform transform, float endValue, float duration, LuaFunction func, object param)
	{
		return SetCallBack(transform.DOScaleX(endValue, duration), func, param);
	}

	public static Tweener DOScaleY(Transform transform, float endValue, float duration, LuaFunction func, object param)
	{
		return SetCallBack(transform.DOScaleY(endValue, duration), func, param);
	}

	public static Tweener DOScaleZ(Transform transform, float endValue, float duration, LuaFunction func, object param)
	{
		return SetCallBack(transform.DOScaleZ(endValue, duration), func, param);
	}

	/// <summary>
	/// Fades the graphics on the object itself (not its children) from their current alpha to
	/// alpha; a duration of 0 sets it on the next frame.
	/// </summary>
	public static void DOAlpha(this GameObject go, float alpha, float duration = 0f, LuaFunction func = null, object param = null)
	{
		Graphic[] graphics = go.GetComponents<Graphic>();
		Tweener tweener = DOTween.To(() => graphics.Length > 0 ? graphics[0].color.a : alpha, a => SetAlpha(graphics, a), alpha, duration).SetTarget(go);
		SetCallBack(tweener, func, param);
	}

	/// <summary>
	/// Like DOAlpha, but starting from the alpha from.
	/// </summary>
	public static Tweener DOFade(GameObject go, float from, float to, float duration, LuaFunction func, object param)
	{
		Graphic[] graphics = go.GetComponents<Graphic>();
		Tweener tweener = DOTween.To(() => from, a => SetAlpha(graphics, a), to, duration).SetTarget(go);
		return SetCallBack(tweener, func, param);
	}

	/// <summary>
	/// Kills the tweens of a transform or GameObject; with complete they jump to their end and
	/// call their functions first. Returns how many were killed.
	/// </summary>
	public static int Kill(object target, bool complete)
	{
		return DOTween.Kill(target, complete);
	}

	public static int KillAll(bool complete)
	{
		return DOTween.KillAll(complete);
	}

	static void SetAlpha(Graphic[] graphics, float alpha)
	{
		foreach (Graphic graphic in graphics)
		{
			if (graphic == null)
			{
				continue;
			}
			Color color = graphic.color;
			color.a = alpha;
			graphic.color = color;
		}
	}

	/// <summary>
	/// At the end calls func with param, then lets func and onUpdate go.
	/// </summary>
	static Tweener SetCallBack(Tweener tweener, LuaFunction func, object param, LuaFunction onUpdate = null)
	{
		if (func == null && onUpdate == null)
		{
			return tweener;
		}
		tweener.OnComplete(() =>
		{
			if (func != null)
			{
				func.Call(param);
				func.Dispose();
			}
			if (onUpdate != null)
			{
				onUpdate.Dispose();
			}
		});
		return tweener;
	}
}
