// Stand-in for the Unity engine: camera, renderers, sound, particles, GUI and plain 2D physics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Material(string name) { this.name = name; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public float nearClipPlane = 0.3f;

		public static Camera main
		{
			get
			{
				var cameras = Object.FindObjectsOfType<Camera>().Where(c => c.enabled).ToList();
				return cameras.FirstOrDefault(c => c.tag == "MainCamera") ?? cameras.FirstOrDefault();
			}
		}

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			var center = transform.position;
			return new Vector3(center.x + (position.x - 0.5f) * 2 * orthographicSize * aspect, center.y + (position.y - 0.5f) * 2 * orthographicSize, position.z);
		}

		internal Bounds ViewBounds
		{
			get { return new Bounds(transform.position, new Vector3(2 * orthographicSize * aspect, 2 * orthographicSize, 0)); }
		}
	}

	/// <summary>
	/// Draws nothing; its bounds are localBounds placed at the transform and scaled with it.
	/// </summary>
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
		public int sortingOrder;
		public Bounds localBounds = new Bounds(Vector3.zero, new Vector3(1, 1, 0));

		[NonSerialized]
		internal bool _visible;

		public Bounds bounds
		{
			get
			{
				var scale = transform.lossyScale;
				return new Bounds(transform.position + Vector3.Scale(localBounds.center, scale), Vector3.Scale(localBounds.size, scale));
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;

		public Vector2 size
		{
			get { return localBounds.size; }
			set { localBounds.size = new Vector3(value.x, value.y, 0); }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class TrailRenderer : Renderer
	{
		public float startWidth = 1f;
	}

	public class Skybox : Behaviour
	{
		public Material material;
	}

	public class Canvas : Behaviour
	{
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	/// <summary>
	/// Emits nothing; it counts as alive for its duration after Play.
	/// </summary>
	public class ParticleSystem : Component
	{
		public float duration = 1f;

		[NonSerialized]
		private float _playedAt = float.MinValue;

		public void Play() { _playedAt = Time.time; }
		public void Clear() { }
		public bool IsAlive() { return Time.time - _playedAt < duration; }

		internal override void EngineAwake()
		{
			Play();
		}
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		/// <summary>
		/// The labels drawn by OnGUI this frame.
		/// </summary>
		public static readonly List<string> Labels = new List<string>();

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Labels.Add(text);
		}
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
	}

	/// <summary>
	/// Moves by its velocity each fixed step, with gravity and forces while not kinematic. It detects
	/// no contacts: the host sends the collision messages.
	/// </summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float gravityScale = 1f;
		public bool isKinematic;

		[NonSerialized]
		private Vector2 _force;

		/// <summary>
		/// What gravity and forces added to the velocity in the last step, per second.
		/// </summary>
		[NonSerialized]
		internal Vector2 _acceleration;

		public Vector2 position { get { return transform.position; } set { transform.position = new Vector3(value.x, value.y, transform.position.z); } }

		public void AddForce(Vector2 force)
		{
			_force += force;
		}

		internal void Step(float dt)
		{
			_acceleration = isKinematic ? Vector2.zero : Physics2D.gravity * gravityScale + _force;
			velocity += _acceleration * dt;
			_force = Vector2.zero;
			position += velocity * dt;
			transform.eulerAngles += new Vector3(0, 0, angularVelocity * dt);
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public struct ContactPoint2D
	{
		public Vector2 point;
		public Vector2 normal;
	}

	public class Collision2D
	{
		public Collision2D(Rigidbody2D otherRigidbody, Collider2D collider, Vector2 relativeVelocity, Vector2 point, Vector2 normal)
		{
			this.otherRigidbody = otherRigidbody;
			this.collider = collider;
			this.relativeVelocity = relativeVelocity;
			contacts = new[] { new ContactPoint2D { point = point, normal = normal } };
		}

		public Vector2 relativeVelocity { get; private set; }
		public Rigidbody2D otherRigidbody { get; private set; }
		public Collider2D collider { get; private set; }
		public ContactPoint2D[] contacts { get; private set; }
	}
}
