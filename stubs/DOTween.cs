// Stand-in for DOTween (DG.Tweening): the shortcut tweens the game calls. Each tween takes its start value on its first
// frame, moves it to the end over its duration on the engine clock, and lands exactly on the end value.
using System;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>
	/// Only these four eases exist here, whereas DOTween defines many more.
	/// </summary>
	public enum Ease { Unset, Linear, InQuad, OutQuad }

	public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

	public class Tween
	{
		internal UnityEngine.Object target;
		internal float duration, elapsed;
		internal Ease ease = Ease.OutQuad;
		internal Action begin;
		internal Action<float> apply;
		internal Action finish;
		bool begun;

		internal Tween(UnityEngine.Object target, float duration)
		{
			this.target = target;
			this.duration = duration;
			Engine.tweens.Add(this);
		}

		internal void Advance(float dt)
		{
			if (target == null) { Engine.tweens.Remove(this); return; }
			if (!begun) { begun = true; begin(); }
			elapsed += dt;
			if (elapsed >= duration - 1e-5f) { finish(); Engine.tweens.Remove(this); return; }
			float t = elapsed / duration;
			apply(ease == Ease.Linear ? t : ease == Ease.InQuad ? t * t : t * (2 - t));
		}
	}

	public class Tweener : Tween
	{
		internal Tweener(UnityEngine.Object target, float duration) : base(target, duration) { }
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
	}

	public static class ShortcutExtensions
	{
		static Tweener Move(Transform target, Vector3 end, float duration, bool local)
		{
			var tween = new Tweener(target, duration);
			Vector3 start = default;
			tween.begin = () => start = local ? target.localPosition : target.position;
			tween.apply = e => Set(target, start + (end - start) * e, local);
			tween.finish = () => Set(target, end, local);
			return tween;
		}

		static void Set(Transform target, Vector3 value, bool local)
		{
			if (local) target.localPosition = value; else target.position = value;
		}

		static Tweener Rotate(Transform target, Vector3 end, float duration, RotateMode mode, bool local)
		{
			var tween = new Tweener(target, duration);
			Vector3 start = default, delta = default;
			tween.begin = () =>
			{
				start = local ? target.localEulerAngles : target.eulerAngles;
				delta = mode == RotateMode.LocalAxisAdd || mode == RotateMode.WorldAxisAdd ? end
					: mode == RotateMode.FastBeyond360 ? end - start
					: new Vector3(Shortest(start.x, end.x), Shortest(start.y, end.y), Shortest(start.z, end.z));
			};
			tween.apply = e => SetAngles(target, start + delta * e, local);
			tween.finish = () => SetAngles(target, mode == RotateMode.LocalAxisAdd || mode == RotateMode.WorldAxisAdd ? start + delta : end, local);
			return tween;
		}

		static float Shortest(float from, float to)
		{
			float d = (to - from) % 360f;
			if (d > 180f) d -= 360f;
			if (d < -180f) d += 360f;
			return d;
		}

		static void SetAngles(Transform target, Vector3 value, bool local)
		{
			if (local) target.localEulerAngles = value; else target.eulerAngles = value;
		}

		/// <summary>
		/// snapping is ignored here; in DOTween, true rounds the tweened values to whole numbers.
		/// </summary>
		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) => Move(target, endValue, duration, true);
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) => Move(target, endValue, duration, false);
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) => Rotate(target, endValue, duration, mode, false);
		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) => Rotate(target, endValue, duration, mode, true);

		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) =>
			Fade(target, () => target.alpha, a => target.alpha = a, endValue, duration);

		public static Tweener DOFade(this Material target, float endValue, float duration) =>
			Fade(target, () => target.color.a, a => target.color.a = a, endValue, duration);

		static Tweener Fade(UnityEngine.Object target, Func<float> get, Action<float> set, float endValue, float duration)
		{
			var tween = new Tweener(target, duration);
			float start = 0;
			tween.begin = () => start = get();
			tween.apply = e => set(start + (endValue - start) * e);
			tween.finish = () => set(endValue);
			return tween;
		}
	}
}
