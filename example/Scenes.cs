// The game's scenes, built in code from the game's own classes with the field values the scene
// files would hold: 0 the splash, 1 the map with the game inside it, 2 the exit scene (and any
// other number), 3 the older start menu with its own game, 4 the older playground.
// Sprites, clips, sounds and texts are blank placeholders.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each Build call fills only the static fields of the scene it builds and clears none of the
/// others. After a scene switch, a field for a scene not built this time still holds what an
/// earlier build put there.
/// </summary>
public static class Scenes
{
	// Scene 1's main parts, for the status line and the tests.
	public static MapScript Map;
	public static MapLevelinfo LevelInfo;
	public static UseCokieBeforeLevel PowerChoice;
	public static PowerUpMeny PowerShop;
	public static DaimondShop DiamondShop;
	public static QuitOptionHAndler Quit;
	public static LevelDoneScreen LevelDone;
	public static LoadLevel Game;
	public static WinScreen Win;
	public static PauseScreen Pause;
	public static GUIHandler Gui;
	/// <summary>The first world's two sublevels.</summary>
	public static List<LevelInfo> Sublevels;
	// Scene 3's start menu and scene 4's ball.
	public static StartMeny StartMenu;
	/// <summary>
	/// Set only when scene 4 is built; Program's status line reads it alongside the other scene
	/// fields.
	/// </summary>
	public static Player Ball;

	/// <summary>
	/// Takes the scene number the engine asks for. Scenes 0, 1, 3 and 4 have their own builders,
	/// and every other number, negative ones included, builds the exit scene.
	/// </summary>
	public static void Build(int level)
	{
		if (level == 0)
			Make.Sprite("Logo", null, 512, 384).gameObject.AddComponent<FeadIn>();
		else if (level == 1)
			BuildMap();
		else if (level == 3)
			BuildStartMenu();
		else if (level == 4)
			BuildPlayground();
		else
			new GameObject("Exit").AddComponent<ExitGameScene>();
	}

