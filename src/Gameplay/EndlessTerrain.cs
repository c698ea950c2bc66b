using System;
using System.Collections.Generic;
using UnityEngine;
using Lean;

namespace Gameplay
{
	/// <summary>
	/// Keeps terrain pieces covering the camera width, recycling pieces that scroll off the left.
	/// </summary>
	public class EndlessTerrain : MonoBehaviour
	{

		[SerializeField]
		private GameObject _startingTerrainPrefab;

		[SerializeField]
		private float _startingTerrainOffsetX;

		[SerializeField]
		private GameObject[] _terrainPrefabs;

		[SerializeField]
		private float _offsetY;

		[SerializeField]
		private float _destroyMargin;

		private Camera _camera;
		private float _screenRatio;
		private float _cameraLeft, _cameraRight;
		private List<Terrain> _terrains;    

		private void Awake ()
		{
			_camera = Camera.main;
			// The aspect ratio is read once, so later screen resizes are not reflected in the
			// bounds.
			_screenRatio = (float)Screen.width / Screen.height;
			_terrains = new List<Terrain> ();
		}

		private void Start ()
		{
			AddStartingTerrain ();
		}

		private void AddStartingTerrain ()
		{
			UpdateCameraBounds ();

			var terrainObject = Instantiate (_startingTerrainPrefab, new Vector2 (_cameraLeft + _startingTerrainOffsetX, _offsetY), Quaternion.identity, transform);
			var terrain = terrainObject.GetComponent<Terrain> ();

			_terrains.Add (terrain);
		}
	
		// Update is called once per frame
		private void Update ()
		{
			UpdateCameraBounds ();

			PoolUselessTerrains ();
			AddNextTerrainIfNeeded ();
		}

		private void UpdateCameraBounds ()
		{
			// Half the visible width of an orthographic camera is orthographicSize times the
			// aspect ratio.
			_cameraLeft = _camera.transform.position.x - _camera.orthographicSize * _screenRatio;
			_cameraRight = _cameraLeft + _camera.orthographicSize * _screenRatio * 2;
		}

		private void PoolUselessTerrains ()
		{
			// Pieces are kept in left-to-right order, so removal stops at the first piece still
			// inside the margin.
			while (_terrains.Count > 0) {
				var currentFirstTerrain = _terrains [0];

				// Is current first terrain still within the camera and its margin?
				if (currentFirstTerrain.GetRight () >= _cameraLeft - _destroyMargin) {
					break;
				}

				// Remove current first terrain
				LeanPool.Despawn (currentFirstTerrain.gameObject);
				_terrains.RemoveAt (0);
			}
		}
	
		private void AddNextTerrainIfNeeded ()
		{
			// When the camera moved past every piece in one frame, the refill starts at its left edge.
			if (_terrains.Count == 0) {
				AddTerrainAt (_cameraLeft);
			}
			var currentLastTerrain = _terrains [_terrains.Count - 1];

			// Does current last terrain start before the right edge of the camera?
			if (currentLastTerrain.GetLeft () < _cameraRight) {
				AddTerrainAt (currentLastTerrain.GetRight ());
				// Recurses until the last piece starts beyond the right edge, so several pieces
				// can be added in one frame after a zoom-out.
				AddNextTerrainIfNeeded ();
			}
		}

		private void AddTerrainAt (float posX)
		{
			var terrainObject = LeanPool.Spawn (_terrainPrefabs [UnityEngine.Random.Range (0, _terrainPrefabs.Length)], new Vector2 (posX, _offsetY), Quaternion.identity, transform);
			var terrain = terrainObject.GetComponent<Terrain> ();

			_terrains.Add (terrain);
		}
	}
}
