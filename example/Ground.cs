using System.Linq;
using Gameplay.Player;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// The engine's contact detection for the ball: after each physics step it lands the ball on the
	/// terrain's surface, keeps it there until the surface curves away faster than gravity holds it,
	/// and touches the items it meets.
	/// </summary>
	public static class Ground
	{
		private const float Step = 0.5f;
		private const float Sink = 0.02f;

		private static bool _grounded;

		public static void Attach()
		{
			_grounded = false;
			Engine.PhysicsStep += OnPhysicsStep;
		}

		private static float SurfaceY(float x)
		{
			var terrain = Object.FindObjectsOfType<ZippyTerrain2D>().FirstOrDefault(t => t.transform.position.x <= x && x < t.transform.position.x + t.width);
			return terrain == null ? float.MinValue : terrain.GetSurfaceY(x);
		}

		private static void OnPhysicsStep()
		{
			var player = Object.FindObjectOfType<PlayerController>();
			if (player == null)
			{
				return;
			}
			var body = player.GetComponent<Rigidbody2D>();
			var collider = player.GetComponent<CircleCollider2D>();
			var radius = collider.radius * player.transform.lossyScale.y;
			TouchItems(body.position, radius, collider);
			if (body.isKinematic)
			{
				_grounded = false;
				return;
			}
			var x = body.position.x;
			float y = SurfaceY(x), before = SurfaceY(x - Step), after = SurfaceY(x + Step);
			if (y == float.MinValue || before == float.MinValue || after == float.MinValue)
			{
				return;
			}
			var slope = (after - before) / (2 * Step);
			var normal = new Vector2(-slope, 1).normalized;
			var tangent = new Vector2(1, slope).normalized;
			var velocity = body.velocity;
			var onTangent = tangent * Vector2.Dot(velocity, tangent);
			if (!_grounded)
			{
				// A ball just off a crest sinks one step's gravity below its path; that is no landing.
				if (body.position.y - radius > y - Sink)
				{
					return;
				}
				_grounded = true;
				body.position = new Vector2(x, y + radius);
				body.velocity = onTangent;
				player.SendMessage("OnCollisionEnter2D", new Collision2D(body, null, velocity, new Vector2(x, y), normal));
				return;
			}
			body.position = new Vector2(x, y + radius);
			body.velocity = onTangent;
			// The curvature of the surface; on a crest the ball leaves when v^2 * k exceeds what gravity
			// and the dive press it down with.
			var curvature = -(after - 2 * y + before) / (Step * Step) / Mathf.Pow(1 + slope * slope, 1.5f);
			if (onTangent.magnitude * onTangent.magnitude * curvature > -Vector2.Dot(body._acceleration, normal))
			{
				_grounded = false;
				player.SendMessage("OnCollisionExit2D", new Collision2D(body, null, velocity, new Vector2(x, y), normal));
			}
		}

		private static void TouchItems(Vector2 position, float radius, Collider2D ball)
		{
			foreach (var item in Object.FindObjectsOfType<Item>())
			{
				var itemCollider = item.GetComponent<CircleCollider2D>();
				if (Vector2.Distance(item.transform.position, position) < radius + itemCollider.radius)
				{
					item.SendMessage("OnTriggerEnter2D", ball);
				}
			}
		}
	}
}
