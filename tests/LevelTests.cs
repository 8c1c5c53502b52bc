/*
 * Plays whole sessions through the Play helper and checks the scene state they leave, reached
 * through Scenes, WorldHelper, GH, PlayerPrefs and the logged events. Each test calls Play.Start,
 * then enters a sublevel with StartFirstLevel or StartSublevel, then drives it with Do commands
 * (press, move, release, tap, wait, key) given in screen coordinates, or with Play.Throw. Some
 * tests call Play.Start again partway through to begin a fresh session. The hero starts at x 150,
 * so "tap 150 100" lands on him. The helpers at the end read the hero, find named sublevel parts,
 * and run the restart taps that several tests share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Level play jobs, run in the example's scene 1, and the rules they rest on.
public class LevelTests
{
	[Fact]
	public void StartingAWorldBuildsItsSublevelWithItsBackgroundMusicBoundsThrowsBestAndPower()
	{
		Play.Start();
		// The saved entry under key "2" ends in 2500; after starting, the test expects exactly
		// that value as WorldHelper.OldScore.
		PlayerPrefs.SetString("2", "2-1-2500");
		Play.StartSublevel(2, 2, 2);

		Assert.True(Play.Logged("Level_2_2_Started"));
		Assert.Equal("Axes(Clone)", Scenes.Game.LevelInScene.name);
		// 150 is the hero's start x in every sublevel these tests enter; other tests compare
		// against it after a restart or a Next.
		Assert.Equal(150, Hero.transform.position.x);
		Assert.True(Scenes.Game.BackGround[1].BackGround.activeSelf && Scenes.Game.BackGround[1].Trees.activeSelf);
		Assert.False(Scenes.Game.BackGround[2].BackGround.activeSelf);
		Assert.Contains(Scenes.Map.MP.GetComponentsInChildren<AudioSource>(), a => a.isPlaying && a.clip.name == "World1");
		Assert.Equal(-550, Scenes.Game.GetComponent<SettMa>().Left.transform.position.x);
		Assert.Equal(3, Scenes.Game.throwCounter.CurrentInt);
		Assert.Equal(2500, WorldHelper.OldScore);
		Assert.True(Hero.AxeCheld);
	}

	[Fact]
	public void TheHeroIsTakenNearHimThrownTowardThePointerAndFallsUntilHeLands()
	{
		Play.Start();
		Play.StartFirstLevel();
		// This press is 150 units right of the hero, too far away to take him.
		Play.Do("press 300 100");
		Assert.False(Hero.DragPlayer.Holding);
		// The press at 190 130 is close enough to take him. Only moving and waiting follow, with
		// no release, yet a throw is already counted.
		Play.Do("release", "press 190 130", "move 100 200", "wait 0.1");
		Assert.True(Hero.DragPlayer.Holding && Hero.DragPlayer.dragImg.renderer.enabled);
		Assert.Equal(1, Scenes.Game.Throws);
		// The hero's image faces by its x scale. Dragging to the left of him makes it negative,
		// and dragging to the right at 422 flips it back.
		Assert.True(Hero.PlayerImg.scale.x < 0);
		Play.Do("move 200 300", "wait 0.1");
		Assert.True(Hero.PlayerImg.scale.x > 0);
		Play.Do("release", "wait 0.5");
		Assert.True(Hero.transform.position.y > 300);
		// 90 steps of 0.034 s allow about 3 s to land. The extra step at 428 gives the landing one
		// frame to restore gravity.
		for (int i = 0; i < 90 && !Hero.triggers.Bottom.Triggerd; i++)
			Play.Do("wait 0.034");
		Play.Do("wait 0.034");
		Assert.Equal(Hero.StartGrav, Hero.GravSpeed);

		// Taken in the air, he is held where he is.
		Play.Do("press 150 100", "move 150 175", "move 150 250", "release", "wait 0.3");
		// The press goes to wherever the hero is at that moment, so it tests taking him
		// mid-flight.
		Play.Do("press " + Hero.transform.position.x + " " + Hero.transform.position.y, "wait 0.3");
		Assert.True(Hero.DragPlayer.Holding && Hero.transform.position.y > 150);

		// The tutorial's throw passes the no-hold zone, where he can't be taken.
		Play.Start();
		Play.StartSublevel(1, 1);
		Play.Do("tap 150 100", "tap 150 100", "tap 150 100", "press 150 100", "move 200 150", "move 250 200", "release");
		// The loop waits up to about 1 s for him to pass x 470. The press at 442 then falls where
		// he can't be held.
		for (int i = 0; i < 30 && Hero.transform.position.x < 470; i++)
			Play.Do("wait 0.034");
		Play.Do("press " + Hero.transform.position.x + " " + Hero.transform.position.y);
		Assert.False(Hero.DragPlayer.Holding);
	}

	[Fact]
	public void ALandedHeroRestsOnTheGroundAndIsThrownAgainInTheSameTry()
	{
		Play.Start();
		Play.StartFirstLevel();
		Play.Do("press 150 100", "move 150 175", "move 150 250", "release", "wait 6");
		// After 6 s he has settled just above y 100. The 11-unit range allows for the small height
		// at which he comes to rest.
		Assert.InRange(Hero.transform.position.y, 99, 110);
		// Throws 2 at 455 shows that the throw which wins is counted in the same try as the first
		// one.
		Play.Throw();
		Assert.True(Scenes.Win.ActiveWinScreen);
		Assert.Equal(2, Scenes.Game.Throws);
	}

	[Fact]
	public void ADiamondShowsItsThrowsIsCollectedIntoTheHudOrVanishesAfterTooManyThrows()
	{
		Play.Start();
		Play.StartSublevel(1, 2);
		CointScript first = WorldHelper.Coins.First(c => c.TotalThrows == 5), quick = WorldHelper.Coins.First(c => c.TotalThrows == 1);
		// The digit sprites' ids are the digit plus 11: the diamond shows its 5 throws.
		Assert.Equal(5 + 11, first.score.Fyra.spriteId);
		// A tap on the hero is a throw that sends him nowhere; the next is one too many for the second diamond.
		Play.Do("tap 150 100");
		// After one throw the diamond with a limit of 1 is still there. The throw at 469 is the
		// second one, over its limit.
		Assert.True(quick.Active);
		Play.Throw();
		Assert.False(quick.Active || quick.renderer.enabled);
		// 0 + 11 is digit 0 under the plus-11 rule above.
		Assert.Equal(0 + 11, quick.score.Fyra.spriteId);
		Assert.Equal(1, Scenes.Game.Dimonds);
		Assert.False(first.Active || first.renderer.enabled || first.MoveImg.renderer.enabled);
		// The first HUD slot grows to 0.25 for the one diamond held. The second slot stays at 0.
		Assert.Equal(0.25f, Scenes.Gui.guiCoins[0].sprite.scale.x);
		Assert.Equal(0, Scenes.Gui.guiCoins[1].sprite.scale.x);
	}

	[Fact]
	public void GoalWithADiamondShowsTheWinScreenAndWithoutOneTheEndSign()
	{
		Play.Start();
		Play.StartFirstLevel();
		// Under the diamond, into the goal.
		Play.Throw(200, 130);
		Assert.True(Scenes.Gui.RestartEndSign.activeSelf);
		Assert.False(Scenes.Win.ActiveWinScreen);
		Assert.True(Play.Logged("Level_0_0_Fail_0"));

		// 430 300 is where the end sign's restart is tapped. Afterwards one throw wins.
		Play.Do("tap 430 300", "wait 1");
		Play.Throw();
		Assert.True(Scenes.Win.ActiveWinScreen);
		// 3000 = 2000 for a win in one throw with nothing deducted, plus 1000 for the single
		// diamond.
		Assert.Equal(3000, Scenes.Game.TotalScore);
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevelMap", 0));
		Assert.True(Play.Logged("Level_0_0_Done_1"));
	}

	[Fact]
	public void WinScreenCountsUpGrowsTheGemsSavesTheBestAndItsButtonsAct()
	{
		Play.Start();
		Play.StartFirstLevel();
		Play.Do("press 150 100", "move 250 200", "move 350 300", "release");
		for (int i = 0; i < 60 && !Scenes.Win.ActiveWinScreen; i++)
			Play.Do("wait 0.034");
		Play.Do("wait 0.1");
		// Shortly after the win screen opens, the shown score is still counting up. It is parsed
		// as a number strictly between 0 and 3000.
		Assert.InRange(int.Parse(Scenes.Win.ScoreText.text), 1, 2999);
		Play.Do("wait 2");
		// The finished count is shown with a leading space.
		Assert.Equal(" 3000", Scenes.Win.ScoreText.text);
		Assert.True(Scenes.Win.Gems[0].Img.renderer.enabled && Scenes.Win.Gems[0].Img.scale.x >= 1);
		Assert.False(Scenes.Win.Gems[1].Img.renderer.enabled);
		Assert.Contains(Scenes.Win.WellDoneText.text, Languish.SprakList.texts[4].texts);
		Assert.Equal("1-1-3000", PlayerPrefs.GetString("0", ""));
		Assert.Equal("0-1-0", PlayerPrefs.GetString("1", ""));

		// 370 250 on the win screen opens the restart sign. 590 384 at 517 cancels it and leaves
		// the win screen up.
		Play.Do("tap 370 250", "wait 0.5");
		Assert.True(Scenes.Gui.RestartSign.activeSelf);
		Play.Do("tap 590 384", "wait 0.5");
		Assert.True(Scenes.Win.ActiveWinScreen);
		// 512 250 on the win screen leads back to the map after the scene change.
		Play.Do("tap 512 250", "wait 3");
		Assert.True(Scenes.Map.gameObject.activeSelf && !Scenes.Game.gameObject.activeSelf);
	}

	[Fact]
	public void NextSlidesInTheSecondSublevelAndAfterTheLastTheMapComesBackWithTheBestScore()
	{
		Play.Start();
		Play.StartFirstLevel();
		Play.Do("tap 150 100");
		Play.Throw();
		// 650 250 is the win screen's Next. The next sublevel's start is logged at once, while the
		// LevelIn animation is still playing.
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
		// After the world's last sublevel, the saved current level is -1.
		Assert.Equal(-1, PlayerPrefs.GetInt("CurrentPlayedLevel", 0));
		Assert.True(Scenes.Map.gameObject.activeSelf && !Scenes.Game.gameObject.activeSelf);

		// A better total on a replay is the new best, shown as a record.
		Play.Do("tap 512 384", "wait 6", "tap 400 300", "wait 0.5", "tap 170 90", "wait 0.5", "tap 450 250", "wait 3");
		Play.WinWorld();
		Assert.Equal(6000, PlayerPrefs.GetInt("BestScoreL0", 0));
		Assert.True(Scenes.LevelDone.RecordSign.activeSelf);
	}

	[Fact]
	public void RestartCostsAHeartAndResetsTheHeroDiamondsScoreAndThrows()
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
		// Cancelling the restart sign with 590 384 costs nothing: the hearts are still 8.
		Assert.Equal(8, GH.centerScore.Harts);

		Restart();
		// A confirmed restart costs one heart, from 8 down to 7.
		Assert.Equal(7, GH.centerScore.Harts);
		Assert.True(Play.Logged("Level_0_0_Restart"));
		Assert.Equal(0, Scenes.Game.Dimonds + Scenes.Game.Throws + Scenes.Game.TotalScore);
		Assert.True(WorldHelper.Coins[0].Active && WorldHelper.Coins[0].renderer.enabled);
		Assert.Equal(150, Hero.transform.position.x);
	}

	[Fact]
	public void PauseFreezesTheHeroUntilResumeAndOffersRestartAndMenu()
	{
		Play.Start();
		Play.StartFirstLevel();
		// 110 720 is the pause button, tapped 0.2 s into a flight.
		Play.Do("press 150 100", "move 250 200", "release", "wait 0.2", "tap 110 720");
		Vector3 at = Hero.transform.position;
		// A press on the frozen hero while paused must not take him.
		Play.Do("wait 1", "press " + at.x + " " + at.y);
		Assert.True(WorldHelper.GamePaused && Hero.rigidbody.isKinematic);
		Assert.True(at == Hero.transform.position);
		Assert.False(Hero.DragPlayer.Holding);
		// 512 450 resumes. One second later he has moved more than 100 units past where he froze,
		// so the flight carried on.
		Play.Do("release", "tap 512 450", "wait 1");
		Assert.False(WorldHelper.GamePaused);
		Assert.True(Hero.transform.position.x > at.x + 100);

		// From the pause screen, 512 290 opens the restart sign. At 589, 512 370 goes to the map
		// instead.
		Play.Do("tap 110 720", "wait 0.5", "tap 512 290", "wait 0.5");
		Assert.True(Scenes.Gui.RestartSign.activeSelf);
		Play.Do("tap 590 384", "tap 110 720", "wait 0.5", "tap 512 370", "wait 3");
		Assert.True(Scenes.Map.gameObject.activeSelf && !Scenes.Game.gameObject.activeSelf);
	}

	[Fact]
	public void TimeAttackPlayedFirstWaitsForATapOnTheHeroThenEachPassedMarkTakesADiamond()
	{
		Play.Start();
		Play.StartSublevel(1, 0);
		TimeHandler time = Scenes.Game.TimeAttack;
		// The time attack sublevel opens paused, with its info shown and the full 3000 on the
		// score.
		Assert.True(WorldHelper.GamePaused && time.TimeAttackInfo.activeSelf);
		Assert.Equal(3000, Scenes.Game.TotalScore);
		Play.Do("wait 1");
		// The timer stays at 0 while the game is paused, even after a second's wait.
		Assert.Equal(0, time.text.CurrentInt);

		// The tap on the hero starts the run. 3.8 s later, all three diamonds are still held.
		Play.Do("tap 150 100", "wait 3.8");
		Assert.False(WorldHelper.GamePaused || time.TimeAttackInfo.activeSelf);
		Assert.Equal(3, Scenes.Game.Dimonds);
		// By 10.3 s every diamond and the whole score are gone. The timer reads between 1000 and
		// 1100.
		Play.Do("wait 6.5");
		Assert.Equal(0, Scenes.Game.Dimonds + Scenes.Game.TotalScore);
		Assert.InRange(time.text.CurrentInt, 1000, 1100);
		Assert.All(Scenes.Gui.guiCoins, c => Assert.Equal(0, c.sprite.scale.x));
	}

	[Fact]
	public void PowersActAndTheFireballAimsWhileHeldAndFliesUntilItHits()
	{
		Play.Start();
		// The power is chosen before the sublevel starts, so the new session uses it.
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
		// After the power menu's first button, a tap at 960 400 pauses the game and shows the
		// power sign.
		Play.Do("tap 960 400");
		Assert.True(WorldHelper.GamePaused && fire.PowerSkylt.activeSelf);
		Assert.Equal(1, Hero.playerPower.collider.material.bounciness);
		// A press far from the hero turns his image by more than 10 degrees from upright. This is
		// the aim while held.
		Play.Do("press 500 40", "wait 0.2");
		Assert.True(Quaternion.Angle(Hero.PlayerImg.transform.rotation, Quaternion.identity) > 10);
		// After release, the fireball has left past x 200. By 635 it has hit the ground and hidden
		// itself.
		Play.Do("release", "wait 0.2");
		Assert.True(fire.FireImg.gameObject.activeSelf && fire.FireImg.transform.position.x > 200);
		Play.Do("wait 0.3");
		Assert.False(fire.FireImg.gameObject.activeSelf);
		Assert.Equal("Ground", fire.FireImg.TriggerdObj.gameObject.name);

		// Leaving through pause and menu clears the bounce flag and hides the power button.
		Play.Do("tap 110 720", "wait 0.5", "tap 512 370", "wait 3");
		Assert.False(Hero.playerPower.Bounsy || WorldHelper.PowerMeny.buttons[0].gameObject.activeSelf);
	}

	[Fact]
	public void AxesFlyAlongTheGroundAndKnockTheHeroBackUnlessShielded()
	{
		Play.Start();
		Play.StartSublevel(2, 2);
		// This reads again on each call the x of every shown thrown axe, so it reflects the moment
		// of the call.
		Func<IEnumerable<float>> flying = () => Part("Axes").GetComponentsInChildren<tk2dSprite>().Where(s => s.name == "Axe(Clone)" && s.renderer.enabled).Select(s => s.transform.position.x);
		// A low throw meets an axe and is sent back.
		Play.Throw(100, 30);
		Assert.True(Hero.transform.position.x < 150);
		Assert.True(Camera.main.GetComponent<KSkaka>().SkakId > 0);

		// Restarted with the shield: the axes start again from the thrower and vanish on him.
		GH.PowerInUse = 2;
		// The shield power is set just before the restart taps, and the restarted sublevel is
		// checked with it.
		Play.Do("tap 40 720", "wait 0.5", "tap 430 384", "wait 0.6");
		// 0.6 s after the restart, every shown axe is still beyond x 500, near where they start.
		Assert.All(flying(), x => Assert.True(x > 500));
		Play.Throw(100, 30);
		Assert.True(Hero.transform.position.x > 600);
	}

	[Fact]
	public void ATriggerPlateMovesTheLogSwingsTheLeverAndRestartPutsThemBack()
	{
		Play.Start();
		Play.StartSublevel(2, 1);
		Play.Throw();
		Assert.True(Scenes.Win.ActiveWinScreen);
		Assert.True(Part("Log").position.x > 650);
		Assert.True(Part("Stick").rotation.eulerAngles.z > 300);
		// 610 is the door's height once the plate has been triggered. The wall is gone, so Part
		// finds nothing.
		Assert.Equal(610, Part("Door").position.y);
		Assert.Null(Part("Wall"));
		Assert.True(Part("Mill").rotation.eulerAngles.z > 90);

		// From the win screen: restart sign, then confirm. After 1.5 s the log and lever are back
		// where they started.
		Play.Do("tap 370 250", "wait 0.5", "tap 430 384", "wait 1.5");
		Assert.Equal(600, Part("Log").position.x);
		// xUnit rounds both values to one decimal, so the lever's angle to identity must round to
		// 0.
		Assert.Equal(0, Quaternion.Angle(Part("Stick").rotation, Quaternion.identity), 1);
		Assert.False(Part("Log").GetComponent<MoveLogEvent>().Triggerd);
	}

	[Fact]
	public void BreakablesBreakOnHitsSendTheirLeavesFlyingAndComeBackOnRestart()
	{
		Play.Start();
		Play.StartSublevel(1, 2);
		GameObject crate = Part("Crate").gameObject, rock = Part("Rock").gameObject;
		Assert.True(rock.activeSelf);
		// The rock is given a downward speed of 200 before the throw, so it is already falling.
		rock.rigidbody.velocity = Vector3.down * 200;
		Play.Throw();
		Assert.False(Part("BushBox").collider.enabled);
		Assert.True(Part("Leaf").position != new Vector3(230, 180, 0));
		Assert.False(crate.activeSelf);
		Assert.True(Scenes.Win.ActiveWinScreen);

		Restart();
		Assert.True(crate.activeSelf);
		// The restart puts the rock back at its start, 900 100.
		Assert.True(rock.transform.position == new Vector3(900, 100, 0));
	}

	[Fact]
	public void ForceZonesLiftTheHeroToTheHighGoalRaiseTheRaftAndSpinTheSpinner()
	{
		Play.Start();
		Play.StartSublevel(2, 0);
		// The spinner has already turned past 30 degrees before any input. A restart at 706 sets
		// it back below 30.
		Assert.True(Part("Spinner").rotation.eulerAngles.z > 30);
		Play.Do("tap 40 720", "wait 0.5", "tap 430 384", "wait 0.6");
		Assert.True(Part("Spinner").rotation.eulerAngles.z < 30);
		// After 0.6 s the raft is at 280, compared to one decimal place.
		Assert.Equal(280, Part("Float").position.y, 1);
		Play.Do("press 150 100", "move 250 200", "move 350 300", "release", "wait 0.5");
		// Half a second into the throw, the lift has pushed his upward speed past 700 with an
		// upward world effect.
		Assert.True(Hero.rigidbody.velocity.y > 700 && Hero.WorldEffecting.y > 0);
		Play.Do("wait 1.5");
		Assert.True(Scenes.Win.ActiveWinScreen);
	}

	[Fact]
	public void TheCameraFollowsTheHeroWithinTheBoundsShakesOnHardHitsAndMovesTheBackgrounds()
	{
		Play.Start();
		Play.StartSublevel(2, 2);
		Transform cam = Camera.main.transform;
		// The camera starts at -234 0 0, inside the sublevel's bounds.
		Assert.True(cam.position == new Vector3(-234, 0, 0));
		Assert.True(Part("Tremble").position != new Vector3(200, 650, 0));
		// camChake.Run starts a shake that moves the Quake layer away from 512. The second Run at
		// 728 must end back at 512, to three decimals.
		GH.camChake.Run();
		Play.Do("wait 0.1");
		Assert.NotEqual(512, Part("Quake").position.x);
		// A second shake ends where the first began.
		Play.Do("wait 0.2");
		GH.camChake.Run();
		Play.Do("wait 0.3");
		Assert.Equal(512, Part("Quake").position.x, 3);
		// A lob to the left, landing hard on the far ground.
		Play.Throw(-60, 200);
		Assert.True(cam.position.x < -400 && cam.position.y > 0);
		Assert.True(Part("Hills").position.x < 0 && Part("Clouds").position.x < 0);
		Play.Do("wait 0.5");
		Assert.True(cam.GetComponent<KSkaka>().SkakId > 0);
		Assert.Contains(Scenes.Map.SEP.GetComponentsInChildren<AudioSource>(), a => a.clip != null && a.clip.name.StartsWith("Bump"));
	}

	[Fact]
	public void ALogIsBuiltFromTheWorldsEndAndMiddleTiles()
	{
		Play.Start();
		Play.StartSublevel(1, 1);
		// Only shown log tiles are counted: the two ends are sprite 25, and the three middle tiles
		// are 21 or 22.
		int[] tiles = Part("Logg").GetComponentsInChildren<tk2dSprite>().Where(s => s.renderer.enabled).Select(s => s.spriteId).ToArray();
		Assert.Equal(5, tiles.Length);
		Assert.True(tiles[0] == 25 && tiles[4] == 25);
		Assert.All(tiles.Skip(1).Take(3), t => Assert.Contains(t, new[] { 21, 22 }));
		// The log's box is stretched to 196 on x to match the built log.
		Assert.Equal(196, Part("LoggBox").localScale.x);
	}

	[Fact]
	public void TheTutorialStepsThroughItsTextsThenDrawsLinesWhileTheHeroIsHeld()
	{
		Play.Start();
		Play.StartSublevel(1, 1);
		HelpHandler tutorial = Part("Help").GetComponent<HelpHandler>();
		// Each of the three taps moves the tutorial to its next text. Dragging stays off until all
		// three are done.
		for (int step = 0; step < 3; step++)
		{
			Assert.True(tutorial.Texts[step].gameObject.activeSelf);
			Assert.False(Hero.DragPlayer.enabled);
			Play.Do("tap 150 100");
		}
		Assert.True(Hero.DragPlayer.enabled && tutorial.Hand.PulseActive);
		Play.Do("wait 0.5");
		Assert.True(tutorial.Hand.GetComponent<tk2dSprite>().color.a > 0);
		Assert.False(tutorial.Arrow.gameObject.activeSelf);
		// The tutorial's taps on the hero count no throws, unlike taps in other sublevels.
		Assert.Equal(0, Scenes.Game.Throws);
		Play.Do("press 150 100", "move 200 150", "wait 0.5");
		Assert.True(tutorial.lineObjekts.Count > 2);
		Play.Do("release", "wait 0.1");
		Assert.Empty(tutorial.lineObjekts);
		Assert.False(tutorial.Hand.renderer.enabled);
	}

	[Fact]
	public void HudButtonsRestartWithTheirEffectAndNextSkipsTheSublevel()
	{
		Play.Start();
		Play.StartFirstLevel();
		Play.Do("tap 40 720");
		Assert.True(Scenes.Gui.RestartSign.activeSelf);
		// 40 720 grows restart button 0 while its sign is up. After cancelling and 1 s, it is back
		// to 1 within one decimal place.
		Assert.True(Scenes.Gui.buttons[0].Spriteimg.scale.x > 1);
		Play.Do("tap 590 384", "wait 1");
		Assert.False(Scenes.Gui.RestartSign.activeSelf);
		Assert.Equal(1, Scenes.Gui.buttons[0].Spriteimg.scale.x, 1);
		// 980 720 is Next on the HUD. After 2 s, sublevel 1 is playing.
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
		// 2600 = 2000 - 2 × 200 for the two throws after the first, + 1000 for the diamond.
		Assert.Equal(2000 - 2 * 200 + 1000, Scenes.Game.TotalScore);
		// The same 2600 is saved as the level map's current score.
		Assert.Equal(2600, PlayerPrefs.GetInt("CurrentLevelMapScore", 0));
	}

	[Fact]
	public void AFourthThrowOfThreeShowsTheEndSign()
	{
		Play.Start();
		Play.StartFirstLevel();
		// Three taps use up the allowance of three throws without ending the try.
		Play.Do("tap 150 100", "tap 150 100", "tap 150 100", "wait 0.5");
		Assert.False(Scenes.Gui.RestartEndSign.activeSelf);
		// The fourth tap is over the limit: the end sign shows, the game pauses and Fail_Restart_0
		// is logged.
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
		// The hearts are 0 after eight S presses, so the confirm at 828 is refused. The sign stays
		// up, the one throw remains and no restart is logged.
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
		Play.Start();
		Play.StartSublevel(1, 0);
		// The tap is the first throw and starts the run. After 4.5 s one diamond has been lost to
		// a mark.
		Play.Do("tap 150 100", "wait 4.5");
		Play.Throw();
		Assert.True(Scenes.Win.ActiveWinScreen);
		Assert.Equal(2, Scenes.Game.Dimonds);
		// 3800 = 2000 - 200 for the single throw after the first + 2 × 1000 for the diamonds left.
		Assert.Equal(2000 - 200 + 2 * 1000, Scenes.Game.TotalScore);
		Assert.False(Scenes.Win.Gems[2].Img.renderer.enabled);
	}

	/// <summary>
	/// Read again on every access, not stored.
	/// </summary>
	static Char Hero { get { return Scenes.Game.PlayerObj; } }

	// An active part of the sublevel being played.
	static Transform Part(string name)
	{
		// FirstOrDefault gives null when no such part is found, which 672 relies on for the wall.
		return Scenes.Game.LevelInScene.GetComponentsInChildren<Transform>().FirstOrDefault(t => t.name == name);
	}

	static void Restart()
	{
		// The pause corner's restart, then 430 384 to confirm. 2 s lets the restart finish.
		Play.Do("tap 40 720", "wait 0.5", "tap 430 384", "wait 2");
	}
}
