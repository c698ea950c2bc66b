/*
 * Hides the sprite on load and fades it back to its original alpha over 0.6 seconds on the first
 * touch not over UI. It then stops listening.
 */
using DG.Tweening;
using Lean.Touch;
using UnityEngine;

namespace Gameplay
{
	public class ScoreLineFadeIn : MonoBehaviour
	{
		SpriteRenderer _sprite;

		float _spriteDefaultAlpha;

		private void Awake()
		{
			_sprite = GetComponent<SpriteRenderer>();
			_spriteDefaultAlpha = _sprite.color.a;
			_sprite.DOFade(0, 0);
			LeanTouch.OnFingerDown += FadeIn;
		}

		void FadeIn(LeanFinger finger)
		{
			if (finger.IsOverGui)
			{
				return;
			}

			_sprite.DOFade(_spriteDefaultAlpha, 0.6f);

			LeanTouch.OnFingerDown -= FadeIn;
		}

		private void OnDestroy()
		{
			LeanTouch.OnFingerDown -= FadeIn;
		}
	}
}
