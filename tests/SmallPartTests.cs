/*
 * Tests small components one at a time, either added to fresh GameObjects or found in the loaded
 * scene. Each test runs a few frames and compares positions, sizes or values. Near allows 0.05 of
 * distance, so motion stepped frame by frame need not land exactly.
 */
using System.Linq;
using Misc;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Each small part does what it says.
	/// </summary>
	public class SmallPartTests : GameTest
	{
		private static void Near(Vector3 expected, Vector3 actual)
		{
			Assert.True(Vector3.Distance(expected, actual) < 0.05f, "expected " + expected + ", got " + actual);
		}

		[Fact]
		public void ColorFromHex_ReadsRedGreenBlue()
		{
			var color = ColorUtils.ColorFromHex("FF8000");
			Near(new Vector3(1, 128 / 255f, 0), new Vector3(color.r, color.g, color.b));
			Assert.Equal(1, color.a);
		}

		[Fact]
		public void ConvetToTime_ShowsMinutesAndSecondsOfTheNextWholeSecond()
		{
			// 125.3 s rounds up to 126, shown as 2 minutes and 6 seconds.
			Assert.Equal("02:06", Common.ConvetToTime(125.3f));
		}

		[Fact]
		public void FPSDisplayer_LabelsTheAverageFrameTime()
		{
			Run(2);
			// At 60 frames a second the average frame is 1000 / 60 = 16.7 ms.
			Assert.Contains("16.7 ms (60 fps)", GUI.Labels);
		}

		[Fact]
		public void FPSManager_AsksFor60Frames()
		{
			// The rate is cleared first, so only the new FPSManager can have set it to 60.
			Application.targetFrameRate = -1;
			new GameObject("Fps").AddComponent<FPSManager>();
			Assert.Equal(60, Application.targetFrameRate);
		}

		[Fact]
		public void DontDestroyOnLoad_KeepsTheObjectAcrossLoads()
		{
			new GameObject("Kept").AddComponent<Misc.DontDestroyOnLoad>();
			new GameObject("Dropped");
			SceneManager.LoadScene("Game");
			Run(0.1f);
			Assert.NotNull(Node("Kept"));
			Assert.Null(Node("Dropped"));
		}

		[Fact]
		public void DontRotate_KeepsTheBallUpright()
		{
			// One frame after a 45-degree turn, the rotation is back to zero.
			Ball.transform.rotation = Quaternion.Euler(0, 0, 45);
			Run(0);
			Assert.Equal(Vector3.zero, Ball.transform.eulerAngles);
		}

		[Fact]
		public void FullScreenWorldCanvas_CoversTheView()
		{
			var canvas = new GameObject("Canvas", typeof(RectTransform));
			canvas.AddComponent<FullScreenWorldCanvas>();
			Run(0);
			var camera = Camera.main;
			var rect = canvas.GetComponent<RectTransform>();
			// The canvas sits at the camera's centre and spans the view: width 2 * size * aspect,
			// height 2 * size.
			Near(new Vector3(camera.transform.position.x, camera.transform.position.y), rect.position);
			Near(new Vector2(2 * camera.orthographicSize * camera.aspect, 2 * camera.orthographicSize), rect.sizeDelta);
		}

		[Fact]
		public void OneShotParticleSystem_GoesOnceItsParticlesAreDone()
		{
			// A copy of the item prefab's effect still exists at 0.1 s and is destroyed by 0.6 s.
			var effect = Field<GameObject>(Find<Spawner>(), "item").GetComponent<Item>().effectObject;
			var copy = Object.Instantiate(effect);
			Run(0.1f);
			Assert.True(copy != null);
			Run(0.5f);
			Assert.True(copy == null);
		}

		[Fact]
		public void TrailSortingOrder_SetsTheTrailsOrder()
		{
			var trail = Find<TrailSortingOrder>();
			Assert.Equal(Field<int>(trail, "_sortingOrder"), trail.GetComponent<TrailRenderer>().sortingOrder);
			Assert.NotEqual(0, trail.GetComponent<TrailRenderer>().sortingOrder);
		}

		[Fact]
		public void SpriteMatcher_EdgeWidthIsTheGroundHeight()
		{
			var matchers = Object.FindObjectsOfType<SpriteMatcher>();
			Assert.NotEmpty(matchers);
			// Every SpriteMatcher's sprite width equals the height of its parent mesh's bounds.
			Assert.All(matchers, m => Assert.Equal(m.GetComponentInParent<MeshRenderer>().bounds.size.y, m.GetComponent<SpriteRenderer>().size.x));
		}

		[Fact]
		public void PlayerScaleController_PlacesAndScalesTheNormalBall()
		{
			var scaler = Find<PlayerScaleController>();
			var scale = Field<float>(scaler, "_normalPlayerScale");
			// The ball starts at _normalStartingY with uniform scale _normalPlayerScale, and both
			// trails start at their normal widths.
			Assert.Equal(Field<float>(scaler, "_normalStartingY"), Ball.transform.position.y);
			Assert.Equal(Vector3.one * scale, scaler.transform.localScale);
			Assert.Equal(Field<float>(scaler, "_normalTrailWidth"), Field<TrailRenderer>(scaler, "_baseTrailRenderer").startWidth);
			Assert.Equal(Field<float>(scaler, "_normalPerfectTrailWidth"), Field<TrailRenderer>(scaler, "_perfectTrailRenderer").startWidth);
		}

		[Fact]
		public void Basics_CubesGoAndComeBackForever()
		{
			var basics = new GameObject("Basics").AddComponent<Basics>();
			basics.cubeA = new GameObject("A").transform;
			basics.cubeB = new GameObject("B").transform;
			// A starts at the origin and B at (1, 0, 0). A reaches (-1, 1, 0) at 0.5 s and B
			// reaches (-1, 2, 0) at 1 s. By 6 s both are back where they began, so the motion
			// loops.
			basics.cubeB.position = new Vector3(1, 0, 0);
			Run(0.5f);
			Near(new Vector3(-1, 1, 0), basics.cubeA.position);
			Run(0.5f);
			Near(new Vector3(-1, 2, 0), basics.cubeB.position);
			Run(5);
			Near(new Vector3(0, 0, 0), basics.cubeA.position);
			Near(new Vector3(1, 0, 0), basics.cubeB.position);
		}

		[Fact]
		public void Sequences_MovesTurnsAndSquashes_YoyosFourTimes()
		{
			var target = new GameObject("Target").transform;
			new GameObject("Sequences").AddComponent<Sequences>().target = target;
			// The target reaches (2, 2, 0) at 1 s, then (4, 2, 0) at 2 s, turned to 135 degrees
			// and squashed to 0.2 high. At 8 s and again at 9 s it rests at the origin with scale
			// 1, its four yoyo passes done.
			Run(1);
			Near(new Vector3(2, 2, 0), target.position);
			Run(1);
			Near(new Vector3(4, 2, 0), target.position);
			Near(new Vector3(0, 135, 0), target.eulerAngles);
			Assert.Equal(0.2f, target.localScale.y, 2);
			Run(6);
			Near(Vector3.zero, target.position);
			Assert.Equal(1, target.localScale.y, 2);
			Run(1);
			Near(Vector3.zero, target.position);
		}
	}
}
