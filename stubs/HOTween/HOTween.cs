// A small working replacement of the HOTween tween library, written from what src/ calls: it tweens one Color
// property of an object over the engine's frames.
using System;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public class TweenParms
	{
		internal string property;
		internal Color endValue;
		internal Action onComplete;

		public TweenParms Prop(string propertyName, object endValue)
		{
			property = propertyName;
			this.endValue = (Color)endValue;
			return this;
		}

		public TweenParms OnComplete(Action function)
		{
			onComplete = function;
			return this;
		}
	}

	public static class HOTween
	{
		// Each tween runs on a GameObject of its own, so the engine's frames drive it.
		public static Tweener To(object target, float duration, TweenParms parms)
		{
			Tweener tweener = new GameObject("HOTween").AddComponent<Tweener>();
			tweener.target = target;
			tweener.property = target.GetType().GetProperty(parms.property);
			tweener.startValue = (Color)tweener.property.GetValue(target);
			tweener.duration = duration;
			tweener.parms = parms;
			return tweener;
		}

		public static void Kill(Tweener tweener) => UnityEngine.Object.Destroy(tweener.gameObject);
	}

	public class Tweener : MonoBehaviour
	{
		internal object target;
		internal PropertyInfo property;
		internal Color startValue;
		internal float duration, elapsed;
		internal TweenParms parms;

		void Update()
		{
			elapsed = Math.Min(elapsed + Time.deltaTime, duration);
			float t = elapsed / duration;
			Color a = startValue, b = parms.endValue;
			property.SetValue(target, new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t));
			if (elapsed < duration) return;
			Destroy(gameObject);
			parms.onComplete?.Invoke();
		}
	}
}
