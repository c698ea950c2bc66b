using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Starts a fresh run of the game for each test: saved settings cleared, the start program's scenes loaded.
	/// </summary>
	public abstract class GameTest : IDisposable
	{
		protected GameTest()
		{
			PlayerPrefs.DeleteAll();
			Example.Program.Start();
			Example.Program.Run(0.1f);
		}

		public void Dispose()
		{
			Engine.Reset();
		}
	}
}
