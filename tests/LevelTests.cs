using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Level play jobs (shared/jobs.md L1 to L18), run in the example's scene 1, and the rules they rest on.
public class LevelTests
{
	[Fact]
	public void L1_StartingAWorldBuildsItsSublevelWithItsBackgroundMusicBoundsThrowsBestAndPower()
	{
		Play.Start();
		Scenes.Sublevels[0].MoveX = 200;
		PlayerPrefs.SetString("0", "2-1-2500");
		GH.PowerInUse = 2;
		StartWorld(1);

		Assert.True(Play.Logged("Level_0_1_Started"));
		Assert.Equal("Level1(Clone)", Scenes.Game.LevelInScene.name);
		Assert.Equal(150, Hero.transform.position.x);
		Assert.True(Scenes.Game.BackGround[2].BackGround.activeSelf && Scenes.Game.BackGround[2].Trees.activeSelf);
		Assert.False(Scenes.Game.BackGround[1].BackGround.activeSelf);
		Assert.Contains(Scenes.Map.MP.GetComponentsInChildren<AudioSource>(), a => a.isPlaying && a.clip.name == "World2");
		Assert.Equal(-250, Scenes.Game.GetComponent<SettMa>().Left.transform.position.x);
		Assert.Equal(3, Scenes.Game.throwCounter.CurrentInt);
		Assert.Equal(2500, WorldHelper.OldScore);
		Assert.True(Hero.AxeCheld);
	}

	[Fact]
	public void L2_TheHeroIsTakenNearHimThrownTowardThePointerAndFallsUntilHeLands()
	{
		Play.Start();
		Play.StartFirstLevel();
		Play.Do("press 300 100");
		Assert.False(Hero.DragPlayer.Holding);
		Play.Do("release", "press 190 130", "move 100 200", "wait 0.1");
		Assert.True(Hero.DragPlayer.Holding && Hero.DragPlayer.dragImg.renderer.enabled);
		Assert.Equal(1, Scenes.Game.Throws);
		Assert.True(Hero.PlayerImg.scale.x < 0);
		Play.Do("move 200 300", "wait 0.1");
		Assert.True(Hero.PlayerImg.scale.x > 0);
		Play.Do("release", "wait 0.5");
		Assert.True(Hero.transform.position.y > 300);
		for (int i = 0; i < 90 && !Hero.triggers.Bottom.Triggerd; i++)
			Play.Do("wait 0.034");
		Play.Do("wait 0.034");
		Assert.True(Hero.triggers.Bottom.Triggerd);
		Assert.Equal(Hero.StartGrav, Hero.GravSpeed);

		Play.Start();
		AddToLevel(l => Make.Box(Make.Add<CantHoldZone>(l, "NoHold", 150, 100).gameObject, 100, 100, true));
		Play.StartFirstLevel();
		Play.Do("press 150 100");
		Assert.False(Hero.DragPlayer.Holding);
	}

	[Fact]
	public void L3_ADiamondShowsItsThrowsIsCollectedIntoTheHudOrVanishesAfterTooManyThrows()
	{
		Play.Start();
		Scenes.Sublevels[1].transform.GetChild(2).GetComponent<Coin>().Throws = 1;
		Play.StartFirstLevel();
		CointScript coin = WorldHelper.Coins[0];
		// The digit sprites' ids are the digit plus 11: the diamond shows its 5 throws.
		Assert.Equal(5 + 11, coin.score.Fyra.spriteId);
		Play.Throw();
		Assert.Equal(1, Scenes.Game.Dimonds);
		Assert.False(coin.Active || coin.renderer.enabled || coin.MoveImg.renderer.enabled);
		Assert.Equal(0.25f, Scenes.Gui.guiCoins[0].sprite.scale.x);
		Assert.Equal(0, Scenes.Gui.guiCoins[1].sprite.scale.x);

		// The second sublevel's diamond lasts one throw.
		Play.Do("tap 650 250", "wait 2", "tap 150 100");
		coin = WorldHelper.Coins[0];
		Assert.True(coin.Active);
		Play.Do("tap 150 100");
		Assert.False(coin.Active || coin.renderer.enabled);
		Assert.Equal(0 + 11, coin.score.Fyra.spriteId);
		Assert.Equal(0, Scenes.Game.Dimonds);
	}

