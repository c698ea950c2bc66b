/*
 * Plays whole rounds through the GameTest helpers and checks what a player would see and what gets
 * saved. Each test starts listening for game events with Listen before it acts, then steps
 * simulated time with Run. It then asserts on the events heard, on scene nodes looked up by name,
 * on UI text and on PlayerPrefs. Tuning values such as jump heights, points and multipliers are
 * read from private fields with Field, so the expected numbers follow the scene's settings rather
 * than fixed constants.
 */
using System.Linq;
using Events;
using Example;
using Gameplay;
using Gameplay.Player;
using Gameplay.Score;
using Misc;
using Skins;
using Stats;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Terrain = Gameplay.Terrain;

namespace Tests
{
	/// <summary>
	/// One test per part of the round, through the Game scene of the start program, frame by frame.
	/// </summary>
	public class RoundTests : GameTest
	{
		[Fact]
		public void Start_PreloadLoadsGame_ForcePreloadAddsPreload_OneAdsManager()
		{
			// The AdsManager taken before reloading scene 0 must be the same object afterwards and
			// the only one, so a reload never creates a second manager.
			var ads = AdsManager.instance;
			Assert.NotNull(Find<Preload>());
			Assert.NotNull(Find<Game>());
			SceneManager.LoadScene(0);
			Run(0.1f);
			Assert.NotNull(Find<Game>());
			Assert.Same(ads, Find<AdsManager>());
			Assert.Single(Object.FindObjectsOfType<AdsManager>());

			// After Engine.Reset and Scenes.Register the engine starts clean; loading scene 1
			// directly must still bring Preload in as a second scene, with exactly one Game and
			// one AdsManager.
			Engine.Reset();
			Scenes.Register();
			SceneManager.LoadScene(1);
			Run(0.1f);
			Assert.Equal(2, SceneManager.sceneCount);
			Assert.NotNull(Find<Preload>());
			Assert.Single(Object.FindObjectsOfType<Game>());
			Assert.Single(Object.FindObjectsOfType<AdsManager>());
		}

		[Fact]
		public void TapToPlay_FirstTouchNotOverGuiStartsTheRound()
		{
			var heard = Listen(GameStartedEvent.TYPE, SkinEvent.USED_FIRST_TIME);
			var line = Node("ScoreLine").GetComponent<SpriteRenderer>();
			// Tap(true) is a touch the round must ignore: after 1.5 s nothing has started,
			// TapToPlay stays, the score line has alpha 0, no items exist and the default player
			// skin is still flagged new (1).
			Tap(true);
			Run(1.5f);
			Assert.Empty(heard);
			Assert.NotNull(Node("TapToPlay"));
			Assert.Equal(0, line.color.a);
			Assert.Empty(Object.FindObjectsOfType<Item>());
			Assert.Equal(1, PlayerPrefs.GetInt("Skins_IsNew_Player_Default"));

			// Two taps and a hold start the round once: one GameStartedEvent, the line fades to
			// alpha 1 (within 0.001), items appear, and the default skin's new flag drops to 0
			// with a USED_FIRST_TIME SkinEvent for it.
			Tap();
			Tap();
			Hold(30);
			Run(1.5f);
			Assert.Equal(1, Count(heard, GameStartedEvent.TYPE));
			Assert.Null(Node("TapToPlay"));
			Assert.Equal(1, line.color.a, 3);
			Assert.NotEmpty(Object.FindObjectsOfType<Item>());
			Assert.Equal(0, PlayerPrefs.GetInt("Skins_IsNew_Player_Default"));
			Assert.Contains(heard, e => e is SkinEvent && ((SkinEvent)e).SkinType == SkinType.Player && ((SkinEvent)e).SkinId == SkinId.Default);
		}

