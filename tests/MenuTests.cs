using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The older start menu, splash and exit scenes (shared/jobs.md S1 to S8). The menu's scene is built
// below as its scene file would hold it; taps are screen pixels, the menu camera at the origin.
public class MenuTests
{
	[Fact]
	public void S1_SplashFadesTheLogoInAndOutAndLoadsScene1()
	{
		Play.Start(0);
		tk2dSprite logo = GameObject.Find("Logo").GetComponent<tk2dSprite>();
		Assert.True(logo.color.a > 0.9f);
		Play.Do("wait 3.5");
		Assert.Equal(0, Application.loadedLevel);
		Assert.InRange(logo.color.a, 0.1f, 0.9f);
		Play.Do("wait 1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void S2_StartMenuPlaysMusicBringsTheTextsInOneByOneAndOpensTheExitPrompt()
	{
		StartMeny menu = Menu.Build();
		Play.Do("wait 0.3");
		Assert.Contains(menu.musik.GetComponentsInChildren<AudioSource>(), a => a.isPlaying && a.clip.name == "Meny");
		Assert.Equal(new[] { true, false, false }, menu.ShowButtonsText.Select(t => t.animation.isPlaying));
		Play.Do("wait 1");
		Assert.All(menu.buttons, b => Assert.NotEqual(Vector3.one, b.Spriteimg.transform.localScale));

		Play.Do("tap 60 60");
		Assert.True(menu.Quit.Active);
		Play.Do("tap 585 268");
		Assert.False(menu.ExitMeny);
		Play.Do("tap 512 450");
		Assert.Equal(1, menu.State);
		Play.Do("key Escape", "wait 0.5", "key Escape", "tap 385 268");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void S3_WorldsShowTheirStoneScoresPageAndOpenAWorldsLevels()
	{
		StartMeny menu = Menu.Build();
		for (int i = 0; i < 4; i++)
			PlayerPrefs.SetString("" + i, "3-1-0");
		PlayerPrefs.SetString("9", "2-1-0");
		Play.Do("wait 1", "tap 512 450", "wait 0.5");
		WorldSelection worlds = menu.world;
		Assert.True(worlds.Stones[0].First.renderer.enabled);
		Assert.Equal(new[] { 1, 2 }, new[] { worlds.Stones[0].First.spriteId, worlds.Stones[0].Second.spriteId });
		Assert.False(worlds.Stones[1].First.renderer.enabled);
		Assert.Equal(2, worlds.Stones[1].Second.spriteId);

		Play.Do("tap 950 384", "wait 1");
		Assert.True(worlds.indikation[1].renderer.enabled);
		Assert.False(worlds.buttons[0].button.gameObject.activeSelf);
		Play.Do("tap 74 384", "wait 1");
		Assert.True(worlds.buttons[0].button.gameObject.activeSelf);

		Play.Do("tap 512 500", "wait 0.5");
		Assert.Equal(2, menu.State);
		Assert.Equal(new[] { false, true, false, false }, menu.pickLevel.Worlds.Select(w => w.activeSelf));
		Play.Do("key Escape", "wait 0.5", "tap 60 60");
		Assert.Equal(0, menu.State);
		Assert.True(menu.ExitButton.renderer.enabled);
	}

	[Fact]
	public void S4_AnOpenLevelStartsAndBackFromItTheListShowsItsGemsAndTheNextLevelOpen()
	{
		StartMeny menu = Menu.Build();
		Play.Do("wait 1", "tap 512 450", "wait 0.5", "tap 212 500", "wait 0.5");
		List<LevelButtonInfo> list = menu.pickLevel.levelbuttonInfo;
		Assert.True(list[1].LockOn);
		Play.Do("tap 512 600", "wait 1");
		Assert.True(menu.gameObject.activeSelf);
		Play.Do("tap 312 600", "wait 1");
		Assert.False(menu.gameObject.activeSelf);
		Scenes.Game = WorldHelper.LoadLevel;
		Assert.Equal(0, Scenes.Game.LevelNr);

		Play.Throw();
		Play.Do("tap 512 250", "wait 1");
		Assert.True(menu.gameObject.activeSelf);
		Assert.False(Scenes.Game.gameObject.activeSelf);
		Assert.Equal(2, menu.State);
		Assert.Equal(new[] { 1f, 0.3f }, list[0].dimonds.Take(2).Select(d => d.color.a));
		Assert.False(list[1].LockOn);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void S5_SettingsToggleSoundAndRememberIt()
	{
		StartMeny menu = Menu.Build();
		Play.Do("wait 1", "tap 512 350", "wait 0.5");
		Assert.Equal("on", menu.settings.text.text);
		Play.Do("tap 512 400");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("Ljud", 0));
		Play.Do("tap 60 60", "wait 0.5");
		Assert.Equal(0, menu.State);
		Play.Do("tap 512 350", "wait 0.5");
		Assert.Equal("off", menu.settings.text.text);
		Play.Do("tap 512 400");
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void S6_ASecretCodeOpensItsSecretLevelWhichStarts()
	{
		StartMeny menu = Menu.Build();
		Play.Do("wait 1", "tap 512 250", "wait 0.5");
		guiTextHandler code = menu.hemlig.GetComponent<guiTextHandler>();
		Assert.Contains(PlayerPrefs.GetString("Code", ""), code.Codes);
		Assert.Equal(PlayerPrefs.GetString("Code", ""), code.text.GetComponent<tk2dTextMesh>().text);

		Play.Do("type \b\b\b\bBear", "tap 512 420");
		Assert.Equal("0-1-0", PlayerPrefs.GetString("-8", ""));
		Play.Do("tap 512 300", "wait 1");
		LoadLevel game = WorldHelper.LoadLevel;
		Assert.False(menu.gameObject.activeSelf);
		Assert.Equal(-8, game.LevelNr);
		Assert.Equal(game.HemligaBanor[1].name + "(Clone)", game.LevelInScene.name);
	}

	[Fact]
	public void S7_ExitSceneQuits()
	{
		Play.Start(2);
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void S8_PlaygroundBallIsHeldFlungAndDroppedMusicSwitchesAndLivesOn()
	{
		Player ball = Menu.Playground();
		Play.Do("wait 0.5");
		MusikHandler music = GH.mHandler;
		Assert.Equal("Song0", music.audio.clip.name);
		BounseEffect fx = ball.m_bounseEffect;
		Play.Do("press 300 300", "move 400 300");
		Assert.True(fx.Catsh.isPlaying);
		Assert.True(ball.rigidbody.velocity.x > 100);
		Play.Do("release");
		Assert.True(fx.Throw.isPlaying);
		Assert.True(ball.rigidbody.velocity.x > 50);

		Vector3 at = ball.transform.position;
		fx.Throw.Stop();
		Play.Do("press " + at.x + " " + at.y, "move 800 300", "wait 1");
		Assert.True(fx.Throw.isPlaying);
		Assert.NotEmpty(GH.helper.m_partikle);

		GH.helper.NextLevel(1);
		Play.Do("wait 0.5");
		Assert.True(music.audioS.isPlaying);
		Assert.Equal("Song1", music.audioS.clip.name);
		Play.Do("wait 3");
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(music);
	}

	[Fact]
	public void ALevelsNumberIsNineTimesItsWorldPlusItsPlaceInTheWorld()
	{
		StartMeny menu = Menu.Build();
		PlayerPrefs.SetString("11", "0-1-0");
		Play.Do("wait 1", "tap 512 450", "wait 0.5", "tap 512 500", "wait 0.5", "tap 712 600", "wait 1");
		Assert.Equal(11, WorldHelper.LoadLevel.LevelNr);
		Assert.Same(menu.Game.levels, WorldHelper.LoadLevel.levels);
	}

	[Fact]
	public void AWrongCodeOpensNothingAndShowsTheSignForASecond()
	{
		StartMeny menu = Menu.Build();
		Play.Do("wait 1", "tap 512 250", "wait 0.5", "type x", "tap 512 420");
		guiTextHandler code = menu.hemlig.GetComponent<guiTextHandler>();
		Assert.True(code.WrongCode.activeSelf);
		Assert.All(code.pickLevel.levelbuttonInfo, l => Assert.True(l.LockOn));
		Play.Do("wait 1");
		Assert.False(code.WrongCode.activeSelf);
	}
}

// The start menu's scene and the older playground, built as their scene files would hold them.
static class Menu
{
	// A fresh game whose splash gives way to a scene built here.
	static void Begin()
	{
		Play.Start(0);
		Object.Destroy(GameObject.Find("Logo"));
		Engine.BeginScene();
	}

	public static StartMeny Build()
	{
		Begin();
		GameObject managers = Scenes.BuildManagers();
		SoundEffectPlayer sfp = managers.GetComponent<SoundEffectPlayer>();
		MusikPlayer mp = managers.GetComponent<MusikPlayer>();
		CenterScore score = managers.GetComponent<CenterScore>();
		score.DiamantNr = Make.Digits("Diamonds", managers.transform, 0, 0);

		GameObject cam = Make.Obj("MenuCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<tk2dCamera>();
		StartMeny menu = cam.AddComponent<StartMeny>();
		Transform ui = cam.transform;
		menu.musik = mp;
		menu.effect = sfp;
		menu.BigMeny = Make.Obj("BigMeny", ui);
		Make.Anim(menu.BigMeny, "PickStoneLevel", 0.5f, "GotoHemligt", 0.5f, "GoToSettings", 0.5f);
		menu.buttons = new List<Button>();
		menu.ShowButtonsText = new List<TextGoIn>();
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
		Button back = menu.exitbutton = Make.GuiButton("Back", ui, 60, 60, 80, 80);
		menu.ExitButton = back.Spriteimg;
		menu.ReturnButton = Make.Sprite("Return", ui, 60, 60);
		Kfead fade = menu.feadObject = Make.Fade("Fade", ui);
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
		levels.levelbuttonInfo = Enumerable.Range(0, 9).Select(i => LevelButton(levels.transform, 312 + 200 * (i % 3), 600 - 150 * (i / 3))).ToList();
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
		code.enabled = false;
		PickLevelSecrate secrets = secret.pickLevel = code.pickLevel = Make.Add<PickLevelSecrate>(secret.transform, "SecretLevels");
		secrets.startMeny = menu;
		secrets.feadin = fade;
		secrets.BackButton = back;
		secrets.Worlds = new List<GameObject>();
		secrets.levelbuttonInfo = Enumerable.Range(0, 3).Select(i => LevelButton(secrets.transform, 312 + 200 * i, 300)).ToList();
		code.Codes = new List<string> { "frog", "bear", "wolf" };
		code.TextPos = Make.Obj("CodeField", secret.transform, 512, 500).transform;
		code.TextPos.localScale = new Vector3(300, 50, 1);
		code.text = Make.Text("Code", secret.transform, 512, 600).gameObject.AddComponent<CopyText>();
		code.text.text = Make.Text("CodeShadow", secret.transform, 514, 598);
		code.B = Make.GuiButton("Ok", secret.transform, 512, 420, 120, 60);
		code.WrongCode = Make.Obj("WrongCode", secret.transform, 512, 384, false);

		// The game prefab: the example's game over two worlds of nine levels and three secret ones.
		LevelList all = Make.Add<LevelList>(null, "Levels");
		Scenes.BuildGame(sfp, mp, all);
		LoadLevel game = menu.Game = Scenes.Game;
		all.transform.parent = game.transform;
		List<LevelInfo> two = new List<LevelInfo> { Scenes.Sublevel("Level1", 400, 325, 700, 420), Scenes.Sublevel("Level2", 470, 370, 700, 420) };
		all.Levels = Enumerable.Repeat(two, 9).SelectMany(l => l).ToList();
		all.BackGroundUse = 1;
		game.HemligaBanor = new List<LevelInfo> { two[0], two[1], two[0] };
		game.helpShow = Make.Add<ShowHelp>(game.transform, "Help");
		game.adMob = game.gameObject.AddComponent<AdMobPluginDemoScript>();
		game.gameObject.SetActive(true);
		Engine.MakePrefab(game.gameObject);
		Engine.EndScene();
		return menu;
	}

	static CalcStoneScore Stone(Transform parent, int world)
	{
		CalcStoneScore s = Make.Add<CalcStoneScore>(parent, "Score");
		s.WorldLevel = world;
		s.First = Make.Sprite("Tens", s.transform);
		s.Second = Make.Sprite("Ones", s.transform, 20, 0);
		return s;
	}

	static LevelButtonInfo LevelButton(Transform parent, float x, float y)
	{
		Button b = Make.GuiButton("Level", parent, x, y, 100, 100);
		LevelButtonInfo level = b.Spriteimg.gameObject.AddComponent<LevelButtonInfo>();
		level.button = b;
		level.LockedImg = Make.Obj("Lock", level.transform);
		level.dimonds = Enumerable.Range(0, 3).Select(g => Make.Sprite("Gem" + g, level.transform, 30 * g - 30, -40)).ToList();
		return level;
	}

	// The older playground: a ball to hold and fling, a danger zone, the scene fader and the music.
	public static Player Playground()
	{
		Begin();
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
		music.levelSwitch = new List<int> { 1, 2 };

		Player ball = Make.Add<Player>(null, "Ball", 300, 300);
		ball.gameObject.AddComponent<Rigidbody>();
		Make.Box(ball.gameObject, 40, 40, false);
		ball.FollowMouseObject = Engine.MakePrefab(Make.Obj("Pointer"));
		BounseEffect fx = Make.Add<BounseEffect>(null, "BallSounds");
		fx.gameObject.AddComponent<AudioSource>();
		fx.Floating = Make.Add<AudioSource>(fx.transform, "Floating");
		fx.Catsh = Make.Add<AudioSource>(fx.transform, "Catch");
		fx.Throw = Make.Add<AudioSource>(fx.transform, "Throw");
		fx.minus = 1;
		fx.m_clips = Make.Clips("Bounce", 2);
		ball.m_bounseEffect = Engine.MakePrefab(fx.gameObject).GetComponent<BounseEffect>();
		ball.animation = Make.Add<tk2dAnimatedSprite>(null, "BallLook");
		Make.Sprite("Lamp", ball.animation.transform, 10, 10).gameObject.AddComponent<LightEffect>().Max = 1.2f;
		Engine.MakePrefab(ball.animation.gameObject);
		ball.MoveSpeed = 2;
		ball.MinDis = 5;
		ball.MaxDis = 300;
		ball.LowerAfterRealise = 0.5f;
		Make.Box(Make.Obj("Danger", null, 800, 300), 100, 600, true).gameObject.AddComponent<DangerZone>();
		Engine.EndScene();
		return ball;
	}
}
