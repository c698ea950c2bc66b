/*
 * Exercises the services around the round through the same helpers, from stat counters and their
 * saved copies to the rate prompt. Ads are covered through their callbacks and saved on/off
 * switch, and the no-ads product through PurchaseStore. Also checked are the per-load background
 * variant and the staying-still event. Dispose clears the no-ads paid flag before the base
 * teardown, so one test's purchase does not carry into the next.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Events;
using Gameplay.Player;
using Misc;
using Skins;
using Stats;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
	/// <summary>
	/// One test per service around the round: stats, ads, the no-ads purchase, variants, rate prompt, staying still.
	/// </summary>
	public class ServiceTests : GameTest
	{
		private const string NoAds = "com.example.iap.noads";

		public override void Dispose()
		{
			PurchaseStore.SetPaid(NoAds, false);
			base.Dispose();
		}

		[Fact]
		public void Stats_CountedFromTheRoundSavedAndSnapshot()
		{
			var stats = StatsManager.Instance;
			var keys = new[] { StatsManager.TotalJumpsStatKey, StatsManager.TotalHighJumpsStatKey, StatsManager.TotalPerfectsStatKey, StatsManager.TotalGamesStatKey, StatsManager.TotalReviveStatKey, StatsManager.TotalScoreStatKey };
			// Each counter is read before the round. One jump, one high jump, one perfect, one
			// game and one revive must each add exactly 1, and total score must rise by the shown
			// score.
			var before = keys.Select(k => stats.GetStatForKey(k).Value).ToArray();
			Tap();
			var top = Field<float>(Find<PlayerJumpMonitor>(), "_hugeJumpHeight") + 1;
			Jump(top);
			Run(0.2f);
			Land(Lethal, Facing);
			Run(2.1f);
			Click("Revive");
			var score = int.Parse(Text("Score"));
			Assert.Equal(new[] { 1, 1, 1, 1, 1, score }, keys.Select((k, i) => stats.GetStatForKey(k).Value - before[i]));
			Assert.True(stats.GetStatForKey(StatsManager.HighestJumpStatKey).Value >= (int)top);
			Assert.Equal(DateTime.Today.ToString(CultureInfo.InvariantCulture), PlayerPrefs.GetString("BestConsecutiveDaysPlayed.LastDayPlayed"));
			var snapshot = stats.GetStats();
			// The snapshot holds 16 stats, each equal to its live value, and the six counters are
			// also saved under their own keys.
			Assert.Equal(16, snapshot.Count);
			Assert.All(snapshot, pair => Assert.Equal(pair.Value, stats.GetStatForKey(pair.Key).Value));
			Assert.All(keys, k => Assert.Equal(stats.GetStatForKey(k).Value, PlayerPrefs.GetInt(k)));
		}

		[Fact]
		public void Ads_CallbacksFireOnceEach_OnOffSaved_NoBannerWhenOff()
		{
			var ads = AdsManager.instance;
			var calls = new List<string>();
			// Interstitial callbacks run load, open and close before the call returns. The
			// rewarded video needs one frame and runs load, open, start, reward, close. Neither ad
			// is ready afterwards.
			ads.StartInterstitialAd(ok => calls.Add("load " + ok), () => calls.Add("open"), () => calls.Add("close"));
			Assert.Equal(new[] { "load True", "open", "close" }, calls);
			Assert.False(ads.HasIntersitialReady());
			calls.Clear();
			ads.StartRewardedVideoAd(ok => calls.Add("load " + ok), () => calls.Add("start"), () => calls.Add("open"), () => calls.Add("close"), () => calls.Add("reward"));
			Run(0);
			Assert.Equal(new[] { "load True", "open", "start", "reward", "close" }, calls);
			Assert.False(ads.HasRewardedVideoReady());

			// Disabling saves RestoreAd as 1 and a restart shows no banner. Enabling saves 0 and
			// the banner comes back.
			ads.DisableAds();
			Assert.Equal(1, PlayerPrefs.GetInt("RestoreAd"));
			Assert.DoesNotContain("[ad] banner", Output(Restart));
			Assert.False(AdsManager.instance.AreAdsEnable());
			AdsManager.instance.EnableAds();
			Assert.Equal(0, PlayerPrefs.GetInt("RestoreAd"));
			Assert.Contains("[ad] banner", Output(Restart));
			Assert.True(AdsManager.instance.AreAdsEnable());
		}

		[Fact]
		public void NoAdsPurchase_TurnsAdsOffUnlocksASkinHidesTheButton()
		{
			var heard = Listen(PurchaseEvent.TYPE);
			StartAndDie();
			Run(2.1f);
			// Restore is absent on Android. The iPhone pass below shows it, and using it raises a
			// second PurchaseEvent.
			Assert.Null(Example.Program.FindButton("Restore"));
			PurchaseStore.SetPaid(NoAds);
			Assert.True(Click("NoAds"));
			Assert.Equal(NoAds, ((PurchaseEvent)heard.Single()).ProductId);
			Assert.False(AdsManager.instance.AreAdsEnable());
			Assert.Equal(1, PlayerPrefs.GetInt("RestoreAd"));
			Assert.Null(Example.Program.FindButton("NoAds"));
			Assert.True(SkinsManager.Instance.GetSkin(SkinType.Player, SkinId.Diamond).IsUnlocked());
			Run(5);
			Assert.DoesNotContain("[ad] interstitial", Output(() => Click("Restart")));
			Run(0.1f);
			Assert.NotNull(Node("TapToPlay"));

			Application.platform = RuntimePlatform.IPhonePlayer;
			try
			{
				Restart();
				StartAndDie();
				Run(2.1f);
				Assert.True(Click("Restore"));
				Assert.Equal(2, heard.Count);
			}
			finally
			{
				// Resetting in finally keeps later tests off the iPhone platform even if an
				// assertion fails.
				Application.platform = RuntimePlatform.Android;
			}
		}

		[Fact]
		public void Variants_EachGameLoadMovesToTheNextOfThree()
		{
			for (int i = 1; i <= 4; i++)
			{
				// Four loads cycle through ids 1, 2, 0 and 1, the starting scene already being id
				// 1. Only the Hills node of the current id may exist.
				var id = i % 3;
				Assert.Equal(id, SkinAdapter.GameSkinId);
				Assert.Equal("Sky" + id, Find<Skybox>().material.name);
				Assert.Equal("Background" + id, Node("Background").GetComponent<SpriteRenderer>().sprite.name);
				Assert.Equal(new[] { "Hills" + id }, Enumerable.Range(0, 3).Select(h => Node("Hills" + h)).Where(n => n != null).Select(n => n.name));
				SceneManager.LoadScene("Game");
				Run(0.1f);
			}
		}

		[Fact]
		public void RatePrompt_ShowsThePhrases_RateOpensTheStorePage()
		{
			// TryToShow prints the prompt and opens nothing. ChooseRate then opens the Google Play
			// page once.
			Assert.Contains("Enjoying the ride? [Rate] [Later]", Output(AppRater.Instance.TryToShow));
			Assert.Empty(Engine.OpenedUrls);
			UM_NotificationController.Instance.ChooseRate();
			Assert.Equal(new[] { Common.UrlGooglePlay }, Engine.OpenedUrls);
		}

		[Fact]
		public void StayingStill60sWithoutATouch_RaisesTheEventOnce()
		{
			// The event fires once between 59.8 and 60.3 s without a touch and unlocks Skull.
			// After a restart, a touch at 30 s means 31 more seconds raise nothing new.
			var heard = Listen(SpecialEvent.STAYING_STILL);
			Run(59.8f);
			Assert.Empty(heard);
			Run(0.5f);
			Assert.Single(heard);
			Assert.True(SkinsManager.Instance.GetSkin(SkinType.Player, SkinId.Skull).IsUnlocked());
			Run(1);
			Restart();
			Run(30);
			Tap();
			Hold(30);
			Run(31);
			Assert.Single(heard);
		}
	}
}