		[Fact]
		public void RideAndJump_DiveJumpLandFollowStreamTiles()
		{
			Engine.Touch(true);
			Run(0.2f);
			// The -4 bound lies between free fall and a dive, so the check fails if holding adds
			// no downward pull.
			Assert.True(Body.velocity.y < -4, "a held finger dives: gravity alone gives -2");
			Engine.Touch(false);

			var heard = Listen(JumpEvent.STARTED, JumpClimaxEvent.TYPE, JumpEvent.HIGH, JumpEvent.HUGE, LandingEvent.TYPE, LandingValidatedEvent.TYPE);
			var camera = Camera.main;
			Hold(9);
			Run(0.1f);
			// The camera size is taken before the jump so the zoom-out at height can be compared
			// against it afterwards.
			var size = camera.orthographicSize;
			TakeOff();
			// One unit above the huge-jump height, so a single jump must raise STARTED, the
			// climax, HIGH and HUGE in that order, followed by both landing events.
			var top = Field<float>(Find<PlayerJumpMonitor>(), "_hugeJumpHeight") + 1;
			Hold(top);
			Run(0.1f);
			Land(5, Flat);
			Run(0.2f);
			Assert.Equal(new[] { JumpEvent.STARTED, JumpClimaxEvent.TYPE, JumpEvent.HIGH, JumpEvent.HUGE, LandingEvent.TYPE, LandingValidatedEvent.TYPE }, heard.Select(e => e.Type));
			Assert.Equal(top, ((JumpClimaxEvent)heard[1]).MaxHeight, 1);
			Assert.True(camera.orthographicSize > size);
			// Moving the body 3 units back during the flight makes its landing count as passing a
			// dune backward, and exactly one BACKWARD_DUNE_PASSED must follow.
			var backward = Listen(SpecialEvent.BACKWARD_DUNE_PASSED);
			TakeOff();
			Body.position -= new Vector2(3, 0);
			Land(5, Flat);
			Run(0.2f);
			Assert.Single(backward);

			var terrain = Find<EndlessTerrain>();
			// Ten half-second steps at 60 units/s: each must keep the camera's offset from the
			// ball (within 0.1) and keep both terrain pieces and Background tiles covering the
			// whole view.
			for (int i = 0; i < 10; i++)
			{
				var offset = camera.transform.position.x - Body.position.x;
				Body.velocity = new Vector2(60, 0);
				// The last step moves the camera past every tile and piece in one frame.
				Body.position += new Vector2(i == 9 ? 1000 : 0, 0);
				Run(0.5f);
				Assert.Equal(offset, camera.transform.position.x - Body.position.x, 1);
				// View edges: left is the camera x minus half the width (orthographicSize *
				// aspect), and right adds the full width; for example, size 5 and aspect 2 give a
				// 20-unit view.
				float left = camera.transform.position.x - camera.orthographicSize * camera.aspect, right = left + 2 * camera.orthographicSize * camera.aspect;
				var pieces = terrain.GetComponentsInChildren<Terrain>();
				Assert.True(pieces.Min(t => t.GetLeft()) <= left && pieces.Max(t => t.GetRight()) >= right);
				var tiles = Object.FindObjectsOfType<SpriteRenderer>().Where(r => r.name.StartsWith("Background")).ToList();
				Assert.True(tiles.Min(r => r.bounds.min.x) <= left && tiles.Max(r => r.bounds.max.x) >= right);
			}
			// After all that travel, fewer than 8 tiles and fewer than 15 pieces (inactive ones
			// included) may exist, and the StartingTerrain clone must be gone.
			Assert.True(Object.FindObjectsOfType<SpriteRenderer>().Count(r => r.name.StartsWith("Background")) < 8, "tiles are pooled");
			Assert.Null(Node("StartingTerrain(Clone)"));
			Assert.True(terrain.GetComponentsInChildren<Terrain>(true).Length < 15, "pieces are pooled");
		}

