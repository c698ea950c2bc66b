using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Events;
using Example;
using Gameplay.Player;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Event = Events.Event;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Starts a fresh run of the game for each test: saved settings cleared, the start program's scenes
	/// loaded. Listeners added through Listen are removed at the end; the run must log no exception.
	/// </summary>
	public abstract class GameTest : IDisposable
	{
		public static readonly Vector2 Flat = Vector2.up, Facing = new Vector2(-0.6f, 0.8f);

		private readonly List<KeyValuePair<string, Action<Event>>> _listeners = new List<KeyValuePair<string, Action<Event>>>();

		protected GameTest(bool start = true)
		{
			PlayerPrefs.DeleteAll();
			if (start)
			{
				Restart();
			}
		}

		public virtual void Dispose()
		{
			foreach (var listener in _listeners)
			{
				GameEvents.RemoveListener(listener.Key, listener.Value);
			}
			var exceptions = Engine.Exceptions.ToList();
			Engine.Reset();
			Assert.Empty(exceptions);
		}

		protected static void Restart()
		{
			Program.Start();
			Run(0.1f);
		}

		protected static void Run(float seconds)
		{
			Program.Run(seconds);
		}

		protected static T Find<T>() where T : UnityEngine.Object
		{
			return UnityEngine.Object.FindObjectOfType<T>();
		}

		protected static GameObject Node(string name)
		{
			return UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).FirstOrDefault(go => go.name == name);
		}

		protected static string Text(string name)
		{
			var text = UnityEngine.Object.FindObjectsOfType<Text>().FirstOrDefault(t => t.name == name);
			return text == null ? null : text.text;
		}

		protected static bool Click(string button)
		{
			var clicked = Engine.Click(Program.FindButton(button));
			Run(0);
			return clicked;
		}

		/// <summary>
		/// Every event of these types dispatched from now to the end of the test.
		/// </summary>
		protected List<Event> Listen(params string[] types)
		{
			var heard = new List<Event>();
			foreach (var type in types)
			{
				Action<Event> listener = heard.Add;
				GameEvents.AddListener(type, listener);
				_listeners.Add(new KeyValuePair<string, Action<Event>>(type, listener));
			}
			return heard;
		}

		protected static int Count(List<Event> heard, string type)
		{
			return heard.Count(e => e.Type == type);
		}

		/// <summary>
		/// What the game prints while the action runs (popups, ads, opened pages).
		/// </summary>
		protected static string Output(Action action)
		{
			var console = Console.Out;
			var writer = new StringWriter();
			Console.SetOut(writer);
			try
			{
				action();
			}
			finally
			{
				Console.SetOut(console);
			}
			return writer.ToString();
		}

		/// <summary>
		/// A value the scene set on a component, e.g. a serialized threshold.
		/// </summary>
		protected static T Field<T>(object target, string name)
		{
			return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
		}

		protected static PlayerController Ball { get { return Find<PlayerController>(); } }

		protected static Rigidbody2D Body { get { return Ball.GetComponent<Rigidbody2D>(); } }

		protected static float Lethal { get { return Field<float>(Ball, "_deathMinMagnitude") + 4; } }

		protected static void Tap(bool overGui = false)
		{
			Engine.Touch(true, overGui);
			Run(0);
			Engine.Touch(false);
			Run(0);
		}

		/// <summary>
		/// Holds the ball in the air at this height, out of the host's ground contacts.
		/// </summary>
		protected static void Hold(float y)
		{
			Body.isKinematic = true;
			Body.velocity = new Vector2(6, 0);
			Body.position = new Vector2(Body.position.x, y);
		}

		/// <summary>
		/// A ground contact as the engine sends it: speed is the relative velocity's magnitude.
		/// </summary>
		protected static void Land(float speed, Vector2 normal)
		{
			Ball.SendMessage("OnCollisionEnter2D", new Collision2D(Body, null, Vector2.down * speed, Body.position, normal));
		}

		protected static void TakeOff()
		{
			Ball.SendMessage("OnCollisionExit2D", new Collision2D(Body, null, Vector2.zero, Body.position, Flat));
		}

		/// <summary>
		/// A jump from the ground to this height, landed softly on flat ground.
		/// </summary>
		protected static void Jump(float top)
		{
			TakeOff();
			Hold(top);
			Run(0.05f);
			Land(5, Flat);
		}

		/// <summary>
		/// The first tap, then a lethal landing into a slope facing the ball.
		/// </summary>
		protected static void StartAndDie()
		{
			Tap();
			Land(Lethal, Facing);
			Run(0);
		}
	}
}