	/// <summary>
	/// Managers come first because the map, the panels and the game all take components from them.
	/// The game is built near the end because the third world's sublevels read its hero and camera
	/// while they are made.
	/// </summary>
	static void BuildMap()
	{
		// Shared parts, alive while the map or the game is up.
		GameObject managers = BuildManagers();
		SoundEffectPlayer sfp = managers.GetComponent<SoundEffectPlayer>();
		MusikPlayer mp = managers.GetComponent<MusikPlayer>();
		CenterScore score = managers.GetComponent<CenterScore>();

		// The map camera and the screens that move with it.
		GameObject camObj = Make.Obj("MapCamera");
		camObj.tag = "MainCamera";
		Camera cam = camObj.AddComponent<Camera>();
		camObj.AddComponent<tk2dCamera>();
		MapMovment movment = camObj.AddComponent<MapMovment>();
		movment.Bounds = new Vector4(-400, 600, -300, 300);
		movment.enabled = false;
		// Everything parented to this transform is a child of the map camera, so the panels, signs
		// and edge strips follow the camera as it moves.
		Transform ui = camObj.transform;

		// The map and its pins, made from GetLevelPrefab markers named 1, 2, 3.
		GameObject pin = Make.Button("Pin", null, 0, 0, 70, 70, 0).gameObject;
		MapLevelButtonInfo pinInfo = pin.AddComponent<MapLevelButtonInfo>();
		pinInfo.sprite = pin.GetComponent<tk2dSprite>();
		pinInfo.counter = Make.Digits("Number", pin.transform, 0, -40);
		Engine.MakePrefab(pin);
		Map = Make.Add<MapScript>(null, "Map");
		GameObject steve = Make.Sprite("Steve", Map.transform).gameObject;
		// Marker positions, one row per marker: the first at 400, 300, the second at 600, 420 and
		// the third at 800, 300.
		float[,] pins = { { 400, 300 }, { 600, 420 }, { 800, 300 } };
		for (int i = 0; i < 3; i++)
		{
			// Markers are named 1 to 3, from i + 1.
			GetLevelPrefab marker = Make.Sprite("" + (i + 1), Map.transform, pins[i, 0], pins[i, 1]).gameObject.AddComponent<GetLevelPrefab>();
			marker.Prefab = pinInfo;
			// Each marker differs in one setting. Only the first has UnlockPower 1, only the
			// second needs a score of 2500, and only the third has NeedPowerToPlay 1; the rest get
			// -1 or 0.
			marker.UnlockPower = i == 0 ? 1 : -1;
			marker.ScoreNeeded = i == 1 ? 2500 : 0;
			marker.NeedPowerToPlay = i == 2 ? 1 : -1;
		}
		movment.Steve = steve;
		Map.SteveImg = steve;
		Map.SEP = sfp;
		Map.MP = mp;
		Map.Cam = cam;
		Map.feed = Make.Fade("Fade", ui);
		Map.adMob = Make.Add<AdMobPluginDemoScript>(null, "AdMob");
		Map.helpShow = Make.Add<ShowHelp>(ui, "Help", 512, 600);
		Map.OpenShop = Make.Button("OpenShop", ui, 950, 700, 80, 80, 0);

		// The worlds: the first plays the two plain sublevels; the second and third get theirs once
		// the game is built, since the third's followers watch its hero and camera.
		Sublevels = new List<LevelInfo> { Sublevel("Level1", 400, 325, 700, 420), Sublevel("Level2", 470, 370, 700, 420) };
		LevelsList worlds = Make.Add<LevelsList>(null, "Worlds");
		worlds.levels = new LevelList[3];
		for (int i = 0; i < 3; i++)
		{
			LevelList list = Make.Add<LevelList>(worlds.transform, "World" + (i + 1));
			// Each world gets its own copy of the list, so changing one world's list leaves the
			// others alone. At first, all three hold the same LevelInfo objects.
			list.Levels = new List<LevelInfo>(Sublevels);
			list.LevelScoreId = i;
			// Traced over i: world 1 uses background 1, costs 0 and takes 2 stamina; world 2 uses
			// background 2, costs 2 and takes 2 stamina; world 3 uses background 1, costs 0 and
			// takes 3 stamina.
			list.BackGroundUse = i == 1 ? 2 : 1;
			list.CostToUnlock = i == 1 ? 2 : 0;
			list.StaminaCost = i == 2 ? 3 : 2;
			worlds.levels[i] = list;
		}

		// The level info panel.
		LevelInfo = Make.Add<MapLevelinfo>(ui, "LevelInfo");
		Make.Anim(LevelInfo.gameObject, "LevelInfoIn", 0.3f, "ScaleUp", 0.3f);
		Transform panel = LevelInfo.transform;
		LevelInfo.m_MapScript = Map;
		LevelInfo.levels = worlds;
		LevelInfo.ScreenButton = Make.Button("Panel", panel, 170, 200, 340, 320, 0);
		LevelInfo.StartButton = Make.Button("Start", panel, 170, 90, 140, 60, 0);
		// Index 0 is the left arrow at x 50 and index 1 the right one at x 290.
		LevelInfo.nextbutton = new[] { Make.Button("Prev", panel, 50, 250, 50, 50, 0), Make.Button("Next", panel, 290, 250, 50, 50, 0) };
		LevelInfo.texts = new List<tk2dTextMesh>();
		// Four info lines stacked 25 apart from the top, at y 330, 305, 280 and 255.
		for (int i = 0; i < 4; i++)
			LevelInfo.texts.Add(Make.Text("Info" + i, panel, 170, 330 - 25 * i));
		LevelInfo.PlayObject = Make.Obj("Play", panel, 170, 90);
		LevelInfo.LockedObject = Make.Obj("Locked", panel, 170, 90);
		LevelInfo.diamanter = Make.Digits("UnlockCost", LevelInfo.LockedObject.transform, 0, 0);
		LevelInfo.fead = Make.Fade("LockFade", panel);
		LevelInfo.ScoreNeed = Make.Text("ScoreNeed", panel, 170, 140);
		LevelInfo.ScoreTexto = Make.Text("ScoreNeedLabel", panel, 100, 140, "Need");
		LevelInfo.LowDaimondSign = Make.Add<ShowSign>(ui, "LowDiamondSign", 512, 384);
		LevelInfo.LowStaminaSign = Make.Add<ShowSign>(ui, "LowStaminaSign", 512, 384);
		// The panel and both of its signs start switched off. The status line lists the panel only
		// while it is active and its Showing flag is set.
		LevelInfo.gameObject.SetActive(false);
		LevelInfo.LowDaimondSign.gameObject.SetActive(false);
		LevelInfo.LowStaminaSign.gameObject.SetActive(false);
		Map.m_mapLevelInfo = LevelInfo;

		// The power-up choice before a level.
		PowerChoice = Make.Add<UseCokieBeforeLevel>(ui, "PowerChoice");
		LevelInfo.useKokie = PowerChoice;
		PowerChoice.all = Make.Obj("Choice", PowerChoice.transform);
		PowerChoice.kakors = new List<KSimpleButton>();
		PowerChoice.counter = new List<UpperDiamants>();
		PowerChoice.sprites = new List<tk2dSprite>();
		for (int i = 0; i < 4; i++)
		{
			// Four power buttons 120 apart, at x 300, 420, 540 and 660, all answering only on
			// layer 25, each with a count 50 below it.
			KSimpleButton k = Make.Button("Power" + i, PowerChoice.all.transform, 300 + 120 * i, 420, 80, 80, 25);
			PowerChoice.kakors.Add(k);
			PowerChoice.counter.Add(Make.Digits("Count", k.transform, 0, -50));
		}
		PowerChoice.kakText = Make.Text("PowerText", PowerChoice.all.transform, 512, 520);
		PowerChoice.doneButton = Make.Button("Done", PowerChoice.all.transform, 450, 250, 100, 60, 25);
		PowerChoice.BackButton = Make.Button("Back", PowerChoice.all.transform, 600, 250, 100, 60, 25);
		// The second page starts off. Its four sprites share one spot, and the Get more text sits
		// on the Play button's spot.
		PowerChoice.NeedToUse = Make.Obj("NeedPower", PowerChoice.transform, 0, 0, false);
		Transform need = PowerChoice.NeedToUse.transform;
		for (int i = 0; i < 4; i++)
			PowerChoice.sprites.Add(Make.Sprite("NeedPower" + i, need, 512, 420));
		PowerChoice.Play2 = Make.Button("Play", need, 450, 300, 100, 60, 25);
		PowerChoice.Back2 = Make.Button("Back", need, 600, 300, 100, 60, 25);
		PowerChoice.GetMoreText = Make.Text("GetMore", need, 450, 300, "Get more");
		PowerChoice.diamanter = Make.Digits("NeedCount", need, 512, 360);
		PowerChoice.power = Make.Text("PowerName", need, 512, 500);

		// Continue a level in progress.
		ContinueLevelObj cont = Make.Add<ContinueLevelObj>(ui, "Continue");
		cont.Obj = Make.Obj("ContinueSign", cont.transform);
		Make.Anim(cont.Obj, "ContinueIn", 0.5f);
		// Both answer on layers 0 and 2, where the map's pins and panel buttons pass layer 0
		// alone.
		cont.ContinueButton = Make.Button("Continue", cont.Obj.transform, 450, 384, 100, 60, 0, 2);
		cont.ReturnButton = Make.Button("Return", cont.Obj.transform, 600, 384, 100, 60, 0, 2);
		cont.OutSideCheck = Make.Obj("OutSide", cont.transform);
		Map.ContinueLevel = cont;

		// Hearts, diamonds and timers on the map.
		HartLine hearts = Make.Add<HartLine>(ui, "Hearts", 20, 730);
		Heart(hearts);
		HartCalc calc = Make.Add<HartCalc>(ui, "HeartCount", 200, 730);
		calc.CS = score;
		calc.totalCounter = Make.Digits("Total", calc.transform, 60, 0);
		calc.currentCounter = Make.Digits("Current", calc.transform, 0, 0);
		// The countdown's digits carry TimeLeftTillNext, whose text object starts switched off
		// just below them.
		Make.Digits("TimeLeft", ui, 350, 730).gameObject.AddComponent<TimeLeftTillNext>().text = Make.Obj("TimeLeftText", ui, 350, 700, false);
		// Four digits for diamonds, where the other counters here use the default three.
		score.DiamantNr = Make.Digits("Diamonds", ui, 600, 730, 4);
		score.textsToUse = Make.Text("ScoreText", ui, 700, 730);
		score.showDaimonds = Make.Add<AddDaimondShow>(ui, "AddDiamonds", 600, 690);
		// The text mesh and the Show animation go on the same object as AddDaimondShow itself.
		score.showDaimonds.textmesh = score.showDaimonds.gameObject.AddComponent<tk2dTextMesh>();
		score.showDaimonds.anim = Make.Anim(score.showDaimonds.gameObject, "Show", 1f);

		// The edge arrow toward the hero.
		MapSteveOutside outside = Make.Add<MapSteveOutside>(ui, "EdgeArrow");
		outside.Steve = steve;
		// Center marks the middle of the 1024 by 768 screen the host runs.
		outside.Center = Make.Obj("Center", ui, 512, 384);
		outside.Button = Make.Button("Arrow", ui, 512, 384, 80, 80, 0);
		outside.Arrow = outside.Button.gameObject;
		outside.Bounds = new Vector2(480, 350);
		outside.move = movment;
		outside.offcetValue = -40;
		// Four solid strips, 10 thick, on the screen's edges. As children of the camera, they stay
		// on the edges as it moves.
		Make.Box(Make.Obj("EdgeLeft", ui, 0, 384), 10, 768, false);
		Make.Box(Make.Obj("EdgeRight", ui, 1024, 384), 10, 768, false);
		Make.Box(Make.Obj("EdgeBottom", ui, 512, 0), 1024, 10, false);
		Make.Box(Make.Obj("EdgeTop", ui, 512, 768), 1024, 10, false);

		// The power-up shop behind the shop button.
		PowerShop = Make.Add<PowerUpMeny>(ui, "PowerShop");
		Map.Shop = PowerShop.gameObject;
		PowerShop.mapMovment = movment;
		PowerShop.Mapscript = Map;
		// The shop's buttons answer only on layer 12.
		PowerShop.ExitButton = Make.Button("Exit", PowerShop.transform, 960, 700, 80, 80, 12);
		PowerShop.ExitOnInfoButton = Make.Button("ExitInfo", PowerShop.transform, 960, 60, 80, 80, 12);
		PowerShop.lowDaimondSignt = Make.Add<ShowSign>(PowerShop.transform, "LowDiamondSign", 512, 384);
		PowerShop.lowDaimondSignt.gameObject.SetActive(false);
		PowerShop.InfoScreenData = new List<InfoScreen>();
		// Five info screens 170 apart, at x 150, 320, 490, 660 and 830. Cost is read by index from
		// the score's PowerUps, so BuildManagers' order gives Bouncy 10, Magnet 4, Axe 20,
		// Fireball 25 and Heart 5, and that array needs at least five entries. Only the fifth
		// screen stays active.
		for (int i = 0; i < 5; i++)
		{
			InfoScreen info = Make.Add<InfoScreen>(PowerShop.transform, "Info" + i, 150 + 170 * i, 450);
			info.button = Make.Button("Show", info.transform, 0, 0, 100, 100, 12);
			info.PowerInfo = Make.Obj("PowerInfo", info.transform, 0, 120, false);
			info.number = Make.Sprite("Cost", info.transform, 0, -60);
			info.TotalNumbers = Make.Digits("Count", info.transform, 0, 60);
			info.BuyButton = Make.Button("Buy", info.transform, 0, -120, 100, 50, 12);
			info.Cost = score.PowerUps[i].Cost;
			info.gameObject.SetActive(i == 4);
			PowerShop.InfoScreenData.Add(info);
		}
		// The whole shop is switched off after its parts are built under it.
		PowerShop.gameObject.SetActive(false);

		// The diamond shop behind its button in the top band: four packs and a close button.
		DiamondShop = Make.Add<DaimondShop>(ui, "DiamondShop");
		DiamondShop.ShopButtons = new List<GameObject>();
		// The first four packs sit in a row at y 384, at x 250, 400, 550 and 700. The fifth, at
		// 900, 650, is the close button.
		for (int i = 0; i < 5; i++)
			DiamondShop.ShopButtons.Add(Make.Obj("Pack" + i, DiamondShop.transform, i < 4 ? 250 + 150 * i : 900, i < 4 ? 384 : 650));
		DiamondShop.gameObject.SetActive(false);
		Map.OpenDaimondShop = Make.Button("OpenDiamondShop", ui, 520, 730, 60, 60, 0);
		Map.DaimondShopObj = DiamondShop.gameObject;

		// Quit and options.
		Quit = Make.Add<QuitOptionHAndler>(ui, "QuitOptions");
		// Quit and Options answer on layers 0 and 6. Every button on the two signs answers on 6
		// alone, and both signs start off.
		Quit.QuitButton = Make.Button("Quit", ui, 980, 30, 60, 60, 0, 6);
		Quit.OptionButton = Make.Button("Options", ui, 900, 30, 60, 60, 0, 6);
		Quit.QuitSkylt = Make.Obj("QuitSign", ui, 0, 0, false);
		Quit.QuitYes = Make.Button("Yes", Quit.QuitSkylt.transform, 430, 384, 100, 60, 6);
		Quit.QuitNo = Make.Button("No", Quit.QuitSkylt.transform, 590, 384, 100, 60, 6);
		Quit.OptionSkylt = Make.Obj("OptionSign", ui, 0, 0, false);
		Transform options = Quit.OptionSkylt.transform;
		Quit.WatchIntro = Make.Button("Intro", options, 512, 520, 200, 60, 6);
		Quit.Sound = Make.Button("Sound", options, 512, 440, 200, 60, 6);
		Quit.SoundText = Make.Text("SoundText", options, 512, 440);
		Quit.Credits = Make.Button("Credits", options, 512, 360, 200, 60, 6);
		Quit.Exit = Make.Button("Close", options, 512, 280, 200, 60, 6);
		Quit.CreditsObj = Make.Add<ChowCredits>(options, "CreditsList");
		Quit.CreditsObj.AddTime = 1;
		Quit.CreditsObj.ShowOrder = new List<Animation>();
		for (int i = 0; i < 3; i++)
			Quit.CreditsObj.ShowOrder.Add(Make.Anim(Make.Obj("Credit" + i, Quit.CreditsObj.transform, 512, 600 - 40 * i, false), "CreditIn", 0.5f));
		Quit.BlackOverLay = Make.Fade("Overlay", ui);

		// The first-run intro and the level-done screen.
		DialogHelpMeny dialog = Make.Add<DialogHelpMeny>(ui, "Dialog");
		dialog.talkHead = Make.Add<tk2dAnimatedSprite>(dialog.transform, "TalkHead", 100, 150);
		dialog.StartObj = Make.Obj("Intro", dialog.transform);
		dialog.ManaHelp = Make.Obj("HelpPointer", ui, 950, 640, false);
		// The help pointer and the point arrow are one object.
		dialog.PointArrow = dialog.ManaHelp;
		PowerUnlocked unlocked = Make.Add<PowerUnlocked>(ui, "PowerUnlocked");
		unlocked.Obj = Make.Obj("UnlockedSign", unlocked.transform, 512, 250, false);
		unlocked.sprite = Make.Sprite("Power", unlocked.Obj.transform);
		unlocked.infotext = Make.Text("PowerText", unlocked.Obj.transform, 0, -40);
		// The level-done screen holds the power-unlocked sign and the map, and starts off.
		LevelDone = Make.Add<LevelDoneScreen>(ui, "LevelDone");
		LevelDone.ScoreText = Make.Text("Score", LevelDone.transform, 512, 450);
		LevelDone.DaimondText = Make.Text("Diamonds", LevelDone.transform, 512, 400);
		LevelDone.RecordSign = Make.Obj("Record", LevelDone.transform, 512, 500);
		LevelDone.powerUnlocked = unlocked;
		LevelDone.mapScript = Map;
		LevelDone.gameObject.SetActive(false);
		Map.levelDone = LevelDone;

		KSimpleButton moreApps = Make.Button("MoreApps", ui, 820, 30, 60, 60, 0);
		moreApps.gameObject.AddComponent<GetMoreApps>();

		// The third world must come after BuildGame. Sublevel runs each parts action at once, and
		// the Axes action reads Game.PlayerObj and Game.cam, which before this call are null or
		// left over from an earlier build. The first world keeps the two plain sublevels it got
		// above.
		BuildGame(sfp, mp, worlds.levels[0]);
		worlds.levels[1].Levels = SecondWorld();
		worlds.levels[2].Levels = ThirdWorld();
		Map.GameSceneScript = Game;
		// The map and the game share one help panel and one ad object.
		Game.helpShow = Map.helpShow;
		Game.adMob = Map.adMob;
	}