		[Fact]
		public void Scoring_JumpsAboveTheLineWithMultipliersPerfectBestAndTotal()
		{
			// The saved best is 4, so the round's total beats it and must be written as the new
			// best.
			PlayerPrefs.SetInt(Common.KeyHightScore, 4);
			Tap();
			var heard = Listen(ScoreEvent.TYPE);
			var noHands = Listen(SpecialEvent.NO_HANDS_PERFECT);
			var scoring = Find<Scoring>();
			var monitor = Find<PlayerJumpMonitor>();
			// A plain jump earns _pointsPerJump, a high jump earns that times _highJumpMultiplier,
			// and a huge jump earns it times _hugeJumpMultiplier.
			int points = Field<int>(scoring, "_pointsPerJump"), high = points * Field<int>(scoring, "_highJumpMultiplier"), huge = points * Field<int>(scoring, "_hugeJumpMultiplier");
			float highY = Field<float>(monitor, "_highJumpHeight"), hugeY = Field<float>(monitor, "_hugeJumpHeight");
			// The labels' texts are read before any jump; after scoring, each must show that text,
			// a newline and the bonus.
			string highText = Text("HighJump"), hugeText = Text("HugeJump");
			var line = Node("ScoreLine").transform;
			var lineY = line.position.y;
			// Each peak sits midway between two thresholds so it falls clearly in one band: above
			// the line but below high, between high and huge, and above huge.
			Jump((lineY + highY) / 2);
			Assert.Equal("" + points, Text("Score"));
			Assert.Equal("+" + points, Text("ScoreIncrement"));
			Jump((highY + hugeY) / 2);
			Assert.Equal(highText + "\n+" + high, Text("HighJump"));
			Jump(hugeY + 1);
			Assert.Equal(hugeText + "\n+" + huge, Text("HugeJump"));
			Run(0.6f);
			// Four ScoreEvents arrive in order: the three jumps, then one worth 5 within 0.6 s of
			// the huge jump, alongside one NO_HANDS_PERFECT.
			Assert.Equal(new[] { points, high, huge, 5 }, heard.Select(e => ((ScoreEvent)e).Score));
			Assert.Single(noHands);
			// The score line rises after scoring, so a jump peaking 0.2 below its new height must
			// add no fifth ScoreEvent.
			Assert.True(line.position.y > lineY);
			Jump(line.position.y - 0.2f);
			Run(0.2f);
			Assert.Equal(4, heard.Count);
			// If points were 10 with multipliers 2 and 3, the total would be 10 + 20 + 30 + 5 =
			// 65; that sum must be shown, saved as the best (over 4) and saved as the total.
			var score = points + high + huge + 5;
			Assert.Equal("" + score, Text("Score"));
			Assert.Equal(score, PlayerPrefs.GetInt(Common.KeyHightScore));
			Assert.Equal(score, PlayerPrefs.GetInt(Common.KeyTotalScore));
		}

		[Fact]
		public void Items_SpawnMoveAreTouchedAndLeave()
		{
			Tap();
			Hold(30);
			// 1.5 s at 30 frames a second: items come at the same pace as at 60.
			for (int i = 0; i < 45; i++)
			{
				Engine.Frame(1f / 30f);
			}
			// The first item must move toward smaller x within 0.1 s.
			var item = Object.FindObjectsOfType<Item>().First();
			var x = item.transform.position.x;
			Run(0.1f);
			Assert.True(item.transform.position.x < x);
			var heard = Listen(GetItemEvent.TYPE);
			// The trigger is sent directly with the ball's collider. The touch must give one
			// GetItemEvent and deactivate the item. It must also spawn the effect and particles
			// and set the score to the item's point value.
			item.SendMessage("OnTriggerEnter2D", Ball.GetComponent<Collider2D>());
			Run(0);
			Assert.Single(heard);
			Assert.False(item.gameObject.activeSelf);
			Assert.NotNull(Node("ItemEffect(Clone)"));
			Assert.NotNull(Node("GetItemParticles(Clone)"));
			Assert.Equal("" + item.point, Text("Score"));

			Run(1);
			var other = Object.FindObjectsOfType<Item>().First();
			// An item placed 100 units left of the camera must be deactivated by the next Run(0),
			// so items behind the view leave the round.
			other.transform.position = new Vector3(Camera.main.transform.position.x - 100, other.transform.position.y);
			Run(0);
			Assert.False(other.gameObject.activeSelf);
		}

		[Fact]
		public void Death_StopsTheBallAndShowsGameOverTwoSecondsLater()
		{
			// The best is 9 and the round scores 3, so game over must show 3 and keep 9 as the
			// best.
			PlayerPrefs.SetInt(Common.KeyHightScore, 9);
			Tap();
			Find<ScoreManager>().AddScore(3);
			var heard = Listen(DeathEvent.TYPE, GameOverEvent.TYPE);
			var camera = Camera.main;
			// A lethal landing on a slope facing the ball raises death and game over in the same
			// step. The ball becomes kinematic with zero velocity, Follow is disabled and the
			// in-game canvas is removed.
			Land(Lethal, Facing);
			Run(0);
			Assert.Equal(2, heard.Count);
			Assert.Equal(3, heard.OfType<GameOverEvent>().Single().Score);
			Assert.True(Body.isKinematic);
			Assert.Equal(Vector2.zero, Body.velocity);
			Assert.False(camera.GetComponent<Follow>().enabled);
			Assert.Null(Node("InGameCanvas"));
			// The camera keeps moving after death even though Follow is off.
			var position = camera.transform.position;
			Run(0.5f);
			Assert.NotEqual(position, camera.transform.position);
			// GameOver is still absent at 1.8 s; by 2.1 s items are gone and the score texts are
			// filled.
			Run(1.3f);
			Assert.Null(Node("GameOver"));
			Run(0.3f);
			Assert.Empty(Object.FindObjectsOfType<Item>());
			Assert.Equal("3", Text("GameOverScore"));
			Assert.Equal("9", Text("GameOverBest"));
		}

