// Stand-in for DOTween (DG.Tweening): tweens run on the engine's frames, in seconds of game time.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate T DOGetter<T>();
	public delegate void DOSetter<T>(T pNewValue);
	public delegate void TweenCallback();

	public enum Ease
	{
		OutSine,
		InBack,
		OutElastic,
		InSine,
		OutQuad,
		InQuad,
	}

	public enum RotateMode
	{
		Fast,
		FastBeyond360,
	}

	public abstract class Tween
	{
		internal float duration, delay, elapsed, overshoot = 1.70158f;
		internal Ease ease = Ease.OutQuad;
		internal TweenCallback onUpdate, onComplete;
		internal bool active = true;

		public bool IsActive() { return active; }

		public void Kill(bool complete = false)
		{
			if (!active)
				return;
			if (complete)
				Step(float.MaxValue);
			active = false;
		}

		internal abstract void Step(float dt);
	}

	public class Tweener : Tween
	{
		internal UnityEngine.Object target;
		internal Func<Action<float>> begin;
		Action<float> apply;

		internal override void Step(float dt)
		{
			if (target is not null && !target)
			{
				active = false;
				return;
			}
			elapsed += dt;
			if (elapsed < delay)
				return;
			if (apply == null)
				apply = begin();
			float t = duration > 0 ? Math.Min(1f, (elapsed - delay) / duration) : 1f;
			apply(DOTween.Curve(ease, t, overshoot));
			onUpdate?.Invoke();
			if (t >= 1f)
			{
				active = false;
				onComplete?.Invoke();
			}
		}
	}

	public static class DOTween
	{
		static List<Tween> running = new List<Tween>();

		static DOTween()
		{
			Engine.OnFrame += Update;
		}

		static void Update()
		{
			foreach (Tween t in running.ToArray())
				if (t.active)
					t.Step(Time.deltaTime);
			running.RemoveAll(t => !t.active);
		}

		internal static Tweener Run(UnityEngine.Object target, float duration, Func<Action<float>> begin)
		{
			var t = new Tweener { target = target, duration = duration, begin = begin };
			running.Add(t);
			return t;
		}

		internal static float Curve(Ease ease, float t, float s)
		{
			switch (ease)
			{
			case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
			case Ease.InSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
			case Ease.InQuad: return t * t;
			case Ease.InBack: return t * t * ((s + 1) * t - s);
			// The overshoot set by SetEase is not used by this curve, while DOTween takes it as
			// the amplitude of the Elastic eases.
			case Ease.OutElastic: return t <= 0 || t >= 1 ? t : (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * 2 * Math.PI / 0.3) + 1);
			default: return t * (2 - t);
			}
		}

		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return Run(null, duration, () => {
				float from = getter();
				return k => setter(from + (endValue - from) * k);
			});
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return DOTween.Run(target, duration, () => {
				float from = target.localPosition.y;
				return k => {
					Vector3 p = target.localPosition;
					p.y = from + (endValue - from) * k;
					if (snapping)
						p.y = (float)Math.Round(p.y);
					target.localPosition = p;
				};
			});
		}

		/// <summary>
		/// The mode argument is ignored: each Euler angle goes in a straight line from its start
		/// value, unlike DOTween, where Fast takes the shortest way round and FastBeyond360 can
		/// turn past 360 degrees.
		/// </summary>
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return DOTween.Run(target, duration, () => {
				Vector3 from = target.rotation.eulerAngles;
				return k => target.rotation = Quaternion.Euler(new Vector3(from.x + (endValue.x - from.x) * k, from.y + (endValue.y - from.y) * k, from.z + (endValue.z - from.z) * k));
			});
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
		public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween { t.ease = ease; t.overshoot = overshoot; return t; }
		public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
	}
}