	[Fact]
	public void L4_GoalWithADiamondShowsTheWinScreenAndWithoutOneTheEndSign()
	{
		Play.Start();
		Play.StartFirstLevel();
		// Under the diamond, into the goal.
		Play.Throw(200, 130);
		Assert.True(Scenes.Gui.RestartEndSign.activeSelf);
		Assert.False(Scenes.Win.ActiveWinScreen);
		Assert.True(Play.Logged("Level_0_0_Fail_0"));

		Play.Do("tap 430 300", "wait 1");
		Play.Throw();
		Assert.True(Scenes.Win.ActiveWinScreen);
		Assert.Equal(3000, Scenes.Game.TotalScore);
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevelMap", 0));
		Assert.True(Play.Logged("Level_0_0_Done_1"));
	}

	[Fact]
	public void L5_WinScreenCountsUpGrowsTheGemsSavesTheBestAndItsButtonsAct()
	{
		Play.Start();
		Play.StartFirstLevel();
		Play.Do("press 150 100", "move 250 200", "move 350 300", "release");
		for (int i = 0; i < 60 && !Scenes.Win.ActiveWinScreen; i++)
			Play.Do("wait 0.034");
		Play.Do("wait 0.1");
		Assert.InRange(int.Parse(Scenes.Win.ScoreText.text), 1, 2999);
		Play.Do("wait 2");
		Assert.Equal(" 3000", Scenes.Win.ScoreText.text);
		Assert.True(Scenes.Win.Gems[0].Img.renderer.enabled && Scenes.Win.Gems[0].Img.scale.x >= 1);
		Assert.False(Scenes.Win.Gems[1].Img.renderer.enabled);
		Assert.Contains(Scenes.Win.WellDoneText.text, Languish.SprakList.texts[4].texts);
		Assert.Equal("1-1-3000", PlayerPrefs.GetString("0", ""));
		Assert.Equal("0-1-0", PlayerPrefs.GetString("1", ""));

		Play.Do("tap 370 250", "wait 0.5");
		Assert.True(Scenes.Gui.RestartSign.activeSelf);
		Play.Do("tap 590 384", "wait 0.5");
		Assert.True(Scenes.Win.ActiveWinScreen);
		Play.Do("tap 512 250", "wait 3");
		Assert.True(Scenes.Map.gameObject.activeSelf && !Scenes.Game.gameObject.activeSelf);
	}

	[Fact]
	public void L6_NextSlidesInTheSecondSublevelAndAfterTheLastTheMapComesBackWithTheBestScore()
	{
		Play.Start();
		Play.StartFirstLevel();
		Play.Do("tap 150 100");
		Play.Throw();
		Play.Do("tap 650 250", "wait 0.5");
		Assert.True(Play.Logged("Level_1_0_Started"));
		Assert.True(Scenes.Game.LevelInScene.animation.IsPlaying("LevelIn"));
		Play.Do("wait 1.5");
		Assert.Equal("Level2(Clone)", Scenes.Game.LevelInScene.name);
		Assert.Equal(150, Hero.transform.position.x);
		Play.Throw();
		Play.Do("tap 650 250", "wait 3");
		// 2000 - 200 + 1000, then 3000.
		Assert.Equal(5800, PlayerPrefs.GetInt("BestScoreL0", 0));
		Assert.Equal(-1, PlayerPrefs.GetInt("CurrentPlayedLevel", 0));
		Assert.True(Scenes.Map.gameObject.activeSelf && !Scenes.Game.gameObject.activeSelf);

		// A better total on a replay is the new best, shown as a record.
		Play.Do("tap 512 384", "wait 6", "tap 400 300", "wait 0.5", "tap 170 90", "wait 0.5", "tap 450 250", "wait 3");
		Play.WinWorld();
		Assert.Equal(6000, PlayerPrefs.GetInt("BestScoreL0", 0));
		Assert.True(Scenes.LevelDone.RecordSign.activeSelf);
	}