		[Fact]
		public void Revive_OnceByVideo_ThenRestartShows()
		{
			StartAndDie();
			Run(2.1f);
			// The countdown reads 5 just after game over appears and 4 one second later.
			Assert.Equal("5", Text("Countdown"));
			Run(1);
			Assert.Equal("4", Text("Countdown"));
			var heard = Listen(ReviveEvent.TYPE);
			var y = Body.position.y;
			// Revive takes effect at once: one ReviveEvent, GameOver closed, the in-game canvas
			// back. 0.6 s later the ball is dynamic again, more than 3 units higher, and followed
			// by the camera.
			Assert.True(Click("Revive"));
			Assert.Single(heard);
			Assert.Null(Node("GameOver"));
			Assert.NotNull(Node("InGameCanvas"));
			Run(0.6f);
			Assert.False(Body.isKinematic);
			Assert.True(Body.position.y > y + 3);
			Assert.True(Camera.main.GetComponent<Follow>().enabled);
			Hold(30);
			Run(1);
			Assert.NotEmpty(Object.FindObjectsOfType<Item>());

			// A second death offers Restart instead of Revive, so a round allows only one revive.
			Land(Lethal, Facing);
			Run(2.1f);
			Assert.Null(Program.FindButton("Revive"));
			Assert.NotNull(Program.FindButton("Restart"));
		}

		[Fact]
		public void Revive_TheRevivedBallsFirstLandingScoresNothing()
		{
			Tap();
			var heard = Listen(ScoreEvent.TYPE);
			TakeOff();
			Hold(Node("ScoreLine").transform.position.y + 1);
			Run(0.05f);
			Land(Lethal, Facing);
			Run(2.1f);
			// The jump above the line gave the one ScoreEvent before death; the revived ball's
			// landing must not add a second.
			Assert.Single(heard);
			Assert.True(Click("Revive"));
			Run(0.6f);
			Land(5, Flat);
			Run(0.2f);
			Assert.Single(heard);
		}

		[Fact]
		public void Restart_InterstitialThenReload()
		{
			StartAndDie();
			Run(2.1f);
			// Restart is not offered 2.1 s after death but is 5 s later. Clicking it must print
			// the interstitial line, and 0.1 s later a new Game object and TapToPlay show the
			// scene reloaded.
			Assert.Null(Program.FindButton("Restart"));
			Run(5);
			var game = Find<Game>();
			Assert.Contains("[ad] interstitial shown", Output(() => Assert.True(Click("Restart"))));
			Run(0.1f);
			Assert.NotSame(game, Find<Game>());
			Assert.NotNull(Node("TapToPlay"));
		}

		[Fact]
		public void Shop_BuysWithGemsOrRefuses_PlaySavesTheBall()
		{
			Assert.True(Click("Shop"));
			int cost1 = Find<ShopScreen>().lstItem[1].cost, cost2 = Find<ShopScreen>().lstItem[2].cost;
			// Gems are one short of balls 1 and 2 together, so buying ball 1 leaves cost2 - 1, too
			// few for ball 2.
			PlayerPrefs.SetInt(Common.KeyTotalScore, cost1 + cost2 - 1);
			// Home then Shop reopens the screen so it reads the newly saved total.
			Click("Home");
			Click("Shop");
			Assert.Equal("" + (cost1 + cost2 - 1), Text("Gems"));
			Click("Ball1");
			// An unowned ball offers Buy and no Play.
			Assert.Null(Program.FindButton("Play"));
			Assert.True(Click("Buy"));
			Assert.Equal("" + (cost2 - 1), Text("Gems"));
			Assert.Equal(1, PlayerPrefs.GetInt(Common.KeyItemShop + 1));
			Click("Ball2");
			// A refused buy prints Not Enough Gem, leaves the saved total unchanged and keeps the
			// Buy button.
			Assert.Contains("Not Enough Gem", Output(() => Click("Buy")));
			Assert.Equal(cost2 - 1, PlayerPrefs.GetInt(Common.KeyTotalScore));
			Assert.NotNull(Program.FindButton("Buy"));
			Click("Ball1");
			// Play saves ball 1 under KeyBall, and the ball's sprite becomes Ball1 after the
			// reload.
			Assert.True(Click("Play"));
			Run(0.1f);
			Assert.Equal(1, PlayerPrefs.GetInt(Common.KeyBall));
			Assert.Equal("Ball1", Ball.GetComponent<SpriteRenderer>().sprite.name);
			Assert.True(Click("Shop"));
			Assert.True(Click("Home"));
			Assert.Null(Find<ShopScreen>());
		}