	/// <summary>The button helper, sound effects, music, languages and score, as scene 1 holds them.</summary>
	public static GameObject BuildManagers()
	{
		// All managers are components of one object. BuildMap and BuildStartMenu fetch them back
		// with GetComponent, so each kind is added once.
		GameObject managers = Make.Obj("Managers");
		managers.AddComponent<KCenterButtonHelp>();
		SoundEffectPlayer sfp = managers.AddComponent<SoundEffectPlayer>();
		sfp.TotalAudioSourses = 4;
		sfp.SoundEffects = new List<SoundEffect>();
		// Ten effects, each with four clips named after it, such as Coin0 to Coin3, and four audio
		// sources to play them.
		foreach (string name in new[] { "Button", "Coin", "Bump", "BumpHard", "Drag", "Win", "Win0", "Win1", "Win2", "Winsound" })
			sfp.SoundEffects.Add(new SoundEffect { Name = name, Clips = Make.Clips(name, 4) });
		MusikPlayer mp = managers.AddComponent<MusikPlayer>();
		mp.MusikList = new List<MusikData>();
		foreach (string name in new[] { "Meny", "World0", "World1", "World2" })
			mp.MusikList.Add(new MusikData { Name = name, Clips = new AudioClip(name, 60) });
		// A single music handler named Musik with two sources.
		mp.MusikHandlersData = new List<MusikHandlerData> { new MusikHandlerData { Name = "Musik", TotalSoundSourse = 2 } };
		mp.MusikStandardSettings = new MusikSettings { MaxVolume = 0.5f, FeedInTime = 0.5f, FeedOutTime = 0.5f };
		SprakList languages = managers.AddComponent<SprakList>();
		Sprak english = managers.AddComponent<Sprak>();
		english.texts = new List<Catogory>();
		// Six text categories. Category 4 holds four lines, Well done 0 to Well done 3, and each
		// other category holds fifteen, such as Text 2-7 for category 2, entry 7.
		for (int c = 0; c < 6; c++)
		{
			Catogory cat = new Catogory { Type = "Category" + c, texts = new List<string>() };
			for (int e = 0; e < (c == 4 ? 4 : 15); e++)
				cat.texts.Add(c == 4 ? "Well done " + e : "Text " + c + "-" + e);
			english.texts.Add(cat);
		}
		languages.spraks = new List<Sprak> { english };
		CenterScore score = managers.AddComponent<CenterScore>();
		// The order matters: the power shop reads these by index, from Bouncy at 0 to Heart at 4.
		score.PowerUps = new[] {
			new PowerUp { Name = "Bouncy", Cost = 10 }, new PowerUp { Name = "Magnet", Cost = 4 },
			new PowerUp { Name = "Axe", Cost = 20 }, new PowerUp { Name = "Fireball", Cost = 25 },
			new PowerUp { Name = "Heart", Cost = 5 } };
		return managers;
	}

