// The host example: builds the scene of the game (shared scene-map) and its Resources prefabs with blank placeholder art,
// in place of the Unity editor's scene, which is not in the repository. Sizes and places marked "guess" are not fixed by the scripts.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Build creates every object the scripts find by tag, name or path, then the templates they load
/// by name. Engine.Load wakes only the roots present when it runs.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Layer numbers the scripts rely on: whatToHit becomes 1 &lt;&lt; 8 = 256, a mask of the
	/// platform layer alone, and Killable moves every killing part onto layer 4.
	/// </summary>
	public const int PLATFORM_LAYER = 8, PLAYER_LAYER = 9, ENEMY_LAYER = 4;

	/// <summary>
	/// Makes a named object with a RectTransform when rect is set, or only the default Transform
	/// otherwise; a null tag leaves the tag untouched, and layer defaults to 0.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, string tag = null, int layer = 0, bool rect = false)
	{
		var g = new GameObject(name, rect ? new[] { typeof(RectTransform) } : new Type[0]);
		// Passing false keeps local coordinates, so x and y count from the parent; the position is
		// written after parenting, always with z 0.
		if (parent != null) g.transform.SetParent(parent.transform, false);
		g.transform.localPosition = new Vector3(x, y, 0);
		if (tag != null) g.tag = tag;
		g.layer = layer;
		return g;
	}
	static GameObject UI(string name, GameObject parent, float x = 0, float y = 0) => Obj(name, parent, x, y, rect: true);
	static T Add<T>(GameObject g) where T : Component => g.AddComponent<T>();
	static Sprite Blank(string name) => new Sprite { name = name };

	/// <summary>
	/// Adds an Image tinted white at the given alpha; alpha 0 makes it start fully transparent, as
	/// the tutorial hints below do.
	/// </summary>
	static Image Img(GameObject g, float alpha = 1)
	{
		Image i = Add<Image>(g);
		i.sprite = Blank(g.name);
		i.color = new Color(1, 1, 1, alpha);
		return i;
	}
	static Text Txt(GameObject g, string text)
	{
		Text t = Add<Text>(g);
		t.text = text;
		return t;
	}
	/// <summary>
	/// Adds a collider of type T sized w by h, offset by (ox, oy) from the object's origin, and
	/// solid unless trigger is set.
	/// </summary>
	static T Box<T>(GameObject g, float w, float h, bool trigger = false, float ox = 0, float oy = 0) where T : Collider2D
	{
		T c = Add<T>(g);
		c.size = new Vector2(w, h);
		c.offset = new Vector2(ox, oy);
		c.isTrigger = trigger;
		return c;
	}
	static CircleCollider2D Circle(GameObject g, float r, bool trigger)
	{
		CircleCollider2D c = Add<CircleCollider2D>(g);
		c.radius = r;
		c.isTrigger = trigger;
		return c;
	}
	/// <summary>
	/// Kinematic with gravity scale 0, so physics neither pushes it nor pulls it down and it moves
	/// only when code moves it.
	/// </summary>
	static Rigidbody2D Kinematic(GameObject g)
	{
		Rigidbody2D rb = Add<Rigidbody2D>(g);
		rb.isKinematic = true;
		rb.gravityScale = 0;
		return rb;
	}
	/// <summary>
	/// Each sound gets its own child object and a silent mono clip of seconds * 44100 samples at
	/// 44100 Hz; 1 second gives 44100 samples, which reads back as a length of 1.
	/// </summary>
	static AudioSource Sound(GameObject parent, string name, float seconds)
	{
		AudioSource a = Add<AudioSource>(Obj(name, parent));
		a.clip = AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
		return a;
	}
	/// <summary>
	/// Registers a template under the name scripts pass to Resources.Load, as EEE_KILL.callSkull
	/// does with Skull.
	/// </summary>
	static void Asset(string name, GameObject g) => Resources.Register(name, g);

	public static void Build()
	{
		// Obj always writes z 0, so the camera is placed again at z -10, ten units back from the
		// plane the objects sit on.
		GameObject cam = Obj("Main Camera", null, -1.5f, 0, "MainCamera");
		cam.transform.position = new Vector3(-1.5f, 0, -10);
		Add<Camera>(cam);
		Add<CameraController>(cam);

		GameObject world = Obj("World", null, 0, 0, "WG");
		WorldEmulation worldEmulation = Add<WorldEmulation>(world);

		// Made before the player because Player hands this template to EyeBlusterPoolScript.
		GameObject eyeBluster = EyeBlusterPrefab();
		GameObject player = Player(eyeBluster);
		Add<SpriteRenderer>(Obj("PlayerInternalExplosionBlow"));

		// the start platform under the player (guess: long enough to reach the first generated chunk)
		Box<BoxCollider2D>(Obj("StartPlatform", null, 3, -4.727f, "Platform", PLATFORM_LAYER), 34, 1);

		// MainMenu wires buttons to the player and GameOverAlpha to the WorldEmulation, so both
		// must exist before it runs.
		MainMenu(player, worldEmulation);

		// Four parallax layers, each of two copies 40 units apart; each copy has a PlayPass marker
		// 20 units in, halfway across.
		string[] names = { "First", "Second", "Third", "Fourth" };
		for (int i = 0; i < names.Length; i++)
		{
			GameObject a = Obj("Background" + names[i] + "1", null, 0, 0), b = Obj("Background" + names[i] + "2", null, 40, 0);
			foreach (GameObject g in new[] { a, b })
			{
				Add<SpriteRenderer>(g).sprite = Blank(g.name);
				Obj("PlayPass", g, 20, 0);
				BackgroundMove bm = Add<BackgroundMove>(g);
				// Falls by 0.2 per layer: 0.8, 0.6, 0.4 and 0.2 for First to Fourth. Each copy
				// names the other as OtherPart.
				bm.ParallaxCoef = 0.8f - 0.2f * i;
				bm.OtherPart = g == a ? b : a;
			}
		}

		// Two ceiling pieces at y 6 with 20 by 1 colliders, centred at x 0 and 20, so their edges
		// meet at x 10; each holds a KeyPoint at its centre.
		GameObject ceilFirst = Obj("CeilFirst", null, 0, 6, "Ceil"), ceilSecond = Obj("CeilSecond", null, 20, 6, "Ceil");
		foreach (GameObject g in new[] { ceilFirst, ceilSecond })
		{
			Box<BoxCollider2D>(g, 20, 1);
			Obj("KeyPoint", g);
		}
		Add<FirstCeilManager>(ceilFirst);
		Add<SecondCeilManager>(ceilSecond);

		// Three silent 10-second sources for the menu and two game tracks.
		GameObject music = Obj("Music");
		MusicScript ms = Add<MusicScript>(music);
		ms.Menu = Sound(music, "Menu", 10);
		ms.Music1 = Sound(music, "Music1", 10);
		ms.Music2 = Sound(music, "Music2", 10);

		Add<EventSystem>(Obj("EventSystem"));
		Add<DebugLogConsile>(Obj("DebugConsole"));

		Prefabs();
	}

	/// <summary>
	/// A dynamic body of mass 5 at gravity scale 0.7, with animated body parts, death effects and
	/// eight sounds wired into PlayerController.
	/// </summary>
	static GameObject Player(GameObject eyeBluster)
	{
		GameObject player = Obj("Player", null, -2.25f, -3.76f, "Player", PLAYER_LAYER);
		Rigidbody2D rb = Add<Rigidbody2D>(player);
		rb.mass = 5;
		rb.gravityScale = 0.7f;
		// A polygon collider sized 1.0 by 0.934 through Box, shifted 0.3 right of the player's
		// origin.
		Box<PolygonCollider2D>(player, 1.0f, 0.934f, false, 0.3f);
		PlayerController pc = Add<PlayerController>(player);
		pc.whatToHit = 1 << PLATFORM_LAYER;
		Add<BonusSystemPlayer>(player);
		Add<EyeBlusterPoolScript>(player).EyeBlusterPrefab = eyeBluster;
		Add<Tutorial>(player);

		foreach (string part in new[] { "SawCutting", "Fire", "ElectricityDeath", "SpearDeath", "InternalExlosion", "EnemyShipDeath" })
			Add<Animator>(Obj(part, player));
		// FlipperMain parents the legs, body, face and teeth, so they share one transform under
		// the player's.
		GameObject flipper = Obj("FlipperMain", player);
		Add<Animator>(flipper);
		Add<Animator>(Obj("ForegroundLegs", flipper));
		Add<Animator>(Obj("BackgroundLegs", flipper));
		GameObject flyBody = Obj("FlyBodyRot", flipper);
		Add<Animator>(flyBody);
		Add<FlyBodyRot>(flyBody);
		Add<SpriteRenderer>(Obj("FlyBodyStaticRot", flipper)).enabled = false;
		GameObject face = Obj("RunFaceAn", flipper);
		Add<Animator>(face);
		Add<RunFaceAn>(face);
		GameObject teeth1 = Obj("TeethCollision1", flipper), teeth2 = Obj("TeethCollision2", flipper);
		Add<Animator>(teeth1);
		Add<TeethCollision1>(teeth1);
		Add<Animator>(teeth2);
		Add<TeethCollision2>(teeth2);
		Obj("EyeBlusterStartPos", player, 1.0f, 0.1f);

		GameObject sounds = Obj("Sounds", player);
		pc.SawCuttingDeathSound = Sound(sounds, "SawCuttingDeathSound", 1);
		pc.ElectricityDeathSound = Sound(sounds, "ElectricityDeathSound", 1);
		pc.SpearDeathSound = Sound(sounds, "SpearDeathSound", 1);
		pc.ThornEnemyDeathSound = Sound(sounds, "ThornEnemyDeathSound", 1);
		pc.WaveEnemyDeathSound = Sound(sounds, "WaveEnemyDeathSound", 1);
		pc.BonusSound = Sound(sounds, "BonusSound", 1);
		pc.Laser = Sound(sounds, "Laser", 1);
		pc.EnergyWave = Sound(sounds, "EnergyWave", 1);
		return player;
	}

	static void MainMenu(GameObject player, WorldEmulation worldEmulation)
	{
		// Tagged Menu: EEE_KILL.callSkull finds this object by tag and then the path
		// ScreenComponentsCanvas_/LenText_, so those names must stay.
		GameObject menu = Obj("Main menu", null, 0, 0, "Menu");
		Add<GameScreenMenuController>(menu);
		MainMenuAlphaScript alpha = Add<MainMenuAlphaScript>(menu);
		Add<SetScore>(menu);
		Add<IAD>(menu);
		Add<MainMenuPause>(menu);

		GameObject canvas = UI("MainMenuCanvas", menu);
		Add<Canvas>(canvas);
		Add<CanvasGroup>(canvas);
		GameObject play = UI("PlayButton", canvas, 0, -1);
		Img(play);
		Add<Button>(play);
		Buttonlocalization bl = Add<Buttonlocalization>(play);
		bl.minMaxAnchor = 0.3f;
		GameObject playLabel = UI("PlayText", play);
		Txt(playLabel, "Play");
		// The label starts as English; str_ and str_2 hold the Russian and Chinese texts, whose
		// fonts Prefabs registers as Font_Rus and Font_Ch.
		Localization playText = Add<Localization>(playLabel);
		playText.str_ = "Играть";
		playText.str_2 = "开始";
		alpha.buttons = new[] { play };
		GameObject tutorialPanel = UI("TutorialPanel", canvas);
		Img(tutorialPanel);
		Add<FirstTouchPanel>(tutorialPanel);
		GameObject aboutImage = UI("AboutImage", canvas, -5, -4);
		Img(aboutImage);
		GameObject about = UI("AboutButton", aboutImage);
		Add<Button>(about);
		Add<AboutButton>(about);
		GameObject sound = UI("SoundImage", canvas, -3, -4);
		Img(sound);
		Add<Button>(UI("SoundButton", UI("Sound", sound)));
		GameObject ads = UI("ADSImage", canvas, 3, -4);
		Img(ads);
		GameObject adsButton = UI("ADSButton", ads);
		Add<Button>(adsButton);
		Add<ADSButton>(adsButton);
		GameObject gc = UI("GameCenterImage", canvas, 5, -4);
		Img(gc);
		Img(UI("Leaderboard", gc));
		GameObject gcButton = UI("GameCenterButton", gc);
		Add<Button>(gcButton);
		Add<GameCenterButton>(gcButton);
		Add<GameCenter>(gcButton);
		GameObject title = UI("title", canvas, 0, 2);
		Img(title);
		Add<Animator>(title);
		Add<GameNameLocalization>(title).spr = Blank("title_ch");
		Add<SetGameNameX>(title);
		GameObject tutorialText = UI("TutorialText", canvas);
		Txt(tutorialText, "");
		Add<TutorialText>(tutorialText);

		// Built inactive with its CanvasGroup at alpha 0. Engine.Activate skips inactive children
		// and the frame loop walks only active objects, so none of its scripts wake, start or
		// update until it is activated.
		GameObject screen = UI("ScreenComponentsCanvas_", menu);
		screen.SetActive(false);
		Add<Canvas>(screen);
		Add<CanvasGroup>(screen).alpha = 0;
		Add<Canvas_>(screen);
		// Score, length and time texts, each written through its own SetText_, which
		// TimerCounterInTimerMode on TimeText_ fetches. EEE_KILL aims skulls at LenText_'s
		// RectTransform.
		GameObject score = UI("ScoreText_", screen, -6, 4.5f), len = UI("LenText_", screen, -6, 4), time = UI("TimeText_", screen, 6, 4);
		foreach (GameObject g in new[] { score, len, time })
		{
			Txt(g, "");
			Add<SetText_>(g);
		}
		Add<Animator>(len);
		Add<TimerCounterInTimerMode>(time);
		GameObject balloon = UI("BalloonButton_", screen, 6, -4);
		Img(balloon);
		Add<BalloonButton_>(balloon);
		GameObject indicator = UI("Indicator", screen, -6, 3);
		Img(indicator);
		Add<Animator>(indicator);
		Add<Indicator>(indicator);
		GameObject lives = UI("LiveText", UI("LiveImage", indicator));
		Txt(lives, "0");
		Add<SetText_>(lives);
		// Bang and fly hints, three images each, all fully transparent, and each with its own
		// HintsAlphaChange.
		GameObject bang = UI("BangTutorial", screen), fly = UI("FlyTutorial", screen);
		GameObject splash = UI("SplashIm", bang), cloud = UI("CloudIm", fly);
		foreach (GameObject g in new[] { UI("BangIm", bang), splash, UI("str_bang", splash), UI("FlyIm", fly), cloud, UI("str_fly", cloud) })
		{
			Img(g, 0);
			Add<HintsAlphaChange>(g);
		}
		GameObject wrooom = UI("WrooomIndicator", screen), lowFuel = UI("LowFuelIndicator", screen);
		Add<Animator>(wrooom);
		Add<WrooomAnim>(wrooom);
		Add<Animator>(lowFuel);
		Add<LowFuelAnim>(lowFuel);
		GameObject jet = UI("JetPackButton", screen, -6, -4), fire = UI("BlusterButton", screen, 4, -4);
		Img(jet);
		Add<JetPackButton>(jet).PlayerObj = player;
		Img(fire);
		Add<BlusterButton>(fire).PlayerObj = player;

		// Also built inactive; GameOverAlpha gets both score texts, starting at 0, and the world's
		// WorldEmulation.
		GameObject over = UI("GameOverMenuCanvas", menu);
		over.SetActive(false);
		Add<Canvas>(over);
		Add<CanvasGroup>(over);
		Add<GameOverToCameraMove>(over);
		GameOverAlpha goa = Add<GameOverAlpha>(over);
		goa.score = Txt(UI("ScoreNum", over, 0, 1), "0");
		goa.bestScore = Txt(UI("BestNum", over, 0, 0), "0");
		goa.myWorldEmulation = worldEmulation;
		GameObject table = UI("GameOverScoreTable", over, 0, 2);
		Img(table);
		Add<GameOverAnimateTable>(table);
		GameObject replay = UI("Replay_button", over, -2, -2), home = UI("Home_button", over, 2, -2);
		GameObject shopTable = UI("ShopTable", over), star = UI("StarButton", over, 0, -3);
		// ReplayButton, TableButton and StarButton go on three of these; the Home button gets no
		// script.
		foreach (GameObject b in new[] { replay, home, shopTable, star }) Add<Button>(b);
		Add<ReplayButton>(replay);
		Add<TableButton>(shopTable);
		Add<StarButton>(star);
		GameObject shop = UI("ShopButton", UI("ShopHolder", over));
		Add<Button>(shop);
		Add<CallShopButton>(shop);
	}

	/// <summary>
	/// The template for the pooled projectile: a kinematic 0.6 by 0.2 trigger with three inactive
	/// children. Removed from Engine.roots, so the frame loop, which walks only roots, never runs
	/// it; MarkAsset flags it and its children.
	/// </summary>
	static GameObject EyeBlusterPrefab()
	{
		GameObject g = Obj("EyeBluster");
		Add<SpriteRenderer>(g);
		Add<Animator>(g);
		Kinematic(g);
		Box<BoxCollider2D>(g, 0.6f, 0.2f, true);
		Add<EyeBluster>(g);
		foreach (string part in new[] { "1", "2", "3" }) Obj(part, g).SetActive(false);
		Engine.roots.Remove(g);
		Engine.MarkAsset(g);
		return g;
	}

	/// <summary>
	/// Gives a part an EnemyKill with its own Animator and a link to the holder's EEE_KILL. The
	/// part must sit under that holder for EEE_KILL.rest to reach it through
	/// GetComponentsInChildren.
	/// </summary>
	static EnemyKill Killable(GameObject g, EEE_KILL root)
	{
		g.layer = ENEMY_LAYER;
		EnemyKill ek = Add<EnemyKill>(g);
		ek.anim = Add<Animator>(g);
		ek.eeekill = root;
		return ek;
	}

	/// <summary>
	/// Builds the enemies, bonuses, black hole, platforms and UI pieces, and registers each under
	/// the name the scripts load it by; the two fonts come last.
	/// </summary>
	static void Prefabs()
	{
		// enemy 1: thorn ship; its thorns kill, its head plate can be landed on
		GameObject e1 = Obj("Enemy1Holder", null, 0, 0, "EnemyBigThorn");
		EEE_KILL k1 = Add<EEE_KILL>(e1);
		GameObject thorn = Obj("Thorn", e1);
		Box<BoxCollider2D>(thorn, 1.2f, 1.2f);
		Kinematic(thorn);
		Add<Enemy2Pins>(thorn);
		// The thorn's EnemyKill also gets the E1_K that switches the thorn's collider off and on.
		Killable(thorn, k1).e1 = Add<E1_K>(thorn);
		GameObject head = Obj("Head", e1, 0, 0.75f, "EnemyBigThorn");
		Box<BoxCollider2D>(head, 1.2f, 0.3f);
		Add<EnemyThorCircle>(head);
		Asset("Enemy1Holder", e1);

		// enemy 2: swinging pins
		GameObject e2 = Obj("Enemy2Holder", null, 0, 0, "EnemyBigThorn");
		EEE_KILL k2 = Add<EEE_KILL>(e2);
		for (int i = 0; i < 3; i++)
		{
			// Pin1 to Pin3 at x -0.6, 0 and 0.6, from 0.6 * (i - 1).
			GameObject pin = Obj("Pin" + (i + 1), e2, 0.6f * (i - 1), 0);
			Box<BoxCollider2D>(pin, 0.4f, 1.2f);
			Kinematic(pin);
			Add<Enemy2Pins>(pin);
			Killable(pin, k2);
		}
		Asset("Enemy2Holder", e2);

		// enemy 3: saw
		GameObject e3 = Obj("Enemy3Holder");
		GameObject saw = Obj("Saw", e3, 0, 0, "EnemySaw");
		Circle(saw, 0.6f, true);
		Rigidbody2D sawBody = Kinematic(saw);
		Enemy3Behaviour sawBehaviour = Add<Enemy3Behaviour>(saw);
		// The holder's EEE_KILL is added inline; the saw's EnemyKill then gets the saw's body and
		// behaviour.
		EnemyKill sawKill = Killable(saw, Add<EEE_KILL>(e3));
		sawKill.en3RB = sawBody;
		sawKill.sbs = sawBehaviour;
		Asset("Enemy3Holder", e3);

		// enemy 6: electricity
		GameObject e6 = Obj("Enemy6Holder");
		GameObject spark = Obj("Electricity", e6, 0, 0, "EnemyElectricity");
		Box<BoxCollider2D>(spark, 0.6f, 2, true);
		Kinematic(spark);
		Killable(spark, Add<EEE_KILL>(e6));
		Asset("Enemy6Holder", e6);

		// enemy 4: turning ship with lights
		GameObject e4 = Obj("Enemy4Holder", null, 0, 0, "EnemyBigThorn");
		Kinematic(e4);
		Add<Animator>(e4);
		Box<BoxCollider2D>(e4, 1.5f, 0.5f);
		Add<Enemy4Behaviour>(e4);
		Asset("Enemy4Holder", e4);

		// enemy 5: wave with flickering wind parts
		GameObject e5 = Obj("Enemy5Holder", null, 0, 0, "EnemyWave");
		Kinematic(e5);
		Box<BoxCollider2D>(e5, 1, 1);
		Add<Enemy5Behaviour>(e5);
		var winds = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			winds[i] = Obj("Wind" + (i + 1), e5);
			Add<SpriteRenderer>(winds[i]);
			winds[i].SetActive(false);
		}
		Add<Enemy5AnimatorDisplacement>(e5).go = winds;
		Asset("Enemy5Holder", e5);

		foreach (string name in new[] { "Bonus", "LiveStar" })
		{
			GameObject b = Obj(name, null, 0, 0, name);
			Add<SpriteRenderer>(b);
			Circle(b, 0.3f, true);
			Kinematic(b);
			Add<Animator>(b);
			Add<BonusBehaviour>(b);
			Asset(name, b);
		}

		// An outer trigger of radius 2.5 around a core of radius 0.4 tagged BlackHole, plus an
		// empty CenterForPlayer marker.
		GameObject hole = Obj("BlackHole");
		GameObject outPart = Obj("OutPart", hole);
		Kinematic(outPart);
		Circle(outPart, 2.5f, true);
		Add<OutPartBlackHole>(outPart);
		Obj("CenterForPlayer", hole);
		GameObject core = Obj("Core", hole, 0, 0, "BlackHole");
		Circle(core, 0.4f, true);
		Add<Enemy7Behawiour>(core);
		Asset("BlackHole", hole);

		// platforms (guess: widths; spears on all but the first; meteors over two)
		float[] widths = { 6, 5, 4, 4, 5, 3 };
		for (int i = 0; i < widths.Length; i++)
		{
			GameObject p = Obj("Platform_" + i, null, 0, 0, "Platform", PLATFORM_LAYER);
			Add<SpriteRenderer>(p);
			Box<BoxCollider2D>(p, widths[i], 1);
			if (i > 0)
			{
				// Half a unit in from the right edge: x is 2.0 for width 5 and 1.5 for width 4;
				// the blood under it stays inactive.
				GameObject spear = Obj("Spear", p, widths[i] / 2 - 0.5f, 0.75f, "PlatformSpear");
				Box<BoxCollider2D>(spear, 0.4f, 0.5f, true);
				GameObject blood = Obj("Blood", spear);
				Add<Animator>(blood);
				blood.SetActive(false);
			}
			if (i == 3 || i == 5)
			{
				GameObject meteor = Obj("Meteor", p, 0, 2.5f);
				Add<SpriteRenderer>(meteor);
				Kinematic(meteor);
				MeteorsMovement mm = Add<MeteorsMovement>(meteor);
				mm.VelCoefMinRange = 0.5f;
				mm.VelCoefMaxRange = 1.5f;
				mm.RotateCoefMinRange = 0.1f;
				mm.RotateCoefMaxRange = 0.5f;
				mm.isMeteorMove = true;
				mm.isMeteorRotate = true;
			}
			// Every platform gets ResetMeteors, the four without a meteor included.
			Add<ResetMeteors>(p);
			Asset("Platform_" + i, p);
		}

		GameObject pause = Obj("PauseText", null, 0, 0, rect: true);
		Txt(pause, "Pause");
		Add<MenuPauseScript>(pause);
		Asset("PauseText", pause);

		GameObject shop = Obj("ShopPanel", null, 0, 0, rect: true);
		Add<Animator>(shop);
		GameObject panel = UI("Panel", shop);
		Img(panel);
		Add<GameOverAnimateTable>(panel);
		GameObject sweet = UI("ScoreSweet", shop);
		Add<Animator>(sweet);
		Add<ScoreSweet>(sweet);
		Txt(UI("SweetText", sweet), "");
		GameObject gold = UI("GoldPanel", shop);
		Txt(UI("CostTextRope", gold), "");
		Txt(UI("CostTextBubble", gold), "");
		Add<ShopTableActions>(shop);
		Asset("ShopPanel", shop);

		GameObject aboutCanvas = Obj("AboutMenuCanvas", null, 0, 0, rect: true);
		Add<AboutToCameraMove>(aboutCanvas);
		GameObject background = UI("Background", aboutCanvas);
		Img(background);
		Add<Button>(background);
		Add<CloseMenuByAboutFon>(background);
		GameObject aboutPanel = UI("AboutPanel", aboutCanvas);
		Img(aboutPanel);
		Add<Animator>(aboutPanel);
		Add<AboutTableRemover>(aboutPanel);
		Asset("AboutMenuCanvas", aboutCanvas);

		// ShowAndHidePlatformBonus writes "+score" into the Text on its own object, so Txt must
		// add one here.
		GameObject bonusText = Obj("PlatformBonusText", null, 0, 0, rect: true);
		Txt(bonusText, "");
		Add<ShowAndHidePlatformBonus>(bonusText);
		Asset("PlatformBonusText", bonusText);

		GameObject redLine = Obj("RedLine");
		Add<SpriteRenderer>(redLine);
		// RedLineBehaviour.lenText writes to the first Text found in its children, this RecordText
		// 4 units above the line.
		Txt(Obj("RecordText", redLine, 0, 4, rect: true), "");
		Add<RedLineBehaviour>(redLine);
		Asset("RedLine", redLine);

		// Loaded by EEE_KILL.callSkull, which calls setMovePoint on this SkullBehawiour.
		GameObject skull = Obj("Skull");
		Add<SpriteRenderer>(skull);
		Add<SkullBehawiour>(skull);
		Asset("Skull", skull);

		Resources.Register("Font_Rus", new Font("Font_Rus"));
		Resources.Register("Font_Ch", new Font("Font_Ch"));
	}
}
