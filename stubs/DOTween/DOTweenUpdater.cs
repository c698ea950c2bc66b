// Working replacement for DOTween: the kept object whose Update advances every running tween.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	internal class DOTweenUpdater : MonoBehaviour
	{
		static DOTweenUpdater _instance;

		readonly List<Tween> _tweens = new List<Tween>();

		internal static T Add<T>(T tween) where T : Tween
		{
			// Made again when destroyed, for example by a reset of the scene.
			if (_instance == null)
			{
				var updaterObject = new GameObject("[DOTween]");
				DontDestroyOnLoad(updaterObject);
				_instance = updaterObject.AddComponent<DOTweenUpdater>();
			}
			_instance._tweens.Add(tween);
			return tween;
		}

		private void Update()
		{
			foreach (var tween in _tweens.ToArray())
			{
				if (!tween.Advance(Time.deltaTime))
				{
					_tweens.Remove(tween);
				}
			}
		}
	}
}