	/// <summary>
	/// Used for both the map's heart line and the game's, so both carry the same clips and a Hart
	/// sprite.
	/// </summary>
	static void Heart(HartLine line)
	{
		Make.Anim(line.gameObject, "HartDownShow", 0.5f);
		line.Hart = Make.Sprite("Hart", line.transform).gameObject;
		Make.Anim(line.Hart, "InBlob", 0.3f);
	}

	// A sublevel: ground, the player's start, a diamond, the goal and the parts given.
	public static LevelInfo Sublevel(string name, float coinX, float coinY, float goalX, float goalY, System.Action<Transform> parts = null)
	{
		// Every sublevel starts with three throws and the same times, ground, start point, diamond
		// and goal. The parts action runs before MakePrefab, so whatever it adds ends up inside
		// the prefab.
		LevelInfo level = Make.Add<LevelInfo>(null, name);
		level.Throwsleft = 3;
		level.Times = new[] { 10f, 7f, 4f };
		level.things = new List<string>();
		Make.Anim(level.gameObject, "LevelIn", 1f, "MoveOut", 1f);
		// The ground spans the full 1024 width from y 0 to 80, so the start point at y 100 sits 20
		// above its top.
		Make.Box(Make.Obj("Ground", level.transform, 512, 40), 1024, 80, false);
		Make.Add<PlayerStartPos>(level.transform, "Start", 150, 100).gameObject.AddComponent<Renderer>();
		Make.Add<Coin>(level.transform, "Coin", coinX, coinY).gameObject.AddComponent<Renderer>();
		Make.Add<Goal>(level.transform, "Goal", goalX, goalY);
		if (parts != null)
			parts(level.transform);
		Engine.MakePrefab(level.gameObject);
		return level;
	}

	// The second world: a time attack, the tutorial with a no-hold zone and a log under the goal,
	// and breakables with a second diamond that lasts one throw.
	static List<LevelInfo> SecondWorld()
	{
		// UseTimer is set on the level after Sublevel returns it. The list order is TimeAttack,
		// Tutorial, Breakables.
		LevelInfo timed = Sublevel("TimeAttack", 400, 325, 700, 420);
		timed.UseTimer = true;
		return new List<LevelInfo> { timed, Sublevel("Tutorial", 400, 325, 700, 420, l =>
		{
			HelpHandler help = Make.Add<HelpHandler>(l, "Help");
			// The line sprite is made at the scene root, not under the level, and is turned into a
			// prefab.
			help.SpawnLine = Engine.MakePrefab(Make.Sprite("Line").gameObject);
			help.SpawnTimer = 0.1f;
			help.SpawnPoint = Make.Obj("LineFrom", help.transform, 150, 100);
			help.Texts = new List<tk2dTextMesh>();
			for (int i = 0; i < 3; i++)
				help.Texts.Add(Make.Obj("Text" + i, help.transform, 512, 600, false).AddComponent<tk2dTextMesh>());
			help.Arrow = Make.Sprite("Arrow", help.transform, 150, 200);
			Make.Anim(help.Arrow.gameObject, "StevePoint", 1f, "HousePoint", 1f);
			help.Hand = Make.Sprite("Hand", help.transform, 150, 100).gameObject.AddComponent<HandEffect>();
			help.Hand.PulseRange = new Vector2(0.3f, 1);
			help.Hand.PulseStrange = 1;
			Make.Anim(help.Hand.gameObject, "HandMove", 1f);
			// A 100 by 100 trigger zone between the start and the goal.
			Make.Box(Make.Add<CantHoldZone>(l, "NoHold", 500, 360).gameObject, 100, 100, true);
			TileLoggs log = Make.Add<TileLoggs>(l, "Logg", 700, 330);
			log.Box = Make.Obj("LoggBox", log.transform);
			log.Box.AddComponent<Renderer>();
			// The log's 200 by 30 extent comes from the box object's scale, with the collider
			// itself left at 1 by 1.
			log.Box.transform.localScale = new Vector3(200, 30, 1);
			Make.Box(log.Box, 1, 1, false);
			log.Sprite = Make.Sprite("Tile", log.transform);
		}), Sublevel("Breakables", 400, 325, 700, 420, l =>
		{
			Transform bush = Make.Obj("Bush", l, 230, 180).transform;
			// The bush's box has Life 50 and the crate's box StartLifeHitts 1.
			Make.Box(Make.Obj("BushBox", bush), 40, 40, false).gameObject.AddComponent<Destroy>().Life = 50;
			Make.Sprite("Leaf", bush).gameObject.AddComponent<LeafEffect>();
			Transform crate = Make.Obj("Crate", l, 600, 440).transform;
			Make.Box(Make.Obj("CrateBox", crate), 40, 40, false).gameObject.AddComponent<DestroyObject>().StartLifeHitts = 1;
			Make.Add<FallaObject>(l, "Rock", 900, 100).gameObject.AddComponent<Rigidbody>();
			// The second diamond has Throws set to 1 and a Renderer, like the level's own diamond.
			Coin quick = Make.Add<Coin>(l, "Coin2", 520, 400);
			quick.Throws = 1;
			quick.gameObject.AddComponent<Renderer>();
		}) };
	}