	[Fact]
	public void L7_RestartCostsAHeartAndResetsTheHeroDiamondsScoreAndThrows()
	{
		Play.Start();
		Play.StartFirstLevel();
		// Through the diamond, over the goal.
		Play.Throw(200, 235);
		Assert.Equal(1, Scenes.Game.Dimonds);
		Play.Do("tap 40 720", "wait 0.5");
		Assert.True(Scenes.Gui.RestartSign.activeSelf && WorldHelper.GamePaused);
		Play.Do("tap 590 384", "wait 0.5");
		Assert.False(Scenes.Gui.RestartSign.activeSelf || WorldHelper.GamePaused);
		Assert.Equal(8, GH.centerScore.Harts);

		Restart();
		Assert.Equal(7, GH.centerScore.Harts);
		Assert.True(Play.Logged("Level_0_0_Restart"));
		Assert.Equal(0, Scenes.Game.Dimonds + Scenes.Game.Throws + Scenes.Game.TotalScore);
		Assert.True(WorldHelper.Coins[0].Active && WorldHelper.Coins[0].renderer.enabled);
		Assert.Equal(150, Hero.transform.position.x);
	}

	[Fact]
	public void L8_PauseFreezesTheHeroUntilResumeAndOffersRestartAndMenu()
	{
		Play.Start();
		Play.StartFirstLevel();
		Play.Do("press 150 100", "move 250 200", "release", "wait 0.2", "tap 110 720");
		Vector3 at = Hero.transform.position;
		Play.Do("wait 1", "press " + at.x + " " + at.y);
		Assert.True(WorldHelper.GamePaused && Hero.rigidbody.isKinematic);
		Assert.True(at == Hero.transform.position);
		Assert.False(Hero.DragPlayer.Holding);
		Play.Do("release", "tap 512 450", "wait 1");
		Assert.False(WorldHelper.GamePaused);
		Assert.True(Hero.transform.position.x > at.x + 100);

		Play.Do("tap 110 720", "wait 0.5", "tap 512 290", "wait 0.5");
		Assert.True(Scenes.Gui.RestartSign.activeSelf);
		Play.Do("tap 590 384", "tap 110 720", "wait 0.5", "tap 512 370", "wait 3");
		Assert.True(Scenes.Map.gameObject.activeSelf && !Scenes.Game.gameObject.activeSelf);
	}

	[Fact]
	public void L9_TimeAttackWaitsForATapOnTheHeroThenEachPassedMarkTakesADiamond()
	{
		TimeHandler time = StartTimeAttack();
		Assert.True(WorldHelper.GamePaused && time.TimeAttackInfo.activeSelf);
		Assert.Equal(3000, Scenes.Game.TotalScore);
		Play.Do("wait 1");
		Assert.Equal(0, time.text.CurrentInt);

		Play.Do("tap 150 100", "wait 3.8");
		Assert.False(WorldHelper.GamePaused || time.TimeAttackInfo.activeSelf);
		Assert.Equal(3, Scenes.Game.Dimonds);
		Play.Do("wait 6.5");
		Assert.Equal(0, Scenes.Game.Dimonds + Scenes.Game.TotalScore);
		Assert.InRange(time.text.CurrentInt, 1000, 1100);
		Assert.All(Scenes.Gui.guiCoins, c => Assert.Equal(0, c.sprite.scale.x));
	}

	[Fact]
	public void L10_PowersActAndTheFireballAimsWhileHeldAndFliesUntilItHits()
	{
		Play.Start();
		GH.PowerInUse = 1;
		Play.StartFirstLevel();
		// Passes under the diamond, which the magnet draws in.
		Play.Throw(200, 140);
		Assert.Equal(1, Scenes.Game.Dimonds);

		Play.Start();
		GH.PowerInUse = 3;
		Play.StartFirstLevel();
		FireBall fire = Hero.GetComponent<FireBall>();
		WorldHelper.PowerMeny.UsePowerSimple(0);
		Play.Do("tap 960 400");
		Assert.True(WorldHelper.GamePaused && fire.PowerSkylt.activeSelf);
		Assert.Equal(1, Hero.playerPower.collider.material.bounciness);
		Play.Do("press 500 40", "wait 0.2");
		Assert.True(Quaternion.Angle(Hero.PlayerImg.transform.rotation, Quaternion.identity) > 10);
		Play.Do("release", "wait 0.2");
		Assert.True(fire.FireImg.gameObject.activeSelf && fire.FireImg.transform.position.x > 200);
		Play.Do("wait 0.3");
		Assert.False(fire.FireImg.gameObject.activeSelf);
		Assert.Equal("Ground", fire.FireImg.TriggerdObj.gameObject.name);

		Play.Do("tap 110 720", "wait 0.5", "tap 512 370", "wait 3");
		Assert.False(Hero.playerPower.Bounsy || WorldHelper.PowerMeny.buttons[0].gameObject.activeSelf);
	}

