using System;
using System.IO;
using System.Linq;
using Events;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// Plays the engine's part: loads scene 0, runs frames at 60 per second and passes the input, one
	/// line a step: wait SECONDS, touch, release, click NAME, screen.
	/// </summary>
	public static class Program
	{
		private static bool _traced;

		public static int Main(string[] args)
		{
			var input = args.Length > 0 ? File.ReadAllLines(args[0]) : Console.In.ReadToEnd().Split('\n');
			Start();
			foreach (var raw in input)
			{
				var line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
				{
					continue;
				}
				Console.WriteLine("> " + line);
				var words = line.Split(new[] { ' ' }, 2);
				float seconds;
				if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
				{
					Run(seconds);
				}
				else if (line == "touch" || line == "release")
				{
					Engine.Touch(line == "touch");
					Run(0);
				}
				else if (words[0] == "click" && words.Length == 2)
				{
					if (!Engine.Click(FindButton(words[1])))
					{
						Console.WriteLine("no button '" + words[1] + "' on screen");
					}
					Run(0);
				}
				else if (line == "screen")
				{
					Console.WriteLine(Screen());
				}
				else
				{
					Console.WriteLine("unknown line: " + line);
				}
			}
			return 0;
		}

		/// <summary>
		/// Registers the scenes, the contacts and the event trace, and loads scene 0 as the player does.
		/// </summary>
		public static void Start()
		{
			Engine.Reset();
			Scenes.Register();
			Ground.Attach();
			if (!_traced)
			{
				_traced = true;
				foreach (var type in new[] { GameStartedEvent.TYPE, JumpEvent.STARTED, JumpEvent.HIGH, JumpEvent.HUGE, PerfectEvent.PERFECT_LANDING, DeathEvent.TYPE, GameOverEvent.TYPE, ReviveEvent.TYPE, PurchaseEvent.TYPE })
				{
					GameEvents.AddListener(type, e => Console.WriteLine("[event] " + e.Type));
				}
				GameEvents.AddListener(JumpClimaxEvent.TYPE, e => Console.WriteLine("[event] jump top at " + ((JumpClimaxEvent)e).MaxHeight.ToString("F1")));
				GameEvents.AddListener(LandingEvent.TYPE, e => Console.WriteLine("[event] landing at speed " + ((LandingEvent)e).Landing.GetMagnitude().ToString("F1")));
				GameEvents.AddListener(ScoreEvent.TYPE, e => Console.WriteLine("[event] score +" + ((ScoreEvent)e).Score));
			}
			SceneManager.LoadScene(0);
			// Scene 0 loads in the first frame; the Game scene its Preload asks for, in the second.
			Run(2f / 60f);
		}

		public static void Run(float seconds)
		{
			var frames = Math.Max(1, (int)Math.Round(seconds * 60));
			for (int i = 0; i < frames; i++)
			{
				Engine.Frame(1f / 60f);
			}
		}

		public static Button FindButton(string name)
		{
			return UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.name == name);
		}

		/// <summary>
		/// The texts and buttons on screen: active, not faded out, not empty.
		/// </summary>
		public static string Screen()
		{
			var texts = UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.color.a > 0 && t.text.Length > 0).Select(t => t.name + ": " + t.text.Replace("\n", " "));
			var buttons = UnityEngine.Object.FindObjectsOfType<Button>().Select(b => "[" + b.name + "]");
			var ball = UnityEngine.Object.FindObjectOfType<CharacterSkin>().GetComponent<SpriteRenderer>().sprite;
			var music = UnityEngine.Object.FindObjectOfType<GameSound>().GetComponent<AudioSource>().isPlaying;
			return "screen | " + string.Join(" | ", texts.Concat(GUI.Labels).Concat(buttons)) + " | ball: " + ball.name + " | music " + (music ? "on" : "off");
		}
	}
}