		[Fact]
		public void Sound_SavedSettingTogglesMusicAndItemSounds()
		{
			Assert.False(Find<GameSound>().GetComponent<AudioSource>().isPlaying);
			StartAndDie();
			Run(2.1f);
			var music = Find<GameSound>().GetComponent<AudioSource>();
			var toggle = Program.FindButton("Sound").GetComponent<UnityEngine.UI.Toggle>();
			// isOn is inverted relative to sound: one click plays the music, clears isOn and sets
			// IsSoundOn, and a second click reverses all three.
			Assert.True(toggle.isOn);
			Click("Sound");
			Assert.True(music.isPlaying && !toggle.isOn && GameSound.IsSoundOn);
			Click("Sound");
			Assert.True(!music.isPlaying && toggle.isOn && !GameSound.IsSoundOn);
			// A third click leaves sound on. That saved setting must survive Restart: music plays,
			// and a touched item's effect plays its sound.
			Click("Sound");
			Restart();
			Assert.True(Find<GameSound>().GetComponent<AudioSource>().isPlaying);
			Tap();
			Hold(30);
			Run(1.5f);
			Object.FindObjectsOfType<Item>().First().SendMessage("OnTriggerEnter2D", Ball.GetComponent<Collider2D>());
			Assert.True(Node("ItemEffect(Clone)").GetComponent<AudioSource>().isPlaying);
		}

		[Fact]
		public void Skins_UnlockByStatAndEvent_NewThenUsed_SelectShows()
		{
			var heard = Listen(SkinEvent.UNLOCKED, SkinEvent.USED_FIRST_TIME);
			var skins = SkinsManager.Instance;
			var fireball = skins.GetSkin(SkinType.Player, SkinId.Fireball);
			// Fireball's progress text is the current total-games stat over its goal of 10.
			Assert.Equal(StatsManager.Instance.GetStatForKey(StatsManager.TotalGamesStatKey).Value + "/10", fireball.GetProgress());
			Assert.Equal("Play 10 games", skins.GetSkinAssets(SkinType.Player, SkinId.Fireball).GetUnlockingText());

			var ghost = skins.GetSkin(SkinType.Player, SkinId.Ghost);
			// Dying at score 0 unlocks Ghost. Adding 10000 score unlocks Beach, marks it new and
			// raises UNLOCKED for it.
			StartAndDie();
			Assert.True(ghost.IsUnlocked(), "a game over at 0 unlocks Ghost");
			var beach = skins.GetSkin(SkinType.Ground, SkinId.Beach);
			Find<ScoreManager>().AddScore(10000);
			Assert.True(beach.IsUnlocked() && beach.IsNew());
			Assert.Contains(heard, e => ((SkinEvent)e).SkinId == SkinId.Beach);
			// Selecting Beach ground and the Night setting must, after one frame, retexture every
			// Terrain with GroundBeach and swap Setting_Default for Setting_Night.
			skins.SelectSkin(SkinType.Ground, SkinId.Beach);
			skins.SelectSkin(SkinType.Setting, SkinId.Night);
			Run(0);
			Assert.All(Object.FindObjectsOfType<Terrain>(), t => Assert.Equal("GroundBeach", t.GetComponent<MeshRenderer>().material.name));
			Assert.NotNull(Node("Setting_Night"));
			Assert.Null(Node("Setting_Default"));

			// Beach stays new across Restart and stops being new once a round starts with it
			// selected, which raises USED_FIRST_TIME.
			Restart();
			skins = SkinsManager.Instance;
			Assert.True(skins.GetSkin(SkinType.Ground, SkinId.Beach).IsNew());
			Tap();
			Assert.False(skins.GetSkin(SkinType.Ground, SkinId.Beach).IsNew());
			Assert.Contains(heard, e => e.Type == SkinEvent.USED_FIRST_TIME && ((SkinEvent)e).SkinId == SkinId.Beach);
		}
	}
}