	[Fact]
	public void L11_AxesFlyAlongTheLineAndKnockTheHeldHeroAwayUnlessShielded()
	{
		Play.Start();
		AddToLevel(l =>
		{
			AxeThrower axes = Make.Add<AxeThrower>(l, "Axes", 450, 100);
			YxaAnimation arm = axes.gameObject.AddComponent<YxaAnimation>();
			arm.imgHand1 = Make.Sprite("Hand1", axes.transform);
			arm.imgHand2 = Make.Sprite("Hand2", axes.transform);
			arm.imgHand3 = Make.Sprite("Hand3", axes.transform);
			arm.imgYxa1 = Make.Sprite("Axe1", axes.transform);
			arm.imgYxa2 = Make.Sprite("Axe2", axes.transform);
			arm.Speed = 0.2f;
			axes.StartPoint = Make.Obj("From", axes.transform);
			axes.EndPoint = Make.Obj("To", axes.transform, -600, 0);
			axes.AxeObjects = new List<GameObject> { Engine.MakePrefab(Make.Sprite("Axe").gameObject) };
			axes.SpawnTimer = new List<float> { 1 };
			axes.StartSpeed = axes.TargetSpeed = 300;
			axes.TotalAxe = 3;
			axes.PreStart = 1;
		});
		Play.StartFirstLevel();
		Func<IEnumerable<float>> flying = () => Part("Axes").GetComponentsInChildren<tk2dSprite>().Where(s => s.name == "Axe(Clone)" && s.renderer.enabled).Select(s => s.transform.position.x);
		// Held where he stands until an axe reaches him.
		Play.Do("press 150 100");
		for (int i = 0; i < 90 && Hero.DragPlayer.Holding; i++)
			Play.Do("wait 0.034");
		Assert.True(Hero.rigidbody.velocity.x < -500);
		Assert.True(Camera.main.GetComponent<KSkaka>().SkakId > 0);

		// Restarted with the shield: the axes start again from the thrower and vanish on him.
		GH.PowerInUse = 2;
		Play.Do("release", "tap 40 720", "wait 0.5", "tap 430 384", "wait 0.6");
		Assert.All(flying(), x => Assert.True(x > 300));
		Play.Do("press 150 100", "wait 1");
		Assert.True(Hero.DragPlayer.Holding);
		Assert.All(flying(), x => Assert.True(x > 300));
	}

	[Fact]
	public void L12_ATriggerPlateMovesTheLogSwingsTheLeverAndRestartPutsThemBack()
	{
		Play.Start();
		AddToLevel(l =>
		{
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
			EventTriggerd door = Make.Add<EventTriggerd>(l, "Door", 800, 600), wall = Make.Add<EventTriggerd>(l, "Wall"), mill = Make.Add<EventTriggerd>(l, "Mill");
			door.gameObject.AddComponent<MoveUp>();
			wall.gameObject.AddComponent<Remove>();
			mill.gameObject.AddComponent<startRotate>().RotationSpeed = 90;
			plate.events = new List<EventTriggerd> { log, lever, door, wall, mill };
		});
		Play.StartFirstLevel();
		Play.Throw();
		Assert.True(Part("Log").position.x > 650);
		Assert.True(Part("Stick").rotation.eulerAngles.z > 300);
		Assert.Equal(610, Part("Door").position.y);
		Assert.Null(Part("Wall"));
		Assert.True(Part("Mill").rotation.eulerAngles.z > 90);

		Play.Do("tap 370 250", "wait 0.5", "tap 430 384", "wait 1.5");
		Assert.Equal(600, Part("Log").position.x);
		Assert.Equal(0, Quaternion.Angle(Part("Stick").rotation, Quaternion.identity), 1);
		Assert.False(Part("Log").GetComponent<MoveLogEvent>().Triggerd);
	}

