/*
 * Checks single rules without playing a round, either by dispatching hand-made events on
 * GameEvents or by calling the methods directly. Stats are read through StatsManager just before
 * the test acts and compared against those values, so the checks hold whatever the stat held
 * beforehand. Landings are built by hand around Body with a chosen speed, slope and earlier
 * velocity.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Events;
using Gameplay;
using Misc;
using Skins;
using Stats;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Event = Events.Event;

namespace Tests
{
	/// <summary>
	/// The rules the round and its services rest on: landings, stats, skins, ads listeners, the event bus, colors, the shop, variants, the store.
	/// </summary>
	public class RuleTests : GameTest
	{
		/// <summary>
		/// The same event object is sent the given number of times; a count of 0 sends nothing.
		/// </summary>
		private static void Dispatch(Event e, int times = 1)
		{
			for (int i = 0; i < times; i++)
			{
				GameEvents.DispatchEvent(e);
			}
		}

		private static Stat Stat(string key)
		{
			return StatsManager.Instance.GetStatForKey(key);
		}

		private static Landing Landing(float speed, float normalX, Vector2 previousVelocity)
		{
			// The normal's y is fixed at 0.8 and only its x varies, so normalX alone decides which
			// way the slope faces in the cases below.
			return new Landing(new Collision2D(Body, null, Vector2.down * speed, Vector2.zero, new Vector2(normalX, 0.8f)), previousVelocity);
		}

		/// <summary>
		/// 13 into a -0.6 slope is lethal. 12 is not, since the threshold of 12 must be exceeded.
		/// Even 30 is safe on a +0.6 slope that does not face the ball.
		/// </summary>
		[Theory]
		[InlineData(13, -0.6f, true)]
		[InlineData(12, -0.6f, false)]
		[InlineData(30, 0.6f, false)]
		public void Landing_LethalWhenHarderThanTheThresholdIntoASlopeFacingTheBall(float speed, float normalX, bool lethal)
		{
			Assert.Equal(lethal, Landing(speed, normalX, Vector2.zero).IsLethal(12));
		}

		/// <summary>
		/// Only the first row is perfect. Each other row breaks one condition: not scored, not
		/// smooth, an uphill normal, a velocity turned away from the pre-impact (6, -6), or too
		/// slow at about 2.8.
		/// </summary>
		[Theory]
		[InlineData(true, true, 0.6f, 6, -5, true)]
		[InlineData(false, true, 0.6f, 6, -5, false)]
		[InlineData(true, false, 0.6f, 6, -5, false)]
		[InlineData(true, true, -0.6f, 6, -5, false)]
		[InlineData(true, true, 0.6f, 6, 3, false)]
		[InlineData(true, true, 0.6f, 2, -2, false)]
		public void Landing_PerfectWhenScoredSmoothDownhillStraightAndFast(bool scored, bool smooth, float normalX, float vx, float vy, bool perfect)
		{
			Body.velocity = new Vector2(vx, vy);
			var landing = Landing(1, normalX, new Vector2(6, -6));
			landing.SetJumpDidScore(scored);
			landing.Validate(smooth);
			landing.ComputePerfectLanding(20, 0.3f);
			Assert.Equal(perfect, landing.IsPerfect());
		}

		[Fact]
		public void Landing_PerfectBeforeValidationThrows()
		{
			// Validate must come before ComputePerfectLanding; skipping it throws a plain
			// Exception.
			Assert.Throws<Exception>(() => Landing(1, 0.6f, Vector2.one).ComputePerfectLanding(20, 0.3f));
		}

		[Fact]
		public void BestInOneGame_KeepsTheBestGameNotTheSum()
		{
			// The first DeathEvent closes a game of 1, so best is taken from there. For example,
			// with a best of 7, a new game scoring 7 only ties and one more point makes it 8,
			// saved. The next game's 7 does not beat it.
			var stat = Stat(StatsManager.BestScoreInOneGameStatKey);
			Dispatch(new ScoreEvent(1));
			Dispatch(new DeathEvent());
			var best = stat.Value;
			Dispatch(new ScoreEvent(best));
			Assert.Equal(best, stat.Value);
			Dispatch(new ScoreEvent(1));
			Assert.Equal(best + 1, stat.Value);
			Assert.Equal(best + 1, PlayerPrefs.GetInt(stat.Key));
			Dispatch(new DeathEvent());
			Dispatch(new ScoreEvent(best));
			Assert.Equal(best + 1, stat.Value);
		}

		[Fact]
		public void ConsecutivePerfects_ANonPerfectLandingBreaksTheRun()
		{
			// With a saved best of 3, run is 4: four perfects in a row set 4, a non-perfect
			// landing breaks it, another four only tie, and a fifth makes 5.
			var stat = Stat(StatsManager.BestConsecutivePerfectsStatKey);
			var perfect = new PerfectEvent(PerfectEvent.PERFECT_LANDING);
			Dispatch(new PerfectEvent(PerfectEvent.NON_PERFECT_LANDING));
			var run = stat.Value + 1;
			Dispatch(perfect, run);
			Assert.Equal(run, stat.Value);
			Dispatch(new PerfectEvent(PerfectEvent.NON_PERFECT_LANDING));
			Dispatch(perfect, run);
			Assert.Equal(run, stat.Value);
			Dispatch(perfect);
			Assert.Equal(run + 1, stat.Value);
		}

		[Fact]
		public void ConsecutiveHighJumps_AJumpTopWithoutTheHighLineBreaksTheRun()
		{
			var stat = Stat(StatsManager.BestConsecutiveHighJumpsStatKey);
			// A jump counts as high when HIGH comes between STARTED and the climax. The first low
			// jump clears any open run before the test builds one longer than the saved best.
			Action<bool> jump = high =>
			{
				Dispatch(new JumpEvent(JumpEvent.STARTED));
				if (high)
				{
					Dispatch(new JumpEvent(JumpEvent.HIGH));
				}
				Dispatch(new JumpClimaxEvent(1));
			};
			jump(false);
			var run = stat.Value + 1;
			for (int i = 0; i < run; i++)
			{
				jump(true);
			}
			Assert.Equal(run, stat.Value);
			jump(false);
			jump(true);
			Assert.Equal(run, stat.Value);
		}

		[Theory]
		[InlineData(1, 5)]
		[InlineData(0, 4)]
		[InlineData(2, 1)]
		public void DaysPlayed_AStreakOfDaysWithAGame(int lastPlayedDaysAgo, int streak)
		{
			PlayerPrefs.SetString("BestConsecutiveDaysPlayed.LastDayPlayed", DateTime.Today.AddDays(-lastPlayedDaysAgo).ToString(CultureInfo.InvariantCulture));
			PlayerPrefs.SetInt("BestConsecutiveDaysPlayed.ConsecutiveDays", 4);
			Dispatch(new DeathEvent());
			Assert.Equal(streak, PlayerPrefs.GetInt("BestConsecutiveDaysPlayed.ConsecutiveDays"));
			Assert.Equal(DateTime.Today.ToString(CultureInfo.InvariantCulture), PlayerPrefs.GetString("BestConsecutiveDaysPlayed.LastDayPlayed"));
			Assert.True(lastPlayedDaysAgo == 0 || Stat(StatsManager.BestConsecutiveDaysPlayedStatKey).Value >= streak);
		}

		[Fact]
		public void BaseSkin_AnUnlockedSkinStaysNewUntilItStartsAGameSelected()
		{
			// Unlocking Lava makes it new. A round started with Default selected clears Default's
			// flag but leaves Lava's.
			var lava = SkinsManager.Instance.GetSkin(SkinType.Ground, SkinId.Lava);
			lava.Unlock();
			Assert.True(lava.IsUnlocked() && lava.IsNew());
			Tap();
			Assert.True(lava.IsNew());
			Assert.False(SkinsManager.Instance.GetSkin(SkinType.Ground, SkinId.Default).IsNew());
		}

		[Fact]
		public void EventSkin_UnlocksOnceWhenItsEventMeetsTheCondition()
		{
			var heard = Listen(SkinEvent.UNLOCKED);
			var alien = SkinsManager.Instance.GetSkin(SkinType.Player, SkinId.Alien);
			// Alien stays locked at a game-over score of 50 and unlocks at 51, and the second 51
			// must not raise UNLOCKED again.
			Dispatch(new GameOverEvent(50));
			Assert.False(alien.IsUnlocked());
			Dispatch(new GameOverEvent(51), 2);
			Assert.True(alien.IsUnlocked());
			Assert.Single(heard, e => ((SkinEvent)e).SkinId == SkinId.Alien);
		}

		[Fact]
		public void StatSkin_UnlocksWhenItsStatReachesTheGoal()
		{
			var star = SkinsManager.Instance.GetSkin(SkinType.Player, SkinId.Star);
			// Star's goal is a climax of 120: 119.9 falls short and 120 reaches it.
			Dispatch(new JumpClimaxEvent(119.9f));
			Assert.False(star.IsUnlocked());
			Dispatch(new JumpClimaxEvent(120));
			Assert.True(star.IsUnlocked());
		}

		[Fact]
		public void AdsManager_ACallbackFiresOncePerAd_ListenersGoAtASceneLoad()
		{
			var ads = AdsManager.instance;
			var loads = 0;
			Action<bool> onLoad = ok => loads++;
			// Each load reports once through its callback. After the Game scene loads, the
			// callback is dropped, so a later load leaves loads at 2.
			ads.LoadInterstitialAd(onLoad);
			ads.LoadInterstitialAd(onLoad);
			Assert.Equal(2, loads);
			SceneManager.LoadScene("Game");
			Run(0.1f);
			ads.LoadInterstitialAd();
			Assert.Equal(2, loads);
		}

		[Fact]
		public void GameEvents_ListenersChangedDuringADispatchChangeTheNextOne()
		{
			var calls = new List<string>();
			// Changes made during a dispatch apply from the next one. On the first dispatch, late
			// still runs after first removed it. On the second, first and late are gone and only
			// added runs.
			Action<Event> late = e => calls.Add("late"), added = e => calls.Add("added"), first = null;
			first = e =>
			{
				calls.Add("first");
				GameEvents.RemoveListener("Test", first);
				GameEvents.RemoveListener("Test", late);
				GameEvents.AddListener("Test", added);
			};
			GameEvents.AddListener("Test", first);
			GameEvents.AddListener("Test", late);
			Dispatch(new Event("Test"), 2);
			GameEvents.RemoveListener("Test", added);
			Assert.Equal(new[] { "first", "late", "added" }, calls);
		}

		[Theory]
		[InlineData("0x80FF0040", 128, 255, 0, 64)]
		[InlineData("#0xFF8000", 255, 128, 0, 255)]
		public void ColorFromHex_PrefixesAndAlpha(string hex, int r, int g, int b, int a)
		{
			var color = ColorUtils.ColorFromHex(hex);
			// Channels are scaled back to 0..255 and rounded before the comparison.
			Assert.Equal(new[] { r, g, b, a }, new[] { color.r, color.g, color.b, color.a }.Select(c => Mathf.RoundToInt(c * 255)));
		}

		[Fact]
		public void ColorFromHex_OtherLengthsThrow()
		{
			// A three-digit shorthand is not expanded and throws a plain Exception.
			Assert.Throws<Exception>(() => ColorUtils.ColorFromHex("#FFF"));
		}

		[Theory]
		[InlineData(7, true, 2)]
		[InlineData(4, false, 4)]
		public void OnBuyItem_SpendsTheSavedGemsOnlyWhenEnough(int gems, bool bought, int left)
		{
			PlayerPrefs.SetInt(Common.KeyTotalScore, gems);
			var output = Output(() => Assert.Equal(bought, Find<Game>().OnBuyItem(5)));
			Assert.Equal(left, PlayerPrefs.GetInt(Common.KeyTotalScore));
			Assert.Equal(!bought, output.Contains("Not Enough Gem"));
		}

		[Fact]
		public void BallItemShop_TheFreeBallIsOwned_ABoughtBallShowsItsIcon()
		{
			Click("Shop");
			var items = Find<ShopScreen>().lstItem;
			// Item 0 is free and owned, with its icon shown and background hidden. Item 1 is the
			// other way round until OnBuy is called with exactly its cost saved.
			Assert.True(items[0].IsUnlock() && items[0].Icon.activeSelf && !items[0].Bg.activeSelf);
			Assert.True(!items[1].IsUnlock() && !items[1].Icon.activeSelf && items[1].Bg.activeSelf);
			PlayerPrefs.SetInt(Common.KeyTotalScore, items[1].cost);
			items[1].OnBuy();
			Assert.True(items[1].IsUnlock() && items[1].Icon.activeSelf && !items[1].Bg.activeSelf);
		}

		[Theory]
		[InlineData(2, 2)]
		[InlineData(3, 0)]
		public void GameSkinId_WrapsFromThreeToZero(int set, int stored)
		{
			SkinAdapter.GameSkinId = set;
			Assert.Equal(stored, SkinAdapter.GameSkinId);
			Assert.Equal(stored, TerrainManager.GameSkinId);
		}

		[Fact]
		public void Store_AnUnpaidPurchaseChangesNothing()
		{
			// Without SetPaid, the NoAds click raises no PurchaseEvent, ads stay enabled,
			// RestoreAd is never written and the button stays.
			var heard = Listen(PurchaseEvent.TYPE);
			StartAndDie();
			Run(2.1f);
			Assert.True(Click("NoAds"));
			Assert.Empty(heard);
			Assert.True(AdsManager.instance.AreAdsEnable());
			Assert.False(PlayerPrefs.HasKey("RestoreAd"));
			Assert.NotNull(Example.Program.FindButton("NoAds"));
		}
	}
}
