/*
 * Sets _sortingOrder in Awake on every TrailRenderer on this GameObject, not on its children.
 */
using UnityEngine;

namespace Misc
{
	public class TrailSortingOrder : MonoBehaviour
	{
		[SerializeField]
		private int _sortingOrder;

		void Awake()
		{
			var trails = GetComponents<TrailRenderer>();

			foreach (var trailRenderer in trails)
			{
				trailRenderer.sortingOrder = _sortingOrder;
			}
		}
	}
}