	// The third world: force zones, a trigger plate with its events, and the axe thrower guarding
	// the ground in a level wider and higher than the screen, with followers and shakers.
	static List<LevelInfo> ThirdWorld()
	{
		// Axes is built first so that its MoveX and MoveY can be set afterwards, but it is listed
		// last, after Forces and Events.
		LevelInfo wide = Sublevel("Axes", 400, 325, 700, 420, l =>
		{
			AxeThrower axes = Make.Add<AxeThrower>(l, "Axes", 600, 100);
			YxaAnimation arm = axes.gameObject.AddComponent<YxaAnimation>();
			arm.imgHand1 = Make.Sprite("Hand1", axes.transform);
			arm.imgHand2 = Make.Sprite("Hand2", axes.transform);
			arm.imgHand3 = Make.Sprite("Hand3", axes.transform);
			arm.imgYxa1 = Make.Sprite("Axe1", axes.transform);
			arm.imgYxa2 = Make.Sprite("Axe2", axes.transform);
			arm.Speed = 0.2f;
			axes.StartPoint = Make.Obj("From", axes.transform);
			// The axes fly from the thrower at x 600 toward a point 300 to its left, at level x
			// 300.
			axes.EndPoint = Make.Obj("To", axes.transform, -300, 0);
			axes.AxeObjects = new List<GameObject> { Engine.MakePrefab(Make.Sprite("Axe").gameObject) };
			axes.SpawnTimer = new List<float> { 1 };
			// The chained assignment gives the start and target speeds the same value, 300.
			axes.StartSpeed = axes.TargetSpeed = 300;
			axes.TotalAxe = 3;
			axes.PreStart = 1;
			// Ground and a wall reaching left of the screen: the ground covers x -500 to 0, and
			// the wall stands at -520 and is 600 tall.
			Make.Box(Make.Obj("GroundLeft", l, -250, 40), 500, 80, false);
			Make.Box(Make.Obj("WallLeft", l, -520, 300), 40, 600, false);
			Make.Add<CamCheke>(l, "Quake", 512, 700);
			RandomChacke tremble = Make.Add<RandomChacke>(l, "Tremble", 200, 650);
			// One chained assignment gives RandomSkakX, RandomSkakY and DurationTimer the same
			// range, 1 to 2.
			tremble.RandomSkakX = tremble.RandomSkakY = tremble.DurationTimer = new Vector2(1, 2);
			tremble.TimmerBeten = new Vector2(0.05f, 0.05f);
			FollowPlayer hills = Make.Add<FollowPlayer>(l, "Hills", 0, 300);
			// Reads the game's hero, so this action can run only once Game has been built.
			hills.player = Game.PlayerObj.gameObject;
			hills.ScrollBackGroundX = true;
			hills.ScrollSpeed = 1;
			hills.MaxX = new Vector2(1000, -1000);
			Paralax clouds = Make.Add<Paralax>(l, "Clouds", 0, 500);
			// Reads the game's camera, so the same build order rule holds as for the hills.
			clouds.ParalaxObject = Game.cam.gameObject;
			clouds.Value = 0.5f;
			clouds.Calc = true;
		});
		// Set on the returned level after its parts are made.
		wide.MoveX = 500;
		wide.MoveY = 300;
		// The Forces level moves the diamond up to 550, 590 and the goal to 700, 650.
		return new List<LevelInfo> { Sublevel("Forces", 550, 590, 700, 650, l =>
		{
			// Lift, push and draft are 60 by 60 trigger zones.
			Make.Box(Make.Add<FlyGround>(l, "Lift", 260, 200).gameObject, 60, 60, true);
			Flekt push = Make.Add<Flekt>(l, "Push", 400, 420);
			Make.Box(push.gameObject, 60, 60, true);
			push.Bottom = Make.Obj("From", push.transform, 0, -50);
			// The push zone is turned -90 degrees about the x axis, with its From point 50 below
			// it.
			push.transform.rotation = Quaternion.Euler(-90, 0, 0);
			Flekto draft = Make.Add<Flekto>(l, "Draft", 470, 500);
			Make.Box(draft.gameObject, 60, 60, true);
			draft.Power = 1;
			draft.MaxDis = 50;
			draft.StartPos = Make.Obj("From", draft.transform, 0, -50);
			GameObject raft = Make.Obj("Float", l, 900, 150);
			// A floating body of mass 100 under a 200-wide ceiling at y 300.
			raft.AddComponent<Rigidbody>().mass = 100;
			raft.AddComponent<WatterEffect>();
			Make.Box(raft, 60, 20, false);
			Make.Box(Make.Obj("Ceiling", l, 900, 300), 200, 20, false);
			Snurra spin = Make.Add<Snurra>(l, "Spinner", 850, 600);
			spin.gameObject.AddComponent<Rigidbody>();
			spin.On = true;
			spin.RotationSpeed = 2;
		}), Sublevel("Events", 400, 325, 700, 420, l =>
		{
			// The plate has five events, in this order: the log, the lever, the door, the wall and
			// the mill. Because the list is typed EventTriggerd, MoveLogEvent and SpakEvent are
			// EventTriggerd too.
			TriggerEventButton plate = Make.Add<TriggerEventButton>(l, "Plate", 300, 240);
			Make.Box(plate.gameObject, 60, 60, true);
			MoveLogEvent log = Make.Add<MoveLogEvent>(l, "Log", 600, 600);
			log.Dir = Vector3.right;
			log.Speed = 100;
			log.MoveTime = 1;
			log.RotateObjekt = Make.Obj("Wheel", log.transform);
			log.RedLight = Make.Sprite("Red", log.transform);
			log.GreenLight = Make.Sprite("Green", log.transform).gameObject;
			SpakEvent lever = Make.Add<SpakEvent>(l, "Lever", 300, 200);
			lever.Spak = Make.Obj("Stick", lever.transform, 0, 40);
			// Three plain EventTriggerd objects, each with its own effect component: MoveUp on the
			// door, Remove on the wall (a solid 20 by 200 box), and startRotate at speed 90 on the
			// mill.
			EventTriggerd door = Make.Add<EventTriggerd>(l, "Door", 800, 600), wall = Make.Add<EventTriggerd>(l, "Wall", 620, 420), mill = Make.Add<EventTriggerd>(l, "Mill", 150, 600);
			door.gameObject.AddComponent<MoveUp>();
			wall.gameObject.AddComponent<Remove>();
			Make.Box(wall.gameObject, 20, 200, false);
			mill.gameObject.AddComponent<startRotate>().RotationSpeed = 90;
			plate.events = new List<EventTriggerd> { log, lever, door, wall, mill };
		}), wide };
	}

