using Gameplay;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class SmokeTests : GameTest
	{
		[Fact]
		public void StartLoadsTheGameScene()
		{
			Assert.NotNull(Object.FindObjectOfType<Game>());
			Assert.Empty(Engine.Exceptions);
		}
	}
}
