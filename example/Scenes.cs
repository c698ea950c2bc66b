/*
 * Builds the game's two scenes in code: Register hands scene 0 to BuildPreload and scene 1 to
 * BuildGame, and the engine runs the matching builder when that scene loads. Node makes
 * GameObjects, and Add attaches a component or reuses the one already there, then sets its private
 * fields by name through Engine.Set. BuildGame wires the ball, camera, terrain, scoring, items,
 * game-over screen and shop to each other through these field references. Helpers such as Label,
 * Button, Blanks, Phrase, Assets and TerrainPrefab keep each piece short.
 */
using System;
using System.Linq;
using Gameplay;
using Gameplay.Perfect;
using Gameplay.Player;
using Gameplay.Score;
using Lean.Localization;
using Lean.Touch;
using Misc;
using Purchases;
using Skins;
using UnityEngine;
using UnityEngine.UI;
using Terrain = Gameplay.Terrain;

namespace Example
{
	/// <summary>
	/// The two scenes of the game, built in code as the scene files would hold them. Art is blank.
	/// </summary>
	public static class Scenes
	{
		/// <summary>
		/// Index 0 must be Preload, since Program.Start loads scene 0 first.
		/// </summary>
		public static void Register()
		{
			Engine.RegisterScene(0, "Preload", BuildPreload);
			Engine.RegisterScene(1, "Game", BuildGame);
		}

		/// <summary>
		/// Components listed in types are added by the GameObject constructor, so a later Add of
		/// the same type reuses them instead of adding a second one.
		/// </summary>
		private static GameObject Node(string name, Transform parent = null, params Type[] types)
		{
			var go = new GameObject(name, types);
			if (parent != null)
			{
				go.transform.SetParent(parent);
			}
			return go;
		}

		/// <summary>
		/// Fields come as alternating name and value pairs: Add&lt;X&gt;(go, "a", 1, "b", 2) sets a
		/// to 1 and b to 2. With an odd count, fields[i + 1] throws IndexOutOfRangeException.
		/// Calling Add twice for one type on one object, as with GameOver, only sets more fields on
		/// the first component.
		/// </summary>
		private static T Add<T>(GameObject go, params object[] fields) where T : Component
		{
			var component = go.GetComponent<T>() ?? go.AddComponent<T>();
			for (int i = 0; i < fields.Length; i += 2)
			{
				Engine.Set(component, (string)fields[i], fields[i + 1]);
			}
			return component;
		}

		/// <summary>
		/// Alpha 0 builds the text invisible, and Program.Screen leaves out texts whose alpha is 0
		/// or whose text is empty.
		/// </summary>
		private static Text Label(string name, Transform parent, string text, float alpha = 1f)
		{
			return Add<Text>(Node(name, parent, typeof(RectTransform)), "text", text, "color", new Color(1, 1, 1, alpha));
		}

		/// <summary>
		/// The Action is wrapped in a lambda because onClick takes its own delegate type. Passing
		/// active false builds the button switched off.
		/// </summary>
		private static Button Button(string name, Transform parent, Action onClick, bool active = true)
		{
			var button = Add<Button>(Node(name, parent, typeof(RectTransform)));
			button.onClick.AddListener(() => onClick());
			button.gameObject.SetActive(active);
			return button;
		}

		/// <summary>
		/// Calls T's constructor that takes one string: Blanks&lt;Sprite&gt;("Ball", 4) gives
		/// Ball0, Ball1, Ball2 and Ball3. Without such a constructor, Activator throws
		/// MissingMethodException.
		/// </summary>
		private static T[] Blanks<T>(string prefix, int count) where T : UnityEngine.Object
		{
			return Enumerable.Range(0, count).Select(i => (T)Activator.CreateInstance(typeof(T), prefix + i)).ToArray();
		}

		/// <summary>
		/// The Preload scene has only two roots, and the FPS components share the Preload node.
		/// </summary>
		private static void BuildPreload()
		{
			var preload = Node("Preload");
			Add<Preload>(preload);
			Add<Misc.DontDestroyOnLoad>(preload);
			Add<FPSManager>(preload);
			Add<FPSDisplayer>(preload);
			Add<AdsManager>(Node("AdsManager"));
		}