	[Fact]
	public void L13_BreakablesBreakOnHitsSendTheirLeavesFlyingAndComeBackOnRestart()
	{
		Play.Start();
		AddToLevel(l =>
		{
			Transform bush = Make.Obj("Bush", l, 230, 180).transform;
			Make.Box(Make.Obj("BushBox", bush), 40, 40, false).gameObject.AddComponent<Destroy>().Life = 50;
			Make.Sprite("Leaf", bush).gameObject.AddComponent<LeafEffect>();
			Transform crate = Make.Obj("Crate", l, 330, 270).transform;
			Make.Box(Make.Obj("CrateBox", crate), 40, 40, false).gameObject.AddComponent<DestroyObject>().StartLifeHitts = 1;
			Make.Add<FallaObject>(l, "Rock", 900, 600).gameObject.AddComponent<Rigidbody>();
		});
		Play.StartFirstLevel();
		GameObject crate = Part("Crate").gameObject, rock = Part("Rock").gameObject;
		Assert.True(rock.activeSelf);
		rock.rigidbody.velocity = Vector3.down * 200;
		Play.Do("press 150 100", "move 250 200", "move 350 300", "release", "wait 0.4");
		Assert.False(Part("BushBox").collider.enabled);
		Assert.True(Part("Leaf").position != new Vector3(230, 180, 0));
		Assert.False(crate.activeSelf);
		Assert.True(Hero.rigidbody.velocity.x < 200);

		Restart();
		Assert.True(crate.activeSelf);
		Assert.True(rock.transform.position == new Vector3(900, 600, 0));
	}

	[Fact]
	public void L14_ForceZonesPushLiftAndSpin()
	{
		foreach (Action<Transform> zone in new Action<Transform>[] {
			l => { Flekto f = Zone<Flekto>(l); f.Power = 1; f.MaxDis = 50; f.StartPos = Make.Obj("From", f.transform, 0, -50); },
			l => { Flekt f = Zone<Flekt>(l); f.Bottom = Make.Obj("From", f.transform, 0, -50); f.transform.rotation = Quaternion.Euler(-90, 0, 0); },
			l => Zone<FlyGround>(l) })
		{
			Play.Start();
			AddToLevel(zone);
			Play.StartFirstLevel();
			Assert.True(Hero.transform.position.y > 100 || Hero.rigidbody.velocity.y > 0);
		}

		Play.Start();
		AddToLevel(l =>
		{
			Make.Obj("Float", l, 600, 600).AddComponent<Rigidbody>().gameObject.AddComponent<WatterEffect>();
			Snurra spin = Make.Add<Snurra>(l, "Spinner", 800, 600);
			spin.gameObject.AddComponent<Rigidbody>();
			spin.On = true;
			spin.RotationSpeed = 2;
		});
		Play.StartFirstLevel();
		Assert.True(Part("Float").rigidbody.velocity.y > 0);
		Assert.True(Part("Spinner").rotation.eulerAngles.z > 100);
		Play.Do("tap 40 720", "wait 0.5", "tap 430 384", "wait 0.6");
		Assert.True(Part("Spinner").rotation.eulerAngles.z < 30);
	}

	[Fact]
	public void L15_TheCameraFollowsTheHeroWithinTheBoundsShakesOnHardHitsAndMovesTheBackgrounds()
	{
		Play.Start();
		Scenes.Sublevels[0].MoveX = 500;
		Scenes.Sublevels[0].MoveY = 300;
		AddToLevel(l =>
		{
			Make.Box(Make.Obj("Wall", l, 350, 290), 40, 40, false);
			Make.Add<CamCheke>(l, "Quake");
			RandomChacke tremble = Make.Add<RandomChacke>(l, "Tremble");
			tremble.RandomSkakX = tremble.RandomSkakY = tremble.DurationTimer = new Vector2(1, 2);
			tremble.TimmerBeten = new Vector2(0.05f, 0.05f);
			FollowPlayer hills = Make.Add<FollowPlayer>(l, "Hills", 0, 300);
			hills.player = Hero.gameObject;
			hills.ScrollBackGroundX = true;
			hills.ScrollSpeed = 1;
			hills.MaxX = new Vector2(1000, -1000);
			Paralax clouds = Make.Add<Paralax>(l, "Clouds", 0, 500);
			clouds.ParalaxObject = Scenes.Game.cam.gameObject;
			clouds.Value = 0.5f;
			clouds.Calc = true;
		});
		Play.StartFirstLevel();
		Transform cam = Camera.main.transform;
		Assert.True(cam.position == new Vector3(-234, 0, 0));
		Assert.True(Part("Tremble").position != Vector3.zero);
		GH.camChake.Run();
		// The hero stands at screen x 384 with the camera at -234.
		Play.Do("press 384 100", "move 484 200");
		Assert.NotEqual(0, Part("Quake").position.x);
		Play.Do("move 584 300", "release", "wait 0.3");
		Assert.True(cam.position.x > -200);
		Assert.True(Part("Hills").position.x > 150 && Part("Clouds").position.x > 0);
		Play.Do("wait 0.05");
		Assert.True(cam.GetComponent<KSkaka>().Counter > 0);
		Assert.Contains(Scenes.Map.SEP.GetComponentsInChildren<AudioSource>(), a => a.clip != null && a.clip.name.StartsWith("Bump"));
	}