	// The game, inactive until a level starts.
	public static void BuildGame(SoundEffectPlayer sfp, MusikPlayer mp, LevelList firstWorld)
	{
		// The hero, the cameras and the HUD hang under one root, which is switched off at the end.
		// The house, diamond, hero image and fireball prefabs are made at the scene root instead.
		Game = Make.Add<LoadLevel>(null, "Game");
		GameObject root = Game.gameObject;
		SettMa settMa = root.AddComponent<SettMa>();
		Game.SFP = sfp;
		Game.musikPlayer = mp;
		Game.levels = firstWorld;
		Game.HemligaBanor = new List<LevelInfo>();

		// Two cameras sit under the root. The game camera carries KSkaka and is the game's camera
		// reference. The GUI camera is the one the drag, pause, win and time screens use.
		GameObject camObj = Make.Obj("GameCamera", root.transform);
		camObj.tag = "MainCamera";
		Camera cam = camObj.AddComponent<Camera>();
		Game.cam = camObj.AddComponent<tk2dCamera>();
		KSkaka shake = camObj.AddComponent<KSkaka>();
		shake.TotalSkak = 6;
		shake.SkakBetweenTime = 0.03f;
		shake.RandomSkakNr = new Vector3(10, 10, 0);
		shake.LerpBack = true;
		Transform gui = camObj.transform;
		GameObject guiCamObj = Make.Obj("GuiCamera", root.transform);
		Camera guiCam = guiCamObj.AddComponent<Camera>();
		guiCamObj.AddComponent<tk2dCamera>();
		settMa.cam = cam;
		// Up sits at y 800, above the 768-high screen, and Left at x -50, left of its edge.
		settMa.Up = Make.Obj("Up", root.transform, 512, 800);
		settMa.Left = Make.Obj("Left", root.transform, -50, 384);
		Game.fead = Make.Fade("Fade", gui);
		Game.SideBox = Make.Obj("SideBox", gui, 0, 0, false);
		Game.BackGround = new List<BackGrounds>();
		Game.Tiles = new List<LoggTiles>();
		// Three background sets and tile sets. For set i, the middle tiles are 10i+1 and 10i+2 and
		// the end tile is 10i+5, so set 1 gets 11, 12 and 15.
		for (int i = 0; i < 3; i++)
		{
			Game.BackGround.Add(new BackGrounds { BackGround = Make.Obj("Background" + i, root.transform), Trees = Make.Obj("Trees" + i, root.transform) });
			Game.Tiles.Add(new LoggTiles { MiddleTiles = new List<int> { 10 * i + 1, 10 * i + 2 }, EndTiles = new List<int> { 10 * i + 5 } });
		}

		// The goal house and the diamond the level markers spawn.
		Goal house = Make.Add<Goal>(null, "House");
		house.Done = true;
		house.imgKropp = Make.Sprite("Body", house.transform);
		house.imgHead = Make.Sprite("Head", house.transform, 0, 40);
		Make.Box(house.gameObject, 100, 150, true);
		// The house is built at the scene root with Done set and a trigger box 150 tall, then
		// turned into the prefab that Game.goal points at.
		Game.goal = Engine.MakePrefab(house.gameObject);
		CointScript diamond = Make.Sprite("Diamond").gameObject.AddComponent<CointScript>();
		diamond.MoveImg = Make.Sprite("Fly", diamond.transform).gameObject;
		diamond.score = Make.Score("ThrowsLeft", diamond.transform, 0, 40);
		ChaderBlink glow = Make.Sprite("Glow", diamond.transform).gameObject.AddComponent<ChaderBlink>();
		glow.FeadSpan = new Vector2(0.5f, 1);
		glow.FeadSpeed = 1;
		HandEffect hand = Make.Sprite("Hand", diamond.transform).gameObject.AddComponent<HandEffect>();
		hand.PulseRange = new Vector2(0.3f, 1);
		hand.PulseStrange = 1;
		Engine.MakePrefab(diamond.gameObject);
		// The diamond prefab carries its flying image, a throws-left score, a blinking glow and a
		// pulsing hand, all as children.
		Game.CoinObj = diamond;

		// The hero.
		GameObject hero = Make.Obj("Player", root.transform, 150, 100);
		// The hero starts at 150, 100, the same place as each sublevel's start point, and sits on
		// layer 8.
		hero.layer = 8;
		hero.AddComponent<Rigidbody>();
		Collider heroBox = Make.Box(hero, 40, 40, false);
		// The hold comes before the hero's own update in a frame, so a held hero gets no gravity.
		DragPlayer drag = hero.AddComponent<DragPlayer>();
		Char player = hero.AddComponent<Char>();
		KPartikle fire = hero.AddComponent<KPartikle>();
		CharHandler handler = hero.AddComponent<CharHandler>();
		hero.AddComponent<CharTriggerChake>();
		FireBall fireBall = hero.AddComponent<FireBall>();
		PlayerPower power = hero.AddComponent<PlayerPower>();
		// Four thin trigger boxes straddle the edges of the 40 by 40 hero. Bottom sits 22 below
		// the center and is 6 tall, so it spans -25 to -19, across the edge at -20; the other
		// three mirror it.
		player.triggers = new Triggers {
			Bottom = Trigger(hero, "Bottom", 0, -22, 30, 6), Top = Trigger(hero, "Top", 0, 22, 30, 6),
			Left = Trigger(hero, "Left", -22, 0, 6, 30), Right = Trigger(hero, "Right", 22, 0, 6, 30) };
		tk2dSprite img = Make.Sprite("PlayerImg");
		Make.Add<GetThisObjekt>(img.transform, "Mouth", 20, 10);
		AnimationPlay face = Make.Add<tk2dAnimatedSprite>(img.transform, "Face", 0, 40).gameObject.AddComponent<AnimationPlay>();
		face.RandomTimer = new Vector2(2, 4);
		face.Clips = new List<ClipInfo> { new ClipInfo { Chanse = 50, clipName = "Blink", ID = 1 } };
		// The hero's image is built at the scene root and turned into a prefab, and the hero keeps
		// the prefab's sprite.
		player.PlayerImg = Engine.MakePrefab(img.gameObject).GetComponent<tk2dSprite>();
		player.MaxFlyForce = new Vector2(900, 900);
		player.playerPower = power;
		player.DragSettings = new PlayerDragSettings { MaxDragDis = 200, MinDragDis = 20, AddForceSpeed = 5, AddToDis = 0.3f, ImgSize = 1, ThrowPower = 100, StartPower = 300 };
		player.StartGrav = 1;
		player.Multiplay = 1.1f;
		player.MaxGravSpeed = 3;
		player.ForceDegreseSpeed = 2;
		// The drag reads points through the GUI camera, not the game camera.
		drag.cam = guiCam;
		drag.PressTimer = 0.3f;
		drag.MaxDis = 200;
		drag.TempDrag = Make.Obj("DragLine", root.transform);
		drag.dragImg = Make.Sprite("DragImg", drag.TempDrag.transform);
		fire.Img = new List<GameObject> { Engine.MakePrefab(Make.Sprite("Flame").gameObject) };
		fire.TotalPartikels = 3;
		fire.Parent = root;
		fire.Settings = new PartikleSettings {
			MinMaxSpeed = new Vector2(50, 100), MinMaxRotation = new Vector2(-20, 20), MinMaxSpawnTime = new Vector2(0.1f, 0.2f),
			MinMaxAddPartikle = new Vector2(1, 2), MinMaxLifeTime = new Vector2(0.3f, 0.5f), MinMaxAlphaSpeed = new Vector2(1, 2) };
		handler.DistCoinCollector = 45;
		handler.MoveSpeed = 300;
		OnCollisionEnters fireImg = Make.Sprite("FireImg").gameObject.AddComponent<OnCollisionEnters>();
		fireImg.gameObject.AddComponent<Rigidbody>();
		Make.Box(fireImg.gameObject, 20, 20, false);
		// The fireball shot is a prefab with its own body and a 20 by 20 box. Its fire sign is
		// also handed to the power buttons below.
		fireBall.FireImg = Engine.MakePrefab(fireImg.gameObject).GetComponent<OnCollisionEnters>();
		fireBall.Speed = 600;
		fireBall.PowerSkylt = Make.Obj("FireSign", gui, 512, 600);
		power.collider = heroBox;
		power.charHandler = handler;
		Game.PlayerObj = player;

		// The HUD: restart, pause and next buttons, the signs, hearts and GUI coins.
		Gui = guiCamObj.AddComponent<GUIHandler>();
		Gui.dragPlayer = drag;
		// The HUD buttons, in order: Restart, Pause, NextLevel.
		Gui.buttons = new List<Button> { Make.GuiButton("Restart", gui, 40, 720, 60, 60), Make.GuiButton("Pause", gui, 110, 720, 60, 60), Make.GuiButton("NextLevel", gui, 980, 720, 60, 60) };
		Gui.RestartSign = Make.Obj("RestartSign", gui, 0, 0, false);
		Gui.RestartSignButtonRestart = Make.Button("Restart", Gui.RestartSign.transform, 430, 384, 100, 60);
		Gui.RestartSignButtonReturn = Make.Button("Return", Gui.RestartSign.transform, 590, 384, 100, 60);
		Gui.RestartEndSign = Make.Obj("EndSign", gui, 0, 0, false);
		Gui.RestartEndOfThrowsSign = Make.Obj("NoThrowsSign", gui, 0, 0, false);
		// These two buttons are children of the GUI camera itself, not of the end sign.
		Gui.RestartSignButtonEndRestart = Make.Button("EndRestart", gui, 430, 300, 100, 60);
		Gui.RestartSignButtonEndMenu = Make.Button("EndMenu", gui, 590, 300, 100, 60);
		Gui.line = Make.Add<HartLine>(gui, "Hearts", 200, 730);
		Heart(Gui.line);
		Gui.guiCoins = new List<GUICoins>();
		for (int i = 0; i < 3; i++)
			Gui.guiCoins.Add(new GUICoins { sprite = Make.Sprite("GuiCoin" + i, gui, 600 + 40 * i, 730) });
		Game.GuiHandler = Gui;
		Game.throwCounter = Make.Digits("Throws", gui, 800, 730);

		Pause = Make.Add<PauseScreen>(gui, "PauseScreen");
		Make.Anim(Pause.gameObject, "WinWin", 0.5f, "WinUp", 0.5f);
		Pause.CamOff = guiCamObj.transform;
		Pause.buttons = new List<Button> { Make.GuiButton("Resume", Pause.transform, 512, 450, 160, 60), Make.GuiButton("Menu", Pause.transform, 512, 370, 160, 60), Make.GuiButton("Restart", Pause.transform, 512, 290, 160, 60) };
		Pause.score = Make.Score("Best", Pause.transform, 512, 550);
		Gui.pauseGam = Pause;

		Win = Make.Add<WinScreen>(root.transform, "WinScreen");
		Make.Anim(Win.gameObject, "WinWin", 1f, "WinUp", 0.5f, "IdleWin", 1f);
		Win.gameObject.AddComponent<AudioSource>();
		Win.CamOff = guiCamObj.transform;
		Win.Gems = new List<Gem>();
		for (int i = 0; i < 3; i++)
			Win.Gems.Add(new Gem { Img = Make.Sprite("Gem" + i, Win.transform, 400 + 100 * i, 500), Img2 = Make.Sprite("GemShine" + i, Win.transform, 400 + 100 * i, 500), StartScale = -0.5f * i, TargetScale = 1, Speed = 2 });
		Win.ScoreText = Make.Text("Score", Win.transform, 512, 420);
		Win.WellDoneText = Make.Text("WellDone", Win.transform, 512, 600);
		Win.backGround = Make.Sprite("Back", Win.transform, 512, 384);
		Win.Kedja = Make.Obj("Chain", Win.transform);
		Win.Kedja2 = Make.Obj("Chain2", Win.transform);
		Win.knapppulse = Make.Add<PulseKnapp>(Win.transform, "Pulse", 512, 250);
		Win.NextButton = Make.Text("NextText", Win.transform, 650, 250, "Next");
		Win.NextMenuButton = Make.Text("NextMenuText", Win.transform, 650, 250, "Menu");
		Win.MenuButton = Make.Text("MenuText", Win.transform, 512, 250, "Menu");
		// The win screen's texts sit on the same spots as its buttons, and the Next and NextMenu
		// texts share one spot at 650, 250.
		Win.buttons = new List<Button> { Make.GuiButton("WinNext", gui, 650, 250, 120, 60), Make.GuiButton("WinMenu", gui, 512, 250, 120, 60), Make.GuiButton("WinRestart", gui, 370, 250, 120, 60) };
		Win.ScaleSettOFfSomthing = 0.05f;
		Game.winScreen = Win;

		TimeHandler time = Make.Add<TimeHandler>(gui, "TimeAttack");
		time.GUICam = guiCam;
		time.button = Make.Button("TimeButton", time.transform, 512, 384, 60, 60);
		time.TimeAttackInfo = Make.Obj("TimeInfo", time.transform, 512, 500, false);
		time.text = Make.Digits("Time", time.transform, 512, 700, 4);
		Make.Anim(time.text.gameObject, "TimerIn", 0.5f);
		// The timer's digits start off. Three four-digit marks stand at x 600, 700 and 800.
		time.text.gameObject.SetActive(false);
		time.gui = Gui;
		time.timers = new[] { Make.Digits("Mark0", time.transform, 600, 700, 4), Make.Digits("Mark1", time.transform, 700, 700, 4), Make.Digits("Mark2", time.transform, 800, 700, 4) };
		Game.TimeAttack = time;

		// One power button, the fireball. The img, numbers and power lists each hold one entry to
		// match it, and Spritenumbers is left empty.
		PowerUpGameM powers = Make.Add<PowerUpGameM>(gui, "Powers");
		KSimpleButton fireButton = Make.Button("FireButton", gui, 960, 400, 80, 80);
		powers.buttons = new List<KSimpleButton> { fireButton };
		powers.fireballButton = fireButton;
		tk2dSprite powerImg = Make.Sprite("FirePower", fireButton.transform);
		Make.Anim(powerImg.gameObject, "HidePower", 0.5f);
		powers.img = new List<tk2dSprite> { powerImg };
		powers.Spritenumbers = new List<UpperDiamants>();
		powers.numbers = new List<int> { 0 };
		powers.power = new bool[1];
		powers.m_GUICam = guiCamObj;
		powers.powerUps = power;
		powers.charhandler = player;
		powers.fireball = fireBall;
		powers.PowerSkylt = fireBall.PowerSkylt;
		powers.powerText = Make.Text("PowerText", gui, 512, 650);
		fireButton.gameObject.SetActive(false);
		// The root goes off last, after all its parts are built active, so the whole game starts
		// hidden; scene 3 switches it back on.
		root.SetActive(false);
	}