		private static void BuildGame()
		{
			Add<LeanTouch>(Node("LeanTouch"));
			Add<ForcePreload>(Node("ForcePreload"));

			var skins = Node("SkinsManager");
			// The language and every phrase are children of the SkinsManager node. Phrase names
			// here must match the names that Assets and AppRater are given below.
			Add<LeanLocalization>(skins, "CurrentLanguage", "English");
			Phrase(skins, "Unlock/PlayGames", "Play {0} games");
			Phrase(skins, "Unlock/Default", "Always unlocked");
			Phrase(skins, "Rate/Title", "Enjoying the ride?");
			Phrase(skins, "Rate/Rate", "Rate");
			Phrase(skins, "Rate/Later", "Later");
			// Each entry pairs a skin id with an unlocking phrase and a parameter for it. Fireball
			// gets "Play {0} games" with "10", and Country gets "100".
			Add<SkinsManager>(skins,
				"_playerSkinsAssets", new[] { Assets(SkinId.Default, "Unlock/Default", ""), Assets(SkinId.Fireball, "Unlock/PlayGames", "10") },
				"_groundSkinsAssets", new[] { Assets(SkinId.Default, "Unlock/Default", ""), Assets(SkinId.Country, "Unlock/PlayGames", "100") },
				"_settingSkinsAssets", new[] { Assets(SkinId.Default, "Unlock/Default", "") });
			Add<AppRater>(skins, "_titlePhraseName", "Rate/Title", "_rateButtonTitlePhraseName", "Rate/Rate", "_postPoneButtonTitlePhraseName", "Rate/Later");

			// The ball, under a root that PlayerScaleController scales.
			var player = Node("Player");
			// The ball is a child of Player, so the root's scale reaches it through lossyScale.
			// Ground multiplies the 0.5 radius by lossyScale.y, which gives 0.75 at
			// _bigPlayerScale 1.5.
			var ball = Node("Ball", player.transform);
			ball.tag = "Player";
			Add<Rigidbody2D>(ball);
			Add<CircleCollider2D>(ball, "radius", 0.5f);
			Add<SpriteRenderer>(ball);
			Add<CharacterSkin>(ball, "_spriteArr", Blanks<Sprite>("Ball", 4));
			// PlayerController's Awake makes the body kinematic, so Ground skips contact handling
			// until the first touch starts the game.
			Add<PlayerController>(ball, "_diveForce", 25f, "_minSpeedX", 6f, "_deathMinMagnitude", 16f, "_smoothLandingTime", 0.1f, "_reviveHeight", 4f);
			// These are world heights. A jump that passes 14 has also passed 11, so it sends both
			// HIGH and HUGE.
			Add<PlayerJumpMonitor>(ball, "_highJumpHeight", 11f, "_hugeJumpHeight", 14f);
			Add<DontRotate>(ball);
			// PlayerScaleController receives both trails, each with a normal width and a big
			// width.
			var trail = Add<TrailRenderer>(Node("Trail", ball.transform));
			Add<TrailSortingOrder>(trail.gameObject, "_sortingOrder", 5);
			var perfectTrail = Add<TrailRenderer>(Node("PerfectTrail", ball.transform));
			foreach (var id in new[] { SkinId.Default, SkinId.Fireball })
			{
				Add<SkinRenderer>(Node("Player_" + id, ball.transform), "_skinType", SkinType.Player, "_skinId", id);
			}
			Add<PlayerScaleController>(player, "_baseTrailRenderer", trail, "_perfectTrailRenderer", perfectTrail,
				"_normalStartingY", 9f, "_normalPlayerScale", 1f, "_normalTrailWidth", 0.5f, "_normalPerfectTrailWidth", 0.8f,
				"_bigStartingY", 11f, "_bigPlayerScale", 1.5f, "_bigTrailWidth", 0.8f, "_bigPerfectTrailWidth", 1.2f);

			var camera = Node("Main Camera");
			camera.tag = "MainCamera";
			// A z of -10 puts the camera in front of the sprites at z 0 and the background at z 5.
			// An orthographic size of 7 gives a view 14 units high.
			camera.transform.position = new Vector3(8, 5, -10);
			Add<Camera>(camera, "orthographicSize", 7f);
			Add<Skybox>(camera);
			Add<SkyboxSkinAdapter>(camera, "skyMats", Blanks<Material>("Sky", 3));
			Add<Follow>(camera, "_target", ball.transform, "_followX", true, "_minYForDezoom", 8f, "_dezoomFactor", 0.5f, "_dezoomPositionCompensationFactor", 0.5f);

			var background = Node("Background", null, typeof(SpriteRenderer));
			background.GetComponent<SpriteRenderer>().size = new Vector2(20, 8);
			background.transform.position = new Vector3(0, 6, 5);
			Add<SpriteSkinAdapter>(background, "_spriteArr", Blanks<Sprite>("Background", 3));
			Add<Parallax>(Node("Parallax"), "_item", background, "_follow", camera.transform, "_speed", 0.5f);

			var settings = Node("Settings");
			// Setting skins and the TerrainManager hills share this Settings node.
			foreach (var id in new[] { SkinId.Default, SkinId.Night })
			{
				Add<SkinRenderer>(Node("Setting_" + id, settings.transform), "_skinType", SkinType.Setting, "_skinId", id);
			}

			// Eight materials, one per ground skin id. Every terrain prefab gets this same array.
			var materials = new[] { SkinId.Default, SkinId.Country, SkinId.Lava, SkinId.Beach, SkinId.Tron, SkinId.Space, SkinId.Snow, SkinId.Candy }
				.Select(id => new TerrainMaterial { SkinId = id, Material = new Material("Ground" + id) }).ToArray();
			// Each prefab is 12 units wide per dune, so Dunes is 24 wide. Ground.SurfaceY finds
			// the terrain whose span [x, x + width) holds the ball, so width decides where contact
			// is found.
			Add<EndlessTerrain>(Node("EndlessTerrain"),
				"_startingTerrainPrefab", TerrainPrefab("StartingTerrain", materials, 1, 6f, 6f),
				"_startingTerrainOffsetX", -2f,
				"_terrainPrefabs", new[] { TerrainPrefab("Dunes", materials, 2, 3f, 6f), TerrainPrefab("BigDune", materials, 1, 5f, 8f) },
				"_destroyMargin", 5f);

			// Score line, texts and the score keeping.
			var inGame = Node("InGameCanvas", null, typeof(RectTransform), typeof(Canvas));
			var scoreLine = Node("ScoreLine", null, typeof(SpriteRenderer));
			scoreLine.GetComponent<SpriteRenderer>().size = new Vector2(100, 0.1f);
			Add<ScoreLineFadeIn>(scoreLine);
			var scoring = Node("Scoring");
			Add<ScoreManager>(scoring, "_scoreText", Label("Score", inGame.transform, "0"));
			// It starts at alpha 0. ShowScoreIncrement fades it to 1 at once, holds it for 0.5 s,
			// then fades it out over 0.5 s.
			Add<ScoreIncrement>(scoring, "_text", Label("ScoreIncrement", inGame.transform, "", 0));
			// Allows up to 20 degrees between the velocities before and after landing, and up to
			// 0.3 of the speed lost, for example from 10 down to 7.
			Add<PerfectMonitor>(scoring, "_maxAngleForPerfect", 20f, "_maxSpeedLossForPerfect", 0.3f);
			// Scoring gets the two jump texts hidden at alpha 0, and multipliers 2 and 3 for high
			// and huge jumps.
			Add<Scoring>(scoring, "_minYForScoring", 9f, "_scoreLine", scoreLine, "_pointsPerJump", 1, "_highJumpMultiplier", 2, "_hugeJumpMultiplier", 3,
				"_scoreLineYIncrement", 0.5f, "_scoreLineMaxY", 3f, "liftThings", new GameObject[0],
				"_highJumpText", Label("HighJump", inGame.transform, "To the moon!", 0), "_hugeJumpText", Label("HugeJump", inGame.transform, "To the moon and beyond!", 0));
			var particles = Engine.Prefab(new GameObject("GetItemParticles"));
			Add<GetItemEffectPool>(Node("GetItemEffectPool"), "_GetItemParticles", Add<ParticleSystem>(particles, "duration", 0.5f));

			// Items, spawned ahead of the camera.
			var effect = Engine.Prefab(new GameObject("ItemEffect"));
			Add<ParticleSystem>(effect, "duration", 0.5f);
			Add<OneShotParticleSystem>(effect);
			Add<AudioSource>(effect);
			Add<ItemSound>(effect);
			var item = Engine.Prefab(new GameObject("Item"));
			Add<Rigidbody2D>(item, "gravityScale", 0f);
			// Ground.TouchItems compares the distance with the scaled ball radius plus this
			// unscaled radius. For a normal ball that is 0.5 + 0.5 = 1, so an item closer than 1
			// unit receives OnTriggerEnter2D.
			Add<CircleCollider2D>(item, "radius", 0.5f, "isTrigger", true);
			Add<SpriteRenderer>(item);
			Add<Item>(item, "speedVector", new Vector2(-2, 0), "rotateSpeed", 90f, "effectObject", effect, "point", 1);
			// As a child of the camera at (8, 5, -10), the spawner sits at world (8, 3, 0) and
			// moves with the camera.
			var spawner = Node("Spawner", camera.transform);
			spawner.transform.position = new Vector3(8, 3, 0);
			Add<Spawner>(spawner, "item", item, "container", Node("Items"), "anchorOffset", new Vector2(10, 4), "maxPool", 4);

			var gameSound = Add<GameSound>(Node("GameSound"), "ac", new AudioClip("Music"));

			// Game over screen with its buttons, and the shop.
			var shop = Node("Shop", null, typeof(RectTransform));
			var overScreen = Node("GameOver", null, typeof(RectTransform));
			var gameOver = Add<GameOver>(overScreen);
			var tapToPlay = Label("TapToPlay", inGame.transform, "Tap to play").gameObject;
			var game = Add<Game>(Node("Game"), "_playerController", ball.GetComponent<PlayerController>(), "_scoreManager", scoring.GetComponent<ScoreManager>(),
				"_inGameCanvas", inGame.GetComponent<Canvas>(), "_gameOver", gameOver, "_scoreLine", scoreLine, "_tapToPlay", tapToPlay);
			// After Game, whose Awake moves to the next sky and terrain variant.
			Add<TerrainManager>(Node("TerrainManager"), "terrains", new[] { Node("Hills0", settings.transform), Node("Hills1", settings.transform), Node("Hills2", settings.transform) });
			var revive = Button("Revive", overScreen.transform, gameOver.OnReviveButtonTriggered);
			Add<CanvasGroup>(revive.gameObject);
			// A toggle flips itself on a click, then calls its listener.
			Toggle soundToggle = null;
			// soundToggle is declared first so the lambda can refer to the toggle built in this
			// same statement. The lambda runs only on a click, after the assignment.
			soundToggle = Add<Toggle>(Button("Sound", overScreen.transform, () => { soundToggle.isOn = !soundToggle.isOn; gameOver.SetSound(); }).gameObject);
			// GameSound gets the same toggle that the GameOver button flips.
			Engine.Set(gameSound, "soundToggle", soundToggle);
			Button("Shop", overScreen.transform, () => shop.SetActive(true));
			// Both buttons are named Shop, so Program.FindButton, which takes the first match by
			// name, reaches only one of them.
			Button("Shop", tapToPlay.transform, () => shop.SetActive(true));
			RemoveAdsPurchase noAds = null;
			// The same declare-then-assign pattern lets the click lambda call Purchase on the
			// component built in this statement.
			noAds = Add<RemoveAdsPurchase>(Button("NoAds", overScreen.transform, () => noAds.Purchase()).gameObject, "_productId", "com.example.iap.noads");
			RestorePurchases restore = null;
			restore = Add<RestorePurchases>(Button("Restore", overScreen.transform, () => restore.Restore()).gameObject);
			Add<PurchaseDelegate>(Node("PurchaseDelegate"));
			// AppRater.Instance is read when the button is clicked, not when the scene is built.
			Button("Rate", overScreen.transform, () => AppRater.Instance.TryToShow());
			// Allows one revive with a 5-second window. Restart and SecondChance are built
			// switched off.
			Add<GameOver>(overScreen, "_scoreText", Label("GameOverScore", overScreen.transform, ""), "_bestScoreText", Label("GameOverBest", overScreen.transform, ""), "_maxRevivesAllowed", 1,
				"_rvButton", revive, "_rsButton", Button("Restart", overScreen.transform, gameOver.OnRestart, false),
				"_rvButtonCountdownText", Label("Countdown", revive.transform, ""), "_rvAvailabilityTime", 5,
				"_secondChanceRVButton", Button("SecondChance", overScreen.transform, gameOver.OnReviveButtonTriggered, false),
				"_secondChanceCountdownSlider", Add<Slider>(Node("SecondChanceSlider", overScreen.transform)));

			// There are four shop balls, each with Id equal to its index and a cost taken by that
			// index: Ball2 costs 10.
			var items = Enumerable.Range(0, 4).Select(i =>
			{
				var shopItem = Node("Ball" + i, shop.transform, typeof(RectTransform));
				return Add<BallItemShop>(shopItem, "Id", i, "cost", new[] { 0, 2, 10, 30 }[i], "Icon", Node("Icon", shopItem.transform), "Bg", Node("Locked", shopItem.transform));
			}).ToList();
			// Play, Home and Buy get empty listeners here, and ShopScreen receives the buttons
			// themselves as fields.
			var shopScreen = Add<ShopScreen>(shop, "lstItem", items, "lbTotalScore", Label("Gems", shop.transform, ""),
				"BtReplay", Button("Play", shop.transform, () => { }), "BtHome", Button("Home", shop.transform, () => { }), "BtBuy", Button("Buy", shop.transform, () => { }));
			foreach (var shopItem in items)
			{
				// Copying Id into a local gives each click lambda its own item's id.
				var id = shopItem.Id;
				Add<Button>(shopItem.gameObject).onClick.AddListener(() => shopScreen.UpdateItem(id));
			}
			// The shop is built active, then switched off. Either Shop button switches it back on.
			shop.SetActive(false);

			Add<FullScreenWorldCanvas>(Node("WorldCanvas", null, typeof(RectTransform), typeof(Canvas)), "_offsetXPercent", 0f, "_offsetYPercent", 0f);
		}

