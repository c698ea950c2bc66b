using DG.Tweening;
using UnityEngine;

public class Basics : MonoBehaviour {

	public Transform cubeA, cubeB;

	/// <summary>
	/// Each cube moves by (-2, 2, 0) from its start and back, forever, since loops are -1.
	/// </summary>
	private void Start () {
		// define options (optional)
		DOTween.Init(false, true, LogBehaviour.ErrorsOnly);

		// basic tween, just two lines
		cubeA.DOMove(new Vector3(-2, 2, 0), 1)
			 .SetRelative().SetLoops(-1, LoopType.Yoyo);

		// the same tween, written with a getter and a setter
		DOTween.To(()=> cubeB.position, x=> cubeB.position = x, new Vector3(-2, 2, 0), 1)
			 .SetRelative().SetLoops(-1, LoopType.Yoyo);
	}
}
