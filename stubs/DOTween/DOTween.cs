// Working replacement for DOTween: creates tweens and sequences and hands them to the updater.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public enum LogBehaviour
	{
		Default,
		Verbose,
		ErrorsOnly
	}

	public enum LoopType
	{
		Restart,
		Yoyo
	}

	public static class DOTween
	{
		public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour)
		{
		}

		public static Sequence Sequence()
		{
			return DOTweenUpdater.Add(new Sequence());
		}

		public static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
		{
			return Start(new Tweener(null, getter, setter, endValue, duration));
		}

		internal static Tweener Start(Tweener tweener)
		{
			// A zero duration applies the end value at once; the updater still completes it.
			if (tweener._duration <= 0)
			{
				tweener.Startup();
				tweener.Render(1);
			}
			return DOTweenUpdater.Add(tweener);
		}
	}
}
