// Stand-in for Zippy Terrain 2D: a ground of smooth dunes over [0, width], kept as surface points.
using UnityEngine;

public class ZippyTerrain2D : MonoBehaviour
{
	public float width = 20;

	// The dune profile: each dune a cosine bump of a random height, starting and ending at 0.
	public int duneCount = 2;
	public float minDuneHeight = 1;
	public float maxDuneHeight = 3;
	public int pointsPerDune = 16;

	public MeshRenderer cacheMeshRenderer;

	// Surface points relative to the transform position, from x 0 to width.
	Vector2[] _points;

	public void CreateGround()
	{
		_points = new Vector2[duneCount * pointsPerDune + 1];
		float duneWidth = width / duneCount;
		float maxHeight = 0;
		for (int dune = 0; dune < duneCount; dune++)
		{
			float height = Random.Range(minDuneHeight, maxDuneHeight);
			maxHeight = Mathf.Max(maxHeight, height);
			for (int i = 0; i < pointsPerDune; i++)
			{
				float t = (float)i / pointsPerDune;
				_points[dune * pointsPerDune + i] = new Vector2((dune + t) * duneWidth, height * (1 - Mathf.Cos(t * 2 * Mathf.PI)) / 2);
			}
		}
		_points[_points.Length - 1] = new Vector2(width, 0);
		cacheMeshRenderer.localBounds = new Bounds(new Vector3(width / 2, maxHeight / 2, 0), new Vector3(width, maxHeight, 0));
	}

	/// <summary>
	/// The world y of the surface at worldX, linear between points.
	/// </summary>
	public float GetSurfaceY(float worldX)
	{
		float x = worldX - transform.position.x;
		int i = 1;
		while (i < _points.Length - 1 && _points[i].x < x)
		{
			i++;
		}
		float t = (x - _points[i - 1].x) / (_points[i].x - _points[i - 1].x);
		return transform.position.y + Mathf.Lerp(_points[i - 1].y, _points[i].y, t);
	}
}
