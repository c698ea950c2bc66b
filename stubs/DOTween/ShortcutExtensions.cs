// Working replacement for DOTween: tween shortcuts on transforms, cameras, sprites and texts.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
		{
			return DOTween.Start(new Tweener(target, () => target.position, x => target.position = x, endValue, duration));
		}

		public static Tweener DOMoveX(this Transform target, float endValue, float duration)
		{
			return DOTween.Start(new Tweener(target, () => new Vector3(target.position.x, 0, 0), x => target.position = new Vector3(x.x, target.position.y, target.position.z), new Vector3(endValue, 0, 0), duration));
		}

		public static Tweener DOMoveY(this Transform target, float endValue, float duration)
		{
			return DOTween.Start(new Tweener(target, () => new Vector3(target.position.y, 0, 0), x => target.position = new Vector3(target.position.x, x.x, target.position.z), new Vector3(endValue, 0, 0), duration));
		}

		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
		{
			return DOTween.Start(new Tweener(target, () => target.eulerAngles, x => target.eulerAngles = x, endValue, duration));
		}

		public static Tweener DOScaleY(this Transform target, float endValue, float duration)
		{
			return DOTween.Start(new Tweener(target, () => new Vector3(target.localScale.y, 0, 0), x => target.localScale = new Vector3(target.localScale.x, x.x, target.localScale.z), new Vector3(endValue, 0, 0), duration));
		}

		/// <summary>
		/// Random offsets that shrink to zero, ending back at the start position.
		/// </summary>
		public static Tweener DOShakePosition(this Camera target, float duration, float strength)
		{
			var tweener = new Tweener(target, () => target.transform.position, x => target.transform.position = x, Vector3.zero, duration);
			tweener._relative = true;
			tweener._shakeStrength = strength;
			return DOTween.Start(tweener);
		}

		public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
		{
			return DOTween.Start(new Tweener(target, () => new Vector3(target.color.a, 0, 0), x => target.color = WithAlpha(target.color, x.x), new Vector3(endValue, 0, 0), duration));
		}

		public static Tweener DOFade(this Text target, float endValue, float duration)
		{
			return DOTween.Start(new Tweener(target, () => new Vector3(target.color.a, 0, 0), x => target.color = WithAlpha(target.color, x.x), new Vector3(endValue, 0, 0), duration));
		}

		static Color WithAlpha(Color color, float alpha)
		{
			color.a = alpha;
			return color;
		}
	}
}
