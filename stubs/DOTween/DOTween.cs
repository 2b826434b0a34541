// Stand-in for DOTween: tweens that advance once a frame after the Updates, in creation order, by
// deltaTime * timeScale. A tween reads its start value on its first update. Loops (Restart, Yoyo,
// Incremental), OnStepComplete after every loop, OnComplete at the end, delayed calls, sequences,
// the transform shortcuts the scripts call, and a tween whose target is destroyed is killed silently.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T value);

	public enum Ease { Linear, InOutCirc }
	public enum LoopType { Restart, Yoyo, Incremental }

	public abstract class Tween
	{
		public float timeScale = 1;
		internal float duration;
		internal int loops = 1;
		internal LoopType loopType;
		/// <summary>
		/// Tweens default to Linear here, while DOTween's default ease is OutQuad unless its
		/// settings change it.
		/// </summary>
		internal Ease ease = Ease.Linear;
		internal TweenCallback onComplete, onStepComplete;
		internal UnityEngine.Object target;
		internal bool started, killed, complete;
		double elapsed;
		int done;

		internal bool alive { get { return !killed && !complete; } }

		internal virtual void Begin() { }
		internal virtual void Apply(float progress, bool reverse) { }
		internal virtual void NextLoop() { }
		internal virtual void Finish() { }

		internal static void Invoke(TweenCallback callback)
		{
			if (callback == null) return;
			try { callback(); }
			catch (Exception e) { Engine.Report(e); }
		}

		float Eased(double t)
		{
			if (ease == Ease.Linear) return (float)t;
			return (float)(t < 0.5 ? (1 - Math.Sqrt(1 - 4 * t * t)) / 2 : (Math.Sqrt(1 - Math.Pow(-2 * t + 2, 2)) + 1) / 2);
		}

		internal virtual void Step(double dt)
		{
			if (!alive) return;
			if (!ReferenceEquals(target, null) && !target) { killed = true; return; }
			if (!started) { started = true; Begin(); }
			elapsed += dt * timeScale;
			while (alive)
			{
				if (duration > 0 && elapsed < duration - 1e-6)
				{
					Apply(Eased(elapsed / duration), loopType == LoopType.Yoyo && done % 2 == 1);
					return;
				}
				Apply(1, loopType == LoopType.Yoyo && done % 2 == 1);
				done++;
				elapsed = duration > 0 ? elapsed - duration : 0;
				Invoke(onStepComplete);
				if (!alive) return;
				if (loops >= 0 && done >= loops)
				{
					complete = true;
					Finish();
					Invoke(onComplete);
					return;
				}
				NextLoop();
				if (duration <= 0) return;
			}
		}
	}

	public class Tweener : Tween { }

	/// <summary>Moves a value from where it is on the first update to end.</summary>
	class ValueTweener<T> : Tweener
	{
		readonly DOGetter<T> getter;
		readonly DOSetter<T> setter;
		readonly Func<T, T, float, T> lerp;
		readonly Func<T, T, T> add, subtract;
		T start, end;

		public ValueTweener(DOGetter<T> getter, DOSetter<T> setter, T end, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add, Func<T, T, T> subtract)
		{
			this.getter = getter; this.setter = setter; this.end = end; this.duration = duration;
			this.lerp = lerp; this.add = add; this.subtract = subtract;
		}

		internal override void Begin() { start = getter(); }
		internal override void Apply(float progress, bool reverse) { setter(reverse ? lerp(end, start, progress) : lerp(start, end, progress)); }
		internal override void NextLoop()
		{
			if (loopType != LoopType.Incremental) return;
			T change = subtract(end, start);
			start = end;
			end = add(end, change);
		}
	}

	/// <summary>Shakes a value around where it was and puts it back there at the end.</summary>
	class ShakeTweener : Tweener
	{
		readonly DOGetter<Vector3> getter;
		readonly DOSetter<Vector3> setter;
		readonly float strength;
		readonly bool fadeOut;
		Vector3 origin;

		public ShakeTweener(DOGetter<Vector3> getter, DOSetter<Vector3> setter, float duration, float strength, bool fadeOut)
		{
			this.getter = getter; this.setter = setter; this.duration = duration; this.strength = strength; this.fadeOut = fadeOut;
		}

		internal override void Begin() { origin = getter(); }
		internal override void Apply(float progress, bool reverse)
		{
			if (progress >= 1) { setter(origin); return; }
			float size = strength * (fadeOut ? 1 - progress : 1);
			setter(origin + new Vector3(UnityEngine.Random.Range(-size, size), UnityEngine.Random.Range(-size, size), UnityEngine.Random.Range(-size, size)));
		}
		internal override void Finish() { setter(origin); }
	}

	/// <summary>Runs its tweens one after the other.</summary>
	public class Sequence : Tween
	{
		readonly List<Tween> items = new List<Tween>();

		public Sequence Append(Tween t)
		{
			DOTween.active.Remove(t);
			items.Add(t);
			return this;
		}

		/// <summary>
		/// A sequence here passes dt to its current item without its own timeScale and ignores
		/// SetLoops, so it finishes after one pass; a DOTween sequence applies both.
		/// </summary>
		internal override void Step(double dt)
		{
			if (!alive) return;
			started = true;
			Tween current = items.Find(t => t.alive);
			if (current != null) current.Step(dt);
			if (items.TrueForAll(t => !t.alive))
			{
				complete = true;
				Invoke(onStepComplete);
				Invoke(onComplete);
			}
		}

		internal void KillItems() { foreach (Tween t in items) t.killed = true; }
	}

	public static class DOTween
	{
		internal static readonly List<Tween> active = new List<Tween>();

		internal static T Add<T>(T t) where T : Tween { active.Add(t); return t; }

		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return Add(new ValueTweener<float>(getter, setter, endValue, duration, (a, b, p) => a + (b - a) * p, (a, b) => a + b, (a, b) => a - b));
		}

		public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
		{
			return Add(new ValueTweener<int>(getter, setter, endValue, duration, (a, b, p) => (int)Math.Round(a + (b - a) * (double)p), (a, b) => a + b, (a, b) => a - b));
		}

		internal static Tweener To(UnityEngine.Object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			Tweener t = Add(new ValueTweener<Vector3>(getter, setter, endValue, duration, Vector3.Lerp, (a, b) => a + b, (a, b) => a - b));
			t.target = target;
			return t;
		}

		internal static Tweener To(UnityEngine.Object target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			Tweener t = To(getter, setter, endValue, duration);
			t.target = target;
			return t;
		}

		public static Sequence Sequence() { return Add(new Sequence()); }

		/// <summary>Advances every tween once, in creation order; the engine calls it after the Updates.</summary>
		public static void Step(float deltaTime)
		{
			foreach (Tween t in active.ToArray())
			{
				try { t.Step(deltaTime); }
				catch (Exception e) { t.killed = true; Engine.Report(e); }
			}
			active.RemoveAll(t => !t.alive);
		}

		public static void Reset() { active.Clear(); }
	}

	public static class DOVirtual
	{
		/// <summary>Calls back after delay seconds, and again after each further loop.</summary>
		public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
		{
			// ignoreTimeScale is not read here; in DOTween it decides whether the delay follows
			// Unity's time scale.
			Tween t = DOTween.Add(new Tweener());
			t.duration = delay;
			t.onStepComplete = callback;
			return t;
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
		public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
		public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { t.onStepComplete = action; return t; }
	}

	public static class TweenExtensions
	{
		public static void Kill(this Tween t)
		{
			if (t == null || !t.alive) return;
			t.killed = true;
			(t as Sequence)?.KillItems();
		}
		public static bool IsPlaying(this Tween t) { return t != null && t.alive; }
		/// <summary>
		/// With infinite loops (-1) this gives minus the duration, where DOTween gives Infinity,
		/// and a sequence here reports 0 rather than the total of its contents.
		/// </summary>
		public static float Duration(this Tween t, bool includeLoops) { return includeLoops ? t.duration * t.loops : t.duration; }
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
		{
			// snapping is ignored in these move shortcuts; DOTween rounds the values to whole
			// numbers when it is true.
			return DOTween.To(t, () => t.position, v => t.position = v, endValue, duration);
		}
		public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
		{
			return DOTween.To(t, () => t.localPosition, v => t.localPosition = v, endValue, duration);
		}
		public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false)
		{
			return DOTween.To(t, () => t.localPosition.x, v => t.localPosition = new Vector3(v, t.localPosition.y, t.localPosition.z), endValue, duration);
		}
		public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false)
		{
			return DOTween.To(t, () => t.localPosition.y, v => t.localPosition = new Vector3(t.localPosition.x, v, t.localPosition.z), endValue, duration);
		}
		public static Tweener DOLocalMoveZ(this Transform t, float endValue, float duration, bool snapping = false)
		{
			return DOTween.To(t, () => t.localPosition.z, v => t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y, v), endValue, duration);
		}
		public static Tweener DOScale(this Transform t, float endValue, float duration)
		{
			return DOTween.To(t, () => t.localScale, v => t.localScale = v, new Vector3(endValue, endValue, endValue), duration);
		}
		public static Tweener DOScaleY(this Transform t, float endValue, float duration)
		{
			return DOTween.To(t, () => t.localScale.y, v => t.localScale = new Vector3(t.localScale.x, v, t.localScale.z), endValue, duration);
		}
		public static Tweener DORotate(this Transform t, Vector3 endValue, float duration)
		{
			// Euler angles are lerped directly, so a turn from 350 to 10 degrees goes back through
			// 340 degrees, unlike DOTween's default fast mode, which takes the shortest way.
			return DOTween.To(t, () => t.rotation.eulerAngles, v => t.rotation = new Quaternion(v), endValue, duration);
		}
		public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration)
		{
			return DOTween.To(t, () => t.localRotation.eulerAngles, v => t.localRotation = new Quaternion(v), endValue, duration);
		}
		public static Tweener DOShakePosition(this Transform t, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
		{
			// vibrato and randomness are ignored, and the shake picks a fresh uniform offset on
			// every axis each frame; DOTween uses them to set how many shakes there are and how
			// random their direction is.
			return Shake(t, () => t.localPosition, v => t.localPosition = v, duration, strength, fadeOut);
		}
		public static Tweener DOShakeScale(this Transform t, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool fadeOut = true)
		{
			return Shake(t, () => t.localScale, v => t.localScale = v, duration, strength, fadeOut);
		}
		static Tweener Shake(Transform t, DOGetter<Vector3> getter, DOSetter<Vector3> setter, float duration, float strength, bool fadeOut)
		{
			Tweener shake = DOTween.Add(new ShakeTweener(getter, setter, duration, strength, fadeOut));
			shake.target = t;
			return shake;
		}
	}
}