		/// <summary>
		/// Each phrase is a child of parent, holding a single English entry.
		/// </summary>
		private static void Phrase(GameObject parent, string name, string text)
		{
			Add<LeanPhrase>(Node(name, parent.transform)).Entries.Add(new LeanPhrase.Entry { Language = "English", Text = text });
		}

		/// <summary>
		/// The initializer sets the id and the selector sprite, and the two unlocking fields are
		/// private, so Engine.Set fills them by name.
		/// </summary>
		private static SkinAssets Assets(SkinId id, string phrase, string parameter)
		{
			var assets = new SkinAssets { Id = id, SkinSelectorSprite = new Sprite("Skin" + id) };
			Engine.Set(assets, "_localizedUnlockingPhrase", phrase);
			return Engine.Set(assets, "_localizedUnlockingParameterValue", parameter);
		}

		/// <summary>
		/// The prefab's width is 12 units per dune, and pointsPerDune is 48. The Edge child carries
		/// a SpriteMatcher.
		/// </summary>
		private static GameObject TerrainPrefab(string name, TerrainMaterial[] materials, int dunes, float minHeight, float maxHeight)
		{
			var prefab = Engine.Prefab(new GameObject(name));
			var renderer = Add<MeshRenderer>(prefab);
			Add<ZippyTerrain2D>(prefab, "width", 12f * dunes, "duneCount", dunes, "minDuneHeight", minHeight, "maxDuneHeight", maxHeight, "pointsPerDune", 48, "cacheMeshRenderer", renderer);
			Add<Terrain>(prefab, "_terrainMaterials", materials);
			var edge = Node("Edge", prefab.transform, typeof(SpriteRenderer));
			Add<SpriteMatcher>(edge);
			return prefab;
		}
	}
}
