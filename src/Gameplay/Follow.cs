using DG.Tweening;
using Events;
using UnityEngine;
using Event = Events.Event;

namespace Gameplay
{
	/// <summary>
	/// Camera follow that keeps the initial offset to the target and zooms out as the target
	/// climbs.
	/// </summary>
	public class Follow : MonoBehaviour
	{

		// What to follow
		[SerializeField]
		private Transform _target;
	
		// Is X position bound to the target?
		[SerializeField]
		private bool _followX;
	
		// Is Y position bound to the target?
		[SerializeField]
		private bool _followY;

		[SerializeField]
		private float _minYForDezoom;

		// How is reduced the camera compare to the target elevation?
		// dezoomedCameraSize = defaultCameraSize + (targetY - minYForDezoom)
		[SerializeField]
		private float _dezoomFactor;

		// Percentage of the dezoom compensation in position. 
		// For example, a value of 0.1f will add (dezoomedCameraSize - defaultCameraSize) * 0.1f to x and y positions
		[SerializeField]
		private float _dezoomPositionCompensationFactor;
		
		private float _offsetX;

		private float _offsetY;

		private Vector3 _position;

		private Camera _camera;
		private float _defaultSize;
		private bool _enabled;

		private void Awake ()
		{
			_camera = GetComponent<Camera> ();
			_defaultSize = _camera.orthographicSize;

			// Shifts the camera left by the width difference between a 16:9 view and the actual
			// screen, keeping the left edge aligned across aspect ratios.
			transform.position = new Vector3(
				transform.position.x - (_defaultSize / 9 * 16 - _defaultSize / Screen.height * Screen.width),
				transform.position.y,
				transform.position.z
			);

			// Offsets are taken after the aspect shift so following preserves that adjustment.
			_offsetX = transform.position.x - _target.position.x;
			_offsetY = transform.position.y - _target.position.y;

			// Optimisation
			_position = transform.position;

			GameEvents.AddListener("SkinMenuEvent.Open", OnSkinMenuOpened);
			GameEvents.AddListener("SkinMenuEvent.Close", OnSkinMenuClosed);
		}

		private void LateUpdate ()
		{
			// Reads Unity's enabled flag, so Pause stops following until Resume's tween completes.
			if (!enabled) {
				return;
			}

			if (_followX) {
				_position.x = _target.position.x + _offsetX;
			}

			if (_followY) {
				_position.y = _target.position.y + _offsetY;
			}

			transform.position = _position;

			// Above the threshold, size grows linearly; e.g. factor 0.5 and target 4 above it adds
			// 2 to the size and shifts x by 2, y by 2 times the compensation factor.
			if (_target.position.y > _minYForDezoom) {
				var cameraSizeOffset = _dezoomFactor * (_target.position.y - _minYForDezoom);

				_camera.orthographicSize = _defaultSize + cameraSizeOffset;

				transform.position += new Vector3 (cameraSizeOffset, cameraSizeOffset * _dezoomPositionCompensationFactor);
			} else {
				_camera.orthographicSize = _defaultSize;
			}
		}

		public void Pause ()
		{
			enabled = false;
		}

		public void Resume (float resumeTime)
		{
			var newPosition = new Vector3 (
				_followX ? _target.position.x + _offsetX : transform.position.x,
				_followY ? _target.position.y + _offsetY : transform.position.y,
				transform.position.z
			);
			
			// Following is re-enabled only after the tween finishes, so LateUpdate does not fight
			// the move.
			transform.DOMove(newPosition, resumeTime)
				.OnComplete(() => { enabled = true; });
		}

		private void OnSkinMenuOpened(Event obj)
		{
			Pause();
		}

		private void OnSkinMenuClosed(Event obj)
		{
			Resume(0f);
		}

		private void OnDestroy ()
		{
			GameEvents.RemoveListener("SkinMenuEvent.Open", OnSkinMenuOpened);
			GameEvents.RemoveListener("SkinMenuEvent.Close", OnSkinMenuClosed);
		}
	}
}