	static TriggerPoint Trigger(GameObject hero, string name, float x, float y, float w, float h)
	{
		// Each trigger point is a child of the hero and carries its own trigger box.
		TriggerPoint t = Make.Add<TriggerPoint>(hero.transform, name, x, y);
		Make.Box(t.gameObject, w, h, true);
		return t;
	}

	// Scene 3: the older start menu, its worlds, level lists, settings and secret levels, and the game it starts.
	static void BuildStartMenu()
	{
		// Uses the same managers as scene 1, plus a three-digit diamond counter on the managers
		// object.
		GameObject managers = BuildManagers();
		SoundEffectPlayer sfp = managers.GetComponent<SoundEffectPlayer>();
		MusikPlayer mp = managers.GetComponent<MusikPlayer>();
		CenterScore score = managers.GetComponent<CenterScore>();
		score.DiamantNr = Make.Digits("Diamonds", managers.transform, 0, 0);

		GameObject cam = Make.Obj("MenuCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<tk2dCamera>();
		// The menu component lives on the camera, and the static StartMenu field points at it for
		// the status line.
		StartMeny menu = StartMenu = cam.AddComponent<StartMeny>();
		Transform ui = cam.transform;
		menu.musik = mp;
		menu.effect = sfp;
		menu.BigMeny = Make.Obj("BigMeny", ui);
		Make.Anim(menu.BigMeny, "PickStoneLevel", 0.5f, "GotoHemligt", 0.5f, "GoToSettings", 0.5f);
		menu.buttons = new List<Button>();
		menu.ShowButtonsText = new List<TextGoIn>();
		// Three menu buttons 100 apart, at y 450, 350 and 250. Each label gets a TextGoIn at full
		// scale and alpha, and each sprite gets a PulseKnapp.
		for (int i = 0; i < 3; i++)
		{
			Button b = Make.GuiButton("Button" + i, ui, 512, 450 - 100 * i, 200, 60);
			TextGoIn text = b.Textimg.gameObject.AddComponent<TextGoIn>();
			Make.Anim(text.gameObject, "TextIn", 0.3f);
			text.CurrentScale = text.CurrentA = 1;
			text.pk = b.Spriteimg.gameObject.AddComponent<PulseKnapp>();
			menu.buttons.Add(b);
			menu.ShowButtonsText.Add(text);
		}
		// One back button is shared by the menu, the worlds, the level list, the settings, the
		// secret page and the secret levels.
		Button back = menu.exitbutton = Make.GuiButton("Back", ui, 60, 60, 80, 80);
		menu.ExitButton = back.Spriteimg;
		menu.ReturnButton = Make.Sprite("Return", ui, 60, 60);
		Kfead fade = menu.feadObject = Make.Fade("Fade", ui);
		// The exit prompt starts at 485, 1268, above the 768-high screen.
		ExitGame quit = menu.Quit = Make.Add<ExitGame>(ui, "ExitPrompt", 485, 1268);
		quit.meny = menu;
		quit.Yes = Make.GuiButton("Yes", quit.transform, -100, 0, 100, 60);
		quit.No = Make.GuiButton("No", quit.transform, 100, 0, 100, 60);

		// The worlds' stones: three on the first page, one on the second.
		WorldSelection worlds = menu.world = Make.Add<WorldSelection>(ui, "Worlds");
		Make.Anim(worlds.gameObject, "RemoveStones", 0.5f);
		worlds.startMeny = menu;
		worlds.BackButton = back;
		worlds.AnimatorStuff = Make.Obj("Stones", worlds.transform);
		Make.Anim(worlds.AnimatorStuff, "NewStones", 0.5f);
		worlds.indikation = new List<tk2dSprite> { Make.Sprite("Page0", ui, 490, 100), Make.Sprite("Page1", ui, 530, 100) };
		worlds.Next = Make.GuiButton("Next", ui, 950, 384, 80, 80);
		worlds.Prev = Make.GuiButton("Prev", ui, 74, 384, 80, 80);
		worlds.buttons = new List<SimpleButton>();
		worlds.Stones = new List<CalcStoneScore>();
		for (int i = 0; i < 4; i++)
		{
			// Stone x is 212 + 300 × (i mod 3), and y is 500 for the first three. Worlds 0 to 2
			// therefore sit at x 212, 512 and 812, and world 3 at 212, 200.
			ButtonInfo stone = Make.Sprite("World" + i, worlds.AnimatorStuff.transform, 212 + 300 * (i % 3), i < 3 ? 500 : 200).gameObject.AddComponent<ButtonInfo>();
			stone.img = stone.GetComponent<tk2dSprite>();
			stone.HittBox = Make.Obj("Box", stone.transform);
			stone.HittBox.transform.localScale = new Vector3(150, 150, 1);
			worlds.buttons.Add(new SimpleButton { button = stone });
			worlds.Stones.Add(Stone(stone.transform, i));
		}

		// A world's nine levels.
		PickLevel levels = menu.pickLevel = worlds.pickLevel = Make.Add<PickLevel>(ui, "Levels");
		Make.Anim(levels.gameObject, "ShowLevels", 0.5f);
		levels.startMeny = menu;
		levels.feadin = fade;
		levels.BackButton = back;
		// Nine level buttons in a three by three grid: column i mod 3 gives x 312, 512 or 712, and
		// row i / 3 gives y 600, 450 or 300.
		levels.levelbuttonInfo = Enumerable.Range(0, 9).Select(i => LevelButton(levels.transform, 312 + 200 * (i % 3), 600 - 150 * (i / 3))).ToList();
		// Four world titles, each a Title object at 512, 720 holding a stone score. Worlds lists
		// those Title objects, the stones' parents, in the same order.
		levels.WorldsScore = Enumerable.Range(0, 4).Select(i => Stone(Make.Obj("Title" + i, levels.transform, 512, 720).transform, i)).ToList();
		levels.Worlds = levels.WorldsScore.Select(s => s.transform.parent.gameObject).ToList();

		MenySettings settings = menu.settings = Make.Add<MenySettings>(ui, "Settings");
		settings.StartMeny = menu;
		settings.BackButton = back;
		settings.SoundButton = Make.GuiButton("Sound", settings.transform, 512, 400, 200, 60);
		settings.text = Make.Text("SoundText", settings.transform, 512, 400);

		// The secret levels: the player's code, a code field and three locked levels.
		Hemligt secret = menu.hemlig = Make.Add<Hemligt>(ui, "Secret");
		secret.startMeny = menu;
		secret.BackButton = back;
		guiTextHandler code = secret.gameObject.AddComponent<guiTextHandler>();
		// The code field's handler starts disabled and shares one PickLevelSecrate with the secret
		// page.
		code.enabled = false;
		PickLevelSecrate secrets = secret.pickLevel = code.pickLevel = Make.Add<PickLevelSecrate>(secret.transform, "SecretLevels");
		secrets.startMeny = menu;
		secrets.feadin = fade;
		secrets.BackButton = back;
		secrets.Worlds = new List<GameObject>();
		// Three secret level buttons in one row, at x 312, 512 and 712, y 300.
		secrets.levelbuttonInfo = Enumerable.Range(0, 3).Select(i => LevelButton(secrets.transform, 312 + 200 * i, 300)).ToList();
		code.Codes = new List<string> { "frog", "bear", "wolf" };
		code.TextPos = Make.Obj("CodeField", secret.transform, 512, 500).transform;
		code.TextPos.localScale = new Vector3(300, 50, 1);
		code.text = Make.Text("Code", secret.transform, 512, 600).gameObject.AddComponent<CopyText>();
		// The CopyText's own text is a second mesh placed 2 right and 2 below, as a shadow.
		code.text.text = Make.Text("CodeShadow", secret.transform, 514, 598);
		code.B = Make.GuiButton("Ok", secret.transform, 512, 420, 120, 60);
		code.WrongCode = Make.Obj("WrongCode", secret.transform, 512, 384, false);

		// The game prefab: the example's game over the four worlds of nine levels and three secret ones.
		LevelList all = Make.Add<LevelList>(null, "Levels");
		BuildGame(sfp, mp, all);
		LoadLevel game = menu.Game = Game;
		// The level list is moved under the game object after BuildGame has run.
		all.transform.parent = game.transform;
		List<LevelInfo> two = new List<LevelInfo> { Sublevel("Level1", 400, 325, 700, 420), Sublevel("Level2", 470, 370, 700, 420) };
		// Two sublevels repeated 18 times give 36 entries alternating Level1 and Level2, enough
		// for four worlds of nine levels.
		all.Levels = Enumerable.Repeat(two, 18).SelectMany(l => l).ToList();
		all.BackGroundUse = 1;
		// Three secret levels: Level1, Level2 and Level1 again, the same objects as in the main
		// list.
		game.HemligaBanor = new List<LevelInfo> { two[0], two[1], two[0] };
		game.helpShow = Make.Add<ShowHelp>(game.transform, "Help");
		game.adMob = game.gameObject.AddComponent<AdMobPluginDemoScript>();
		// BuildGame switched the root off, so it is switched back on here before being turned into
		// a prefab.
		game.gameObject.SetActive(true);
		Engine.MakePrefab(game.gameObject);
	}

	static CalcStoneScore Stone(Transform parent, int world)
	{
		CalcStoneScore s = Make.Add<CalcStoneScore>(parent, "Score");
		s.WorldLevel = world;
		s.First = Make.Sprite("Tens", s.transform);
		// Tens at the origin and ones 20 to the right.
		s.Second = Make.Sprite("Ones", s.transform, 20, 0);
		return s;
	}

	static LevelButtonInfo LevelButton(Transform parent, float x, float y)
	{
		Button b = Make.GuiButton("Level", parent, x, y, 100, 100);
		LevelButtonInfo level = b.Spriteimg.gameObject.AddComponent<LevelButtonInfo>();
		level.button = b;
		level.LockedImg = Make.Obj("Lock", level.transform);
		// Three gems 30 apart, at x -30, 0 and 30, 40 below the button.
		level.dimonds = Enumerable.Range(0, 3).Select(g => Make.Sprite("Gem" + g, level.transform, 30 * g - 30, -40)).ToList();
		return level;
	}

	// Scene 4: the older playground, a ball to hold and fling, a danger zone, the scene fader and the music.
	static void BuildPlayground()
	{
		// Scene 4 has its own camera and no managers object.
		GameObject cam = Make.Obj("Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<tk2dCamera>();
		cam.AddComponent<Khelper>();
		GameHelper helper = Make.Add<GameHelper>(null, "GameHelper");
		helper.sprite = Engine.MakePrefab(Make.Sprite("Black").gameObject).GetComponent<tk2dSprite>();
		helper.bubble = Engine.MakePrefab(Make.Sprite("Bubble").gameObject);
		MusikHandler music = Make.Add<MusikHandler>(null, "Music");
		music.gameObject.AddComponent<AudioSource>();
		music.audioS = Make.Add<AudioSource>(music.transform, "Second");
		music.Clips = Make.Clips("Song", 2);
		music.levelSwitch = new List<int> { 4, 5 };
		// GameHelper's scene: R reloads it, NextLevel(1) fades to scene 5, which the host builds as the exit scene.
		GH.level = 4;

		Player ball = Ball = Make.Add<Player>(null, "Ball", 300, 300);
		ball.gameObject.AddComponent<Rigidbody>();
		// The ball's box has bounciness 1.
		Make.Box(ball.gameObject, 40, 40, false).material.bounciness = 1;
		ball.FollowMouseObject = Engine.MakePrefab(Make.Obj("Pointer"));
		BounseEffect fx = Make.Add<BounseEffect>(null, "BallSounds");
		fx.gameObject.AddComponent<AudioSource>();
		fx.Floating = Make.Add<AudioSource>(fx.transform, "Floating");
		fx.Catsh = Make.Add<AudioSource>(fx.transform, "Catch");
		fx.Throw = Make.Add<AudioSource>(fx.transform, "Throw");
		fx.minus = 1;
		fx.m_clips = Make.Clips("Bounce", 2);
		// The sound object is turned into a prefab with its three child sources, and the ball
		// keeps that prefab's BounseEffect.
		ball.m_bounseEffect = Engine.MakePrefab(fx.gameObject).GetComponent<BounseEffect>();
		ball.animation = Make.Add<tk2dAnimatedSprite>(null, "BallLook");
		LightEffect lamp = Make.Sprite("Lamp", ball.animation.transform, 10, 10).gameObject.AddComponent<LightEffect>();
		lamp.Min = 0.8f;
		lamp.Max = 1.2f;
		lamp.Speed = new Vector2(0.5f, 1);
		// The lamp is added before the look is made a prefab, so the prefab holds it.
		Engine.MakePrefab(ball.animation.gameObject);
		ball.MoveSpeed = 2;
		ball.MinDis = 5;
		ball.MaxDis = 300;
		ball.LowerAfterRealise = 0.5f;
		// The danger zone is a trigger 100 wide and 600 tall at 800, 300, so it covers x 750 to
		// 850 and y 0 to 600.
		Make.Box(Make.Obj("Danger", null, 800, 300), 100, 600, true).gameObject.AddComponent<DangerZone>();
		// Walls at the screen's edges for the ball to bounce on.
		Make.Box(Make.Obj("Floor", null, 512, 0), 1024, 40, false);
		Make.Box(Make.Obj("Ceiling", null, 512, 768), 1024, 40, false);
		// Each wall is 40 thick and centered on its edge, so 20 of it lies inside the screen.
		Make.Box(Make.Obj("LeftWall", null, 0, 384), 40, 768, false);
		Make.Box(Make.Obj("RightWall", null, 1024, 384), 40, 768, false);
	}
}
