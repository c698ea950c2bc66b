/*
 * Keeps a left-to-right row of copies of one sprite object covering the main orthographic camera's
 * view. The copies shift opposite the followed transform's x motion, scaled by _speed. Each Update
 * recomputes the camera edges and moves the copies. It then deactivates those wholly past either
 * edge into a pool and fills gaps on the right before the left. Pooled copies are reused before
 * new ones are instantiated.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Gameplay
{
	public class Parallax : MonoBehaviour
	{
		[SerializeField]
		private GameObject _item;

		[SerializeField]
		private Transform _follow;

		[SerializeField]
		private float _speed;

		private Camera _camera;

		private float _screenRatio;

		private float _cameraLeft;
		private float _cameraRight;

		/// <summary>
		/// Half the combined sprite width and the offset of its centre from the transform x are
		/// what turn a position into left and right borders.
		/// </summary>
		private float _itemHalfWidth;
		private float _itemPivotX;

		private Vector3 _followPreviousPosition;

		private List<GameObject> _items;
		private List<GameObject> _itemsPool;

		private void Awake()
		{
			_camera = Camera.main;
			// Width over height, in float division; for example, 1920x1080 gives about 1.78.
			_screenRatio = (float)Screen.width / Screen.height;
			_items = new List<GameObject>();
			_items.Add(_item);
			_itemsPool = new List<GameObject>();

			ComputeItemSize();

			_followPreviousPosition = _follow.transform.position;
		}

		private void ComputeItemSize()
		{
			// GetComponentsInChildren repeats the item's own renderers, which leaves the merged
			// bounds unchanged. At least one renderer is required, or renderers[0] throws.
			var renderers = new List<SpriteRenderer>(_item.GetComponents<SpriteRenderer>());
			renderers.AddRange(_item.GetComponentsInChildren<SpriteRenderer>());

			var totalBounds = renderers[0].bounds;
			for (int i = 1; i < renderers.Count; i++)
			{
				totalBounds.Encapsulate(renderers[i].bounds);
			}
			_itemPivotX = totalBounds.center.x - _item.transform.position.x;
			_itemHalfWidth = totalBounds.size.x / 2f;
		}

		private void Update()
		{
			UpdateCameraBounds();
			MoveItems();
			PoolUselessItems();
			AddNeededItemsAtRight();
			AddNeededItemsAtLeft();
		}

		private void UpdateCameraBounds()
		{
			// orthographicSize is half the view height. For example, size 5, ratio 1.78 and camera
			// x 0 give edges -8.9 and 8.9.
			_cameraLeft = _camera.transform.position.x - _camera.orthographicSize * _screenRatio;
			_cameraRight = _cameraLeft + _camera.orthographicSize * _screenRatio * 2f;
		}

		private void MoveItems()
		{
			// Move all terrains according to follow x movement
			float movementX = (_followPreviousPosition.x - _follow.transform.position.x) * _speed;
			// A follow step of +2 with _speed 0.5 shifts each item by -1. Assigning a Vector2
			// below sets z to 0.
			_followPreviousPosition = _follow.transform.position;
			for (int i = 0; i < _items.Count; i++)
			{
				_items[i].transform.position = new Vector2(_items[i].transform.position.x + movementX, _items[i].transform.position.y);
			}
		}

		private void PoolUselessItems()
		{
			// Pool useless terrains at the beginning
			while (_items.Count > 0)
			{
				GameObject firstItem = _items[0];
				if (GetItemRightBorder(firstItem) < _cameraLeft)
				{
					_itemsPool.Add(firstItem);
					firstItem.SetActive(false);
					_items.RemoveAt(0);
				}
				else
				{
					break;
				}
			}

			// Pool useless terrains at the end
			while (_items.Count > 0)
			{
				GameObject lastItem = _items[_items.Count - 1];
				if (GetItemLeftBorder(lastItem) > _cameraRight)
				{
					_itemsPool.Add(lastItem);
					lastItem.SetActive(false);
					_items.RemoveAt(_items.Count - 1);
				}
				else
				{
					break;
				}
			}
		}

		private float GetItemRightBorder(GameObject item)
		{
			return item.transform.position.x + _itemPivotX + _itemHalfWidth;
		}

		private float GetItemLeftBorder(GameObject item)
		{
			return item.transform.position.x + _itemPivotX - _itemHalfWidth;
		}

		private void AddNeededItemsAtRight()
		{
			// refill terrain at the end, from the camera's left edge when every tile was pooled
			if (_items.Count == 0)
			{
				// Places the tile so its left border lands exactly on the camera's left edge.
				AddTerrainAt(_cameraLeft + _itemHalfWidth - _itemPivotX, false);
			}
			GameObject lastItem = _items[_items.Count - 1];
			if (GetItemRightBorder(lastItem) < _cameraRight)
			{
				// The new tile's left border equals the last one's right border. The recursion
				// stops once the row passes the right edge.
				AddTerrainAt(GetItemRightBorder(lastItem) + _itemHalfWidth - _itemPivotX, false);
				AddNeededItemsAtRight();
			}
		}

		private void AddNeededItemsAtLeft()
		{
			// refill terrain at the beginning
			GameObject firstItem = _items[0];
			// Update calls this after AddNeededItemsAtRight, which leaves at least one item, so
			// _items[0] exists.
			if (GetItemLeftBorder(firstItem) > _cameraLeft)
			{
				// The new tile's right border equals the first one's left border.
				AddTerrainAt(GetItemLeftBorder(firstItem) - _itemHalfWidth - _itemPivotX, true);
				AddNeededItemsAtLeft();
			}
		}

		private void AddTerrainAt(float posX, bool insertInsteadOfAdd)
		{
			Vector2 position = new Vector2(posX, _item.transform.position.y);
			GameObject item = null;
			if (_itemsPool.Count == 0)
			{
				// New copies share the template's parent, and every placed copy takes the
				// template's current y.
				item = Instantiate(_item, position, Quaternion.identity, _item.transform.parent);
			}
			else
			{
				item = _itemsPool[0];
				_itemsPool.RemoveAt(0);
				item.SetActive(true);
				item.transform.position = position;
			}
			if (insertInsteadOfAdd)
			{
				_items.Insert(0, item);
			}
			else
			{
				_items.Add(item);
			}
		}
	}
}
