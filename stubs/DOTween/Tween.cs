// Working replacement for DOTween: a tween, a linear tweener and a sequence, with their settings.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
	public abstract class Tween
	{
		internal Object _target;
		internal float _duration;
		internal int _loops = 1;
		internal LoopType _loopType;
		internal bool _relative;
		internal Action _onComplete;
		internal bool _inSequence;
		internal bool _started;
		internal bool _complete;
		int _cycle;
		float _elapsed;

		/// <summary>
		/// One loop's duration with no loops argument, unlike DOTween's Duration, which counts all
		/// loops unless asked not to.
		/// </summary>
		public float Duration()
		{
			return _duration;
		}

		// All loops together; an endless tween counts one loop.
		internal float FullDuration()
		{
			return _loops > 0 ? _duration * _loops : _duration;
		}

		internal bool IsTargetDestroyed()
		{
			return (object)_target != null && _target == null;
		}

		// Called by the updater each frame; false once the tween is done with.
		internal bool Advance(float deltaTime)
		{
			if (_inSequence || IsTargetDestroyed())
			{
				return false;
			}
			_elapsed += deltaTime;
			Goto(_elapsed);
			return !_complete;
		}

		internal void Goto(float time)
		{
			if (IsTargetDestroyed())
			{
				return;
			}
			if (!_started)
			{
				_started = true;
				Startup();
			}
			bool complete = _loops > 0 ? time >= FullDuration() : _duration <= 0;
			if (_duration <= 0)
			{
				Render(1);
			}
			else
			{
				int cycle = complete ? _loops - 1 : (int)(time / _duration);
				if (cycle > _cycle)
				{
					RenderCycle(_cycle, 1);
				}
				_cycle = cycle;
				RenderCycle(cycle, complete ? 1 : time / _duration - cycle);
			}
			bool justCompleted = complete && !_complete;
			_complete = complete;
			if (justCompleted && _onComplete != null)
			{
				_onComplete();
			}
		}

		void RenderCycle(int cycle, float fraction)
		{
			Render(_loopType == LoopType.Yoyo && cycle % 2 == 1 ? 1 - fraction : fraction);
		}

		internal abstract void Startup();

		internal abstract void Render(float fraction);
	}

	/// <summary>
	/// Moves a value linearly from where it is when the tween starts to its end value. Floats
	/// travel in the x of the vector.
	/// </summary>
	public class Tweener : Tween
	{
		readonly Func<Vector3> _getter;
		readonly Action<Vector3> _setter;
		readonly Vector3 _endValue;
		Vector3 _startValue;
		Vector3 _change;
		internal float _shakeStrength;

		internal Tweener(Object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
		{
			_target = target;
			_getter = getter;
			_setter = setter;
			_endValue = endValue;
			_duration = duration;
		}

		internal override void Startup()
		{
			_startValue = _getter();
			_change = _relative ? _endValue : _endValue - _startValue;
		}

		/// <summary>
		/// The value moves linearly with the fraction, unlike DOTween, whose tweens ease with
		/// OutQuad unless told otherwise; this stub has no ease setting, so timings match but the
		/// curves differ.
		/// </summary>
		internal override void Render(float fraction)
		{
			var value = _startValue + _change * fraction;
			if (_shakeStrength > 0 && fraction < 1)
			{
				value += new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), 0) * _shakeStrength * (1 - fraction);
			}
			_setter(value);
		}
	}

	/// <summary>
	/// Runs tweens, intervals and callbacks on one timeline; its tweens are driven only by it.
	/// </summary>
	public class Sequence : Tween
	{
		class Part
		{
			public float Start;
			public Tween Tween;
			public Action Callback;
		}

		readonly List<Part> _parts = new List<Part>();
		float _lastStart;
		float _lastTime = -1;

		public Sequence Append(Tween tween)
		{
			return Insert(_duration, tween);
		}

		public Sequence Join(Tween tween)
		{
			return Insert(_lastStart, tween);
		}

		public Sequence Insert(float atPosition, Tween tween)
		{
			tween._inSequence = true;
			_parts.Add(new Part { Start = atPosition, Tween = tween });
			_lastStart = atPosition;
			_duration = Mathf.Max(_duration, atPosition + tween.FullDuration());
			return this;
		}

		public Sequence AppendInterval(float interval)
		{
			_duration += interval;
			return this;
		}

		public Sequence AppendCallback(Action callback)
		{
			_parts.Add(new Part { Start = _duration, Callback = callback });
			_lastStart = _duration;
			return this;
		}

		internal override void Startup()
		{
		}

		internal override void Render(float fraction)
		{
			float time = fraction * _duration;
			// Tweens not reached yet (going back) return to their start, the latest first.
			for (int i = _parts.Count - 1; i >= 0; i--)
			{
				var part = _parts[i];
				if (part.Tween != null && part.Start > time && part.Tween._started)
				{
					part.Tween.Goto(0);
				}
			}
			foreach (var part in _parts)
			{
				if (part.Start > time)
				{
					continue;
				}
				if (part.Callback != null)
				{
					if (_lastTime < part.Start)
					{
						part.Callback();
					}
				}
				else if (!part.Tween._complete || time - part.Start < part.Tween.FullDuration())
				{
					part.Tween.Goto(time - part.Start);
				}
			}
			_lastTime = time;
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetRelative<T>(this T tween) where T : Tween
		{
			tween._relative = true;
			return tween;
		}

		/// <summary>
		/// loops -1 repeats forever.
		/// </summary>
		public static T SetLoops<T>(this T tween, int loops, LoopType loopType = LoopType.Restart) where T : Tween
		{
			tween._loops = loops;
			tween._loopType = loopType;
			return tween;
		}

		public static T OnComplete<T>(this T tween, Action action) where T : Tween
		{
			tween._onComplete = action;
			return tween;
		}
	}
}
