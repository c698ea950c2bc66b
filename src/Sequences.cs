/*
 * Chains a rise joined with a turn, then a flatten, and plays it four times in yoyo.
 */
using DG.Tweening;
using UnityEngine;

public class Sequences : MonoBehaviour {

	public Transform target;

	private void Start ()
	{
		Sequence mySequence = DOTween.Sequence();

		// Duration() is read after both Appends, so the sideways move lasts 2 seconds.
		mySequence 
			.Append(target.DOMoveY(2, 1))
			.Join(target.DORotate(new Vector3(0, 135, 0), 1))
			.Append(target.DOScaleY(0.2f, 1))
			.Insert(0, target.DOMoveX(4, mySequence.Duration()).SetRelative())
			.SetLoops(4, LoopType.Yoyo);
	}	
}