	[Fact]
	public void L16_ALogIsBuiltFromTheWorldsEndAndMiddleTiles()
	{
		Play.Start();
		AddToLevel(l =>
		{
			TileLoggs log = Make.Add<TileLoggs>(l, "Logg", 600, 200);
			log.Box = Make.Obj("LoggBox", log.transform);
			log.Box.AddComponent<Renderer>();
			log.Box.transform.localScale = new Vector3(200, 30, 1);
			log.Sprite = Make.Sprite("Tile", log.transform);
		});
		Play.StartFirstLevel();
		int[] tiles = Part("Logg").GetComponentsInChildren<tk2dSprite>().Where(s => s.renderer.enabled).Select(s => s.spriteId).ToArray();
		Assert.Equal(5, tiles.Length);
		Assert.True(tiles[0] == 15 && tiles[4] == 15);
		Assert.All(tiles.Skip(1).Take(3), t => Assert.Contains(t, new[] { 11, 12 }));
		Assert.Equal(196, Part("LoggBox").localScale.x);
	}

	[Fact]
	public void L17_TheTutorialStepsThroughItsTextsThenDrawsLinesWhileTheHeroIsHeld()
	{
		Play.Start();
		AddToLevel(l =>
		{
			HelpHandler help = Make.Add<HelpHandler>(l, "Help");
			help.SpawnLine = Engine.MakePrefab(Make.Sprite("Line").gameObject);
			help.SpawnTimer = 0.1f;
			help.SpawnPoint = Make.Obj("LineFrom", help.transform, 150, 100);
			help.Texts = Enumerable.Range(0, 3).Select(i => Make.Obj("Text" + i, help.transform, 0, 0, false).AddComponent<tk2dTextMesh>()).ToList();
			help.Arrow = Make.Sprite("Arrow", help.transform);
			Make.Anim(help.Arrow.gameObject, "StevePoint", 1f, "HousePoint", 1f);
			help.Hand = Make.Sprite("Hand", help.transform, 150, 100).gameObject.AddComponent<HandEffect>();
			Make.Anim(help.Hand.gameObject, "HandMove", 1f);
		});
		Play.StartFirstLevel();
		HelpHandler tutorial = Part("Help").GetComponent<HelpHandler>();
		for (int step = 0; step < 3; step++)
		{
			Assert.True(tutorial.Texts[step].gameObject.activeSelf);
			Assert.False(Hero.DragPlayer.enabled);
			Play.Do("tap 150 100");
		}
		Assert.True(Hero.DragPlayer.enabled && tutorial.Hand.PulseActive);
		Assert.False(tutorial.Arrow.gameObject.activeSelf);
		Assert.Equal(0, Scenes.Game.Throws);
		Play.Do("press 150 100", "move 200 150", "wait 0.5");
		Assert.True(tutorial.lineObjekts.Count > 2);
		Play.Do("release", "wait 0.1");
		Assert.Empty(tutorial.lineObjekts);
		Assert.False(tutorial.Hand.renderer.enabled);
	}

	[Fact]
	public void L18_HudButtonsRestartWithTheirEffectAndNextSkipsTheSublevel()
	{
		Play.Start();
		Play.StartFirstLevel();
		Play.Do("tap 40 720");
		Assert.True(Scenes.Gui.RestartSign.activeSelf);
		Assert.True(Scenes.Gui.buttons[0].Spriteimg.scale.x > 1);
		Play.Do("tap 590 384", "wait 1");
		Assert.False(Scenes.Gui.RestartSign.activeSelf);
		Assert.Equal(1, Scenes.Gui.buttons[0].Spriteimg.scale.x, 1);
		Play.Do("tap 980 720", "wait 2");
		Assert.True(Play.Logged("Level_1_0_Started"));
		Assert.Equal(1, Scenes.Game.LevelNr);
	}

