// Small working replacement for DOTween, which no registry here serves: only the calls this project
// makes. Tweens move their targets frame by frame, advanced by a behaviour of their own.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public enum Ease { Linear, InQuad, OutQuad, InOutQuad, InQuart, InOutQuart }

	public enum LoopType { Yoyo }

	public class Tween
	{
		internal float duration, elapsed;
		internal int loops = 1;
		internal bool yoyo, started, done, inSequence;
		internal Ease ease = Ease.OutQuad;
		internal Action begin, from, onStart, onComplete;
		internal Action<float> step;

		public Tween From() { from(); return this; }
		public Tween SetEase(Ease type) { ease = type; return this; }
		/// <summary>
		/// A count of -1, endless in DOTween, here ends the tween on its first step at the end
		/// value.
		/// </summary>
		public Tween SetLoops(int count, LoopType type) { loops = count; yoyo = type == LoopType.Yoyo; return this; }
		public Tween OnStart(Action action) { onStart = action; return this; }
		public Tween OnComplete(Action action) { onComplete = action; return this; }

		internal void Goto(float t)
		{
			if (done) return;
			if (!started) { started = true; begin?.Invoke(); onStart?.Invoke(); }
			bool end = t >= duration * loops - 1e-4f;
			if (end) t = duration * loops;
			int k = Math.Min((int)(t / duration), loops - 1);
			float f = Math.Min(1, t / duration - k);
			if (yoyo && k % 2 == 1) f = 1 - f;
			step(Eased(f));
			if (end) { done = true; onComplete?.Invoke(); }
		}

		float Eased(float x)
		{
			switch (ease)
			{
				case Ease.Linear: return x;
				case Ease.InQuad: return x * x;
				case Ease.OutQuad: return x * (2 - x);
				case Ease.InOutQuad: return x < 0.5f ? 2 * x * x : 1 - 2 * (1 - x) * (1 - x);
				case Ease.InQuart: return x * x * x * x;
				default: return x < 0.5f ? 8 * x * x * x * x : 1 - 8 * (1 - x) * (1 - x) * (1 - x) * (1 - x);
			}
		}
	}

	public class Sequence : Tween
	{
		readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();

		internal Sequence()
		{
			ease = Ease.Linear;
			step = p => { foreach (var (at, tween) in items) if (p * duration >= at) tween.Goto(p * duration - at); };
		}

		public Sequence Insert(float at, Tween tween)
		{
			tween.inSequence = true;
			items.Add((at, tween));
			duration = Math.Max(duration, at + tween.duration * tween.loops);
			return this;
		}

		public Sequence Append(Tween tween) => Insert(duration, tween);
	}

	public static class DOTween
	{
		public static Sequence Sequence() => Play(new Sequence());

		static T Play<T>(T tween) where T : Tween
		{
			var g = GameObject.Find("[DOTween]") ?? new GameObject("[DOTween]");
			(g.GetComponent<TweenRunner>() ?? g.AddComponent<TweenRunner>()).tweens.Add(tween);
			return tween;
		}

		// The start value is taken when the tween first runs; From() sets the end value at once and
		// tweens back to the value that the target had.
		internal static Tween To<T>(Func<T> get, Action<T> set, T to, float duration, Func<T, T, float, T> lerp)
		{
			T a = default, b = to;
			return Play(new Tween { duration = duration, begin = () => a = get(), from = () => { b = get(); set(to); }, step = p => set(lerp(a, b, p)) });
		}
	}

	class TweenRunner : MonoBehaviour
	{
		internal List<Tween> tweens = new List<Tween>();

		void Update()
		{
			foreach (var t in tweens.ToList()) if (!t.inSequence) t.Goto(t.elapsed += Time.deltaTime);
			tweens.RemoveAll(t => t.done || t.inSequence);
		}
	}

	public static class ShortcutExtensions
	{
		static float Lerp(float a, float b, float p) => a + (b - a) * p;
		static Vector3 Lerp(Vector3 a, Vector3 b, float p) => new Vector3(Lerp(a.x, b.x, p), Lerp(a.y, b.y, p), Lerp(a.z, b.z, p));

		public static Tween DOMove(this Transform t, Vector3 to, float d) => DOTween.To(() => t.position, v => t.position = v, to, d, Lerp);
		public static Tween DOMoveY(this Transform t, float to, float d) => DOTween.To(() => t.position.y, v => t.position = new Vector3(t.position.x, v, t.position.z), to, d, Lerp);
		public static Tween DOLocalMove(this Transform t, Vector3 to, float d) => DOTween.To(() => t.localPosition, v => t.localPosition = v, to, d, Lerp);
		/// <summary>
		/// Interpolates the Euler angles component by component, whereas DOTween's
		/// DORotateQuaternion interpolates the rotation as a quaternion.
		/// </summary>
		public static Tween DORotateQuaternion(this Transform t, Quaternion to, float d) => DOTween.To(() => t.rotation.eulerAngles, v => t.rotation = Quaternion.Euler(v), to.eulerAngles, d, Lerp);
		public static Tween DOScale(this Transform t, float to, float d) => t.DOScale(new Vector3(to, to, to), d);
		public static Tween DOScale(this Transform t, Vector3 to, float d) => DOTween.To(() => t.localScale, v => t.localScale = v, to, d, Lerp);
		public static Tween DOFade(this Graphic g, float to, float d) => DOTween.To(() => g.color.a, v => g.color.a = v, to, d, Lerp);
		public static Tween DOColor(this Text g, Color to, float d) => DOTween.To(() => g.color, v => g.color = v, to, d, (a, b, p) => new Color(Lerp(a.r, b.r, p), Lerp(a.g, b.g, p), Lerp(a.b, b.b, p), Lerp(a.a, b.a, p)));
		public static Tween DOFillAmount(this Image i, float to, float d) => DOTween.To(() => i.fillAmount, v => i.fillAmount = v, to, d, Lerp);
	}
}