	[Fact]
	public void TheScoreIs2000Less200AThrowAfterTheFirstPlus1000ADiamond()
	{
		Play.Start();
		Play.StartFirstLevel();
		// Two taps on the hero are two throws that send him nowhere.
		Play.Do("tap 150 100", "tap 150 100");
		Play.Throw();
		Assert.Equal(3, Scenes.Game.Throws);
		Assert.Equal(2000 - 2 * 200 + 1000, Scenes.Game.TotalScore);
		Assert.Equal(2600, PlayerPrefs.GetInt("CurrentLevelMapScore", 0));
	}

	[Fact]
	public void AFourthThrowOfThreeShowsTheEndSign()
	{
		Play.Start();
		Play.StartFirstLevel();
		Play.Do("tap 150 100", "tap 150 100", "tap 150 100", "wait 0.5");
		Assert.False(Scenes.Gui.RestartEndSign.activeSelf);
		Play.Do("tap 150 100", "wait 0.5");
		Assert.True(Scenes.Gui.RestartEndSign.activeSelf && WorldHelper.GamePaused);
		Assert.True(Play.Logged("Level_0_0_Fail_Restart_0"));
		Play.Do("tap 430 300", "wait 1");
		Assert.Equal(0, Scenes.Game.Throws);
		Assert.False(Scenes.Gui.RestartEndSign.activeSelf);
	}

	[Fact]
	public void ARestartIsRefusedWithoutHearts()
	{
		Play.Start();
		Play.StartFirstLevel();
		Play.Do("tap 150 100");
		for (int i = 0; i < 8; i++)
			Play.Do("key S");
		Play.Do("tap 40 720", "wait 0.5", "tap 430 384", "wait 1");
		Assert.Equal(0, GH.centerScore.Harts);
		Assert.True(Scenes.Gui.RestartSign.activeSelf);
		Assert.Equal(1, Scenes.Game.Throws);
		Assert.False(Play.Logged("Level_0_0_Restart"));
	}

	[Fact]
	public void DiamondsLostOnTheTimeAttackMarksAreMissingFromTheWin()
	{
		StartTimeAttack();
		Play.Do("tap 150 100", "wait 4.5");
		Play.Throw();
		Assert.True(Scenes.Win.ActiveWinScreen);
		Assert.Equal(2, Scenes.Game.Dimonds);
		Assert.Equal(2000 - 200 + 2 * 1000, Scenes.Game.TotalScore);
		Assert.False(Scenes.Win.Gems[2].Img.renderer.enabled);
	}

	static Char Hero { get { return Scenes.Game.PlayerObj; } }

	// Builds parts into a sublevel's prefab, as its scene file would hold them; they wake when the level is made.
	static void AddToLevel(Action<Transform> build, int sublevel = 0)
	{
		Engine.BeginScene();
		build(Scenes.Sublevels[sublevel].transform);
		Engine.MakePrefab(Scenes.Sublevels[sublevel].gameObject);
		Engine.EndScene();
	}

	// An active part of the sublevel being played.
	static Transform Part(string name)
	{
		return Scenes.Game.LevelInScene.GetComponentsInChildren<Transform>().FirstOrDefault(t => t.name == name);
	}

	// A trigger zone around the hero's start.
	static T Zone<T>(Transform level) where T : Component
	{
		T zone = Make.Add<T>(level, typeof(T).Name, 150, 100);
		Make.Box(zone.gameObject, 100, 100, true);
		return zone;
	}

	static void Restart()
	{
		Play.Do("tap 40 720", "wait 0.5", "tap 430 384", "wait 2");
	}

	// Starts a world's first sublevel as MapScript.CreateLevel does.
	static void StartWorld(int world)
	{
		Scenes.Map.Cam.gameObject.SetActive(false);
		Scenes.Map.gameObject.SetActive(false);
		Scenes.Game.gameObject.SetActive(true);
		Scenes.Game.MenyScreen = Scenes.Map;
		Scenes.Game.SettLevel(0, Scenes.LevelInfo.levels.levels[world], world);
		Play.Do("wait 1");
	}

	// The second sublevel made a time attack, reached through the first.
	static TimeHandler StartTimeAttack()
	{
		Play.Start();
		Scenes.Sublevels[1].UseTimer = true;
		Play.StartFirstLevel();
		Play.Throw();
		Play.Do("tap 650 250", "wait 2");
		return Scenes.Game.TimeAttack;
	}
}
