/*
 * Drives the map scene through Play's scripted taps, keys and waits, then checks the map, pin
 * panel, power choice, shops, quit sign and heart and diamond counters against scene objects and
 * PlayerPrefs. Each test begins with Play.Start. Many then write save keys and call Play.Reopen,
 * which saves them so the reopened map loads from them. Taps are screen pixels, and results are
 * read through Scenes and GH. The tests share the game's static state, so they rely on Play.Start
 * resetting it and on the assembly's disabled parallel runs.
 */
using System;
using System.Linq;
using OnePF;
using UnityEngine;
using Xunit;

// Map screen jobs, run in the example's scene 1.
public class MapTests
{
	// Wins both sublevels of the first world and lets the game go back to the map.
	static void WinFirstWorld()
	{
		// Starting the first level leaves the game screen up. WinWorld then throws through both
		// sublevels and waits until the map returns with the level-done screen showing.
		Play.StartFirstLevel();
		Play.WinWorld();
	}

	// Opens the map with the hero on the last pin and one power bought.
	static void StartOnTheLastPinWithAPower()
	{
		Play.Start();
		// CurrentLevel 2 puts the hero on the third pin, LevelButtons[2]. The two PPower keys mark
		// power 1 as unlocked and held once.
		PlayerPrefs.SetInt("CurrentLevel", 2);
		PlayerPrefs.SetInt("PPowerUnlocked 1", 1);
		PlayerPrefs.SetInt("PPower 1", 1);
		Play.Reopen();
	}

	[Fact]
	public void PinsFollowTheSavedLevelAnOpenPinOpensItsPanelSpaceWalksOnAndCWipes()
	{
		Play.Start();
		WinFirstWorld();
		// The tap closes the level-done screen and the hero walks to the second pin. Space walks
		// him on to the third, but that is not saved: after Reopen the third pin is hidden and he
		// stands on the second again.
		Play.Do("tap 512 384", "wait 6", "key Space", "wait 6");
		Assert.True(Vector2.Distance(Scenes.Map.LevelButtons[2].transform.position, Scenes.Map.SteveImg.transform.position) < 1);
		Play.Reopen();
		MapLevelButtonInfo[] pins = Scenes.Map.LevelButtons;
		Assert.Equal(new[] { 30, 29 }, new[] { pins[0].sprite.spriteId, pins[1].sprite.spriteId });
		Assert.False(pins[2].gameObject.activeSelf);
		Assert.Equal((Vector2)pins[1].transform.position, (Vector2)Scenes.Map.SteveImg.transform.position);
		Play.Do("tap 600 420", "wait 0.5");
		Assert.True(Scenes.LevelInfo.Showing);
		Assert.Equal("2500", Scenes.LevelInfo.ScoreNeed.text);
		// C clears the saved progress, so after reopening even the second pin is hidden.
		Play.Do("key C");
		Play.Reopen();
		Assert.False(Scenes.Map.LevelButtons[1].gameObject.activeSelf);
	}

	[Fact]
	public void ThePanelShowsTheWorldUnlocksItForDiamondsRefusesShortHeartsAndClosesOnATapOutside()
	{
		Play.Start();
		// With CurrentLevel 1 the second pin is reachable but its world is still locked. Exactly 2
		// earned diamonds are held, and the unlock below takes them all.
		PlayerPrefs.SetInt("CurrentLevel", 1);
		PlayerPrefs.SetInt("EarnDaimonds", 2);
		PlayerPrefs.SetInt("BestScoreL1", 6000);
		PlayerPrefs.SetInt("BestScoreL1 1", 3000);
		Play.Reopen();
		MapLevelinfo info = Scenes.LevelInfo;
		Play.Do("tap 600 420", "wait 0.5");
		Assert.Equal(new[] { "3", "6000", "2", "0" }, info.texts.Select(t => t.text));
		Assert.Equal("2500", info.ScoreNeed.text);
		Assert.True(info.LockedObject.activeSelf);
		Assert.Equal(2, info.diamanter.CurrentInt);
		// This tap changes the fourth text from 0 to 3000, the value saved under BestScoreL1 1.
		Play.Do("tap 290 250");
		Assert.Equal("3000", info.texts[3].text);
		// The play-side tap unlocks the world. It spends the diamonds to 0, saves Locked 1 as 1
		// and swaps the lock for the play button.
		Play.Do("tap 170 90", "wait 2");
		Assert.Equal(0, GH.centerScore.diamanter);
		Assert.Equal(1, PlayerPrefs.GetInt("Locked 1", 0));
		Assert.True(info.PlayObject.activeSelf);
		// Nine S presses take hearts from 10 to 1, fewer than the 2 a level costs. The play tap
		// then shows the low-stamina sign instead of starting.
		for (int i = 0; i < 9; i++)
			Play.Do("key S");
		Play.Do("tap 170 90");
		Assert.True(info.LowStaminaSign.gameObject.activeSelf);
		// Once the sign's 2 seconds pass, a tap outside the panel closes it.
		Play.Do("wait 2", "tap 700 600", "wait 1");
		Assert.False(info.Showing);
	}

	[Fact]
	public void APickedPowerIsUsedAndSavedAndARequiredOneNeedsItsCounter()
	{
		StartOnTheLastPinWithAPower();
		UseCokieBeforeLevel choice = Scenes.PowerChoice;
		// The first pin's play button opens the power choice, where only the bought power 1 is
		// shown.
		Play.Do("tap 400 300", "wait 0.5", "tap 170 90", "wait 0.5");
		Assert.Equal(new[] { false, true, false, false }, choice.kakors.Select(k => k.gameObject.activeSelf));
		// A power picked and left with Back is put down again.
		float y = choice.kakors[1].transform.position.y;
		Play.Do("tap 420 420", "tap 600 250", "wait 0.5", "tap 170 90", "wait 0.5");
		Assert.Equal(y, choice.kakors[1].transform.position.y);
		Assert.Equal(1, choice.counter[1].CurrentInt);
		// Picking power 1 and pressing play starts the level with it in use and spends it, taking
		// PPower 1 from 1 to 0.
		Play.Do("tap 420 420", "tap 450 250", "wait 3");
		Assert.Equal(1, GH.PowerInUse);
		Assert.Equal(0, PlayerPrefs.GetInt("PPower 1", -1));
		Assert.True(Scenes.Game.gameObject.activeSelf);
		// The back taps return to the map. The last pin's level then asks for a power, and with
		// power 1 spent its sign shows and the second play button stays hidden.
		Play.Do("tap 110 720", "wait 1", "tap 512 370", "wait 3");
		Play.Do("tap 800 300", "wait 0.5", "tap 170 90", "wait 0.5", "tap 450 300", "wait 0.5");
		Assert.True(choice.NeedToUse.activeSelf);
		Assert.False(choice.Play2.gameObject.activeSelf);
		// Dismissing the sign hides it and leaves the button layer at 0.
		Play.Do("tap 600 300", "wait 0.5");
		Assert.False(choice.NeedToUse.activeSelf);
		Assert.Equal(0, KHelper.ButtonLayer);
	}

	[Fact]
	public void StartingALevelPaysItsHeartsHidesTheMapSavesTheResumeKeysAndBuildsTheLevel()
	{
		Play.Start();
		Play.StartFirstLevel();
		// A level costs 2 hearts, so 10 become 8.
		Assert.Equal(8, GH.centerScore.Harts);
		Assert.False(Scenes.Map.gameObject.activeSelf);
		Assert.False(Scenes.Map.Cam.gameObject.activeSelf);
		Assert.True(Scenes.Game.gameObject.activeSelf);
		Assert.Same(Scenes.LevelInfo.levels.levels[0], Scenes.Game.levels);
		Assert.Same(Scenes.Sublevels[0], Scenes.Game.LevelToLoad);
		// The -9 default tells an unset key from 0. World 0 and sublevel 0 are saved for resuming,
		// and -1 stands for no power in use.
		Assert.Equal(new[] { 0, 0, -1 }, new[] { "CurrentPlayedLevel", "CurrentLevelMap", "PowerUpInUsage" }.Select(k => PlayerPrefs.GetInt(k, -9)));
	}

	[Fact]
	public void ASavedLevelOffersReturnAndContinueWhichResumesItsSublevelWithItsPowerForAHeart()
	{
		Play.Start();
		// These keys make it look as if a level was left mid-play: world 0, second sublevel, power
		// 1.
		PlayerPrefs.SetInt("CurrentPlayedLevel", 0);
		PlayerPrefs.SetInt("CurrentLevelMap", 1);
		PlayerPrefs.SetInt("PowerUpInUsage", 1);
		PlayerPrefs.SetInt("CurrentLevel", 1);
		Play.Reopen();
		ContinueLevelObj cont = Scenes.Map.ContinueLevel;
		Assert.True(cont.Obj.activeSelf);
		// The 600 384 tap hides the Return button and frees the button layer. The saved keys
		// survive, as the later continue shows.
		Play.Do("tap 600 384");
		Assert.False(cont.ReturnButton.gameObject.activeSelf);
		Assert.Equal(0, KHelper.ButtonLayer);
		// The second pin's panel opened and closed first leaves the saved level as it was.
		Play.Do("tap 600 420", "wait 0.5", "tap 700 600", "wait 1");
		// Continue resumes the saved sublevel. It costs one heart (10 to 9), gives LevelNr 1 with
		// power 1 in use and keeps CurrentPlayedLevel at 0.
		Play.Do("tap 450 384", "wait 3");
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentPlayedLevel", -9));
		Assert.Equal(9, GH.centerScore.Harts);
		Assert.True(Scenes.Game.gameObject.activeSelf);
		Assert.Equal(1, Scenes.Game.LevelNr);
		Assert.Equal(1, GH.PowerInUse);
	}

	[Fact]
	public void BackFromALevelBringsTheMapBackAndAWonWorldOpensTheNextPinAndTheShopButton()
	{
		Play.Start();
		Play.StartFirstLevel();
		// 110 720 then 512 370 is the in-level back route used throughout. Leaving without a win
		// keeps CurrentLevel at 0.
		Play.Do("tap 110 720", "wait 1", "tap 512 370", "wait 3");
		Assert.True(Scenes.Map.gameObject.activeSelf);
		Assert.False(Scenes.Game.gameObject.activeSelf);
		Assert.Equal(0, KHelper.ButtonLayer);
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentLevel", 0));
		// Winning world 0 raises CurrentLevel to 1, shows the second pin and shows the shop
		// button.
		WinFirstWorld();
		Assert.True(Scenes.Map.Cam.gameObject.activeSelf);
		Assert.True(Scenes.Map.OpenShop.gameObject.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel", 0));
		Assert.True(Scenes.Map.LevelButtons[1].gameObject.activeSelf);
	}

	[Fact]
	public void LevelDoneScreenCreditsTheDiamondsUnlocksThePowerAndATapLetsTheHeroWalkOn()
	{
		Play.Start();
		WinFirstWorld();

		// Straight after the win: 6000 shown, 2 diamonds earned and saved, power 1 unlocked with
		// its text from the language table, and the hero held until the screen is tapped.
		Assert.True(Scenes.LevelDone.gameObject.activeSelf);
		Assert.Equal("6000", Scenes.LevelDone.ScoreText.text);
		Assert.Equal(2, GH.centerScore.diamanter);
		Assert.Equal(2, PlayerPrefs.GetInt("EarnDaimonds", 0));
		Assert.True(GH.centerScore.PowerUps[1].Actived);
		Assert.Equal(1, PlayerPrefs.GetInt("PPowerUnlocked 1", 0));
		Assert.Equal(Languish.SprakList.texts[5].texts[1], GameObject.Find("PowerUnlocked").GetComponent<PowerUnlocked>().infotext.text);
		Assert.False(Scenes.Map.OkToMove);

		// The tap closes the screen and lets the hero walk. Six seconds later he stands on the
		// second pin, compared through the pin's parent's local position.
		Play.Do("tap 512 384", "wait 6");
		Assert.False(Scenes.LevelDone.gameObject.activeSelf);
		Assert.True(Scenes.Map.OkToMove);
		Assert.Equal(0, KHelper.ButtonLayer);
		Assert.True(Vector2.Distance(Scenes.Map.LevelButtons[1].transform.parent.localPosition, Scenes.Map.SteveImg.transform.localPosition) < 1);
	}

	[Fact]
	public void ThePanelShowsTheBestOfAWonSublevel()
	{
		Play.Start();
		WinFirstWorld();
		// Reopening the first pin's panel shows 3000 in its fourth text.
		Play.Do("tap 512 384", "wait 6", "tap 400 300", "wait 0.5");
		Assert.Equal("3000", Scenes.LevelInfo.texts[3].text);
	}

	[Fact]
	public void WinningTheLastWorldKeepsTheHeroOnItsPinAndTheMapUp()
	{
		StartOnTheLastPinWithAPower();
		// Opens the last pin, plays it with power 1 and wins all three sublevels. CurrentLevel
		// stays 2, the map comes back and no errors are logged.
		Play.Do("tap 800 300", "wait 0.5", "tap 170 90", "wait 0.5", "tap 450 300", "wait 3");
		Play.WinWorld(3);
		Assert.True(Scenes.Map.gameObject.activeSelf && Scenes.Map.Cam.gameObject.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel", 0));
		Play.Do("tap 512 384", "wait 6");
		Play.Reopen();
		Assert.Equal((Vector2)Scenes.Map.LevelButtons[2].transform.position, (Vector2)Scenes.Map.SteveImg.transform.position);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void HeartsStopAtTenRefuseToGoBelowZeroAndAreSaved()
	{
		Play.Start();
		// Each S takes one heart, so 10 become 8, and the save follows at once.
		Play.Do("key S", "key S");
		Assert.Equal(8, GH.centerScore.Harts);
		Assert.Equal(8, PlayerPrefs.GetInt("ScoreHarts", 10));
		// Long frames carry the shown count to the hearts held, not past them.
		Time.deltaTime = 0.25f;
		Play.Do("key S", "wait 0.04");
		Time.deltaTime = 1f / 30f;
		Assert.Equal(7, GameObject.Find("HeartCount").GetComponent<HartCalc>().currentCounter.CurrentInt);
		// Three D presses add back up to 10. Eleven S presses from 10 stop at 0, where LoseHarts
		// refuses and returns false.
		Play.Do("key D", "key D", "key D");
		Assert.Equal(10, GH.centerScore.Harts);
		for (int i = 0; i < 11; i++)
			Play.Do("key S");
		Assert.Equal(0, GH.centerScore.Harts);
		Assert.False(GH.centerScore.LoseHarts(1));
		Assert.Equal(0, PlayerPrefs.GetInt("ScoreHarts", 10));
	}

	[Fact]
	public void DiamondsEarnedBoughtAndSpentAreKeptApartSavedAndShown()
	{
		Play.Start();
		CenterScore score = GH.centerScore;
		// Worked numbers: 5 earned + 500 bought − 25 spent = 480. The 532 buy is not credited,
		// since ShopDaimonds ends at 500. The 481 cost is refused because only 480 are held.
		score.EarnDaimonds(5);
		score.BuyDaimonds(532);
		score.BuyDaimonds(500);
		Assert.True(score.CostaDaimonds(-25));
		Assert.False(score.CostaDaimonds(-481));
		Play.Do("wait 0.1");
		Assert.Equal("+500", score.showDaimonds.textmesh.text);
		Assert.Equal(new[] { 11, 19, 15, 11 }, score.DiamantNr.sprite.Select(s => s.spriteId));
		Assert.Equal("no", PlayerPrefs.GetString("AdState", ""));
		Play.Reopen();
		Assert.Equal(480, GH.centerScore.diamanter);
		// The three totals are saved under separate keys, and on reopen the shown total is their
		// sum.
		Assert.Equal(new[] { 5, 500, -25 }, new[] { "EarnDaimonds", "ShopDaimonds", "CostDaimonds" }.Select(k => PlayerPrefs.GetInt(k, 0)));
	}

	[Fact]
	public void ThePowerShopOpensFromItsButtonShowsAndSellsPowersAndHeartsAndGivesTheMapBack()
	{
		Play.Start();
		// IntroFace 2 is the state after two won worlds, where the help overlay is hidden.
		PlayerPrefs.SetInt("IntroFace", 2);
		PlayerPrefs.SetInt("PPowerUnlocked 1", 1);
		PlayerPrefs.SetInt("EarnDaimonds", 9);
		Play.Reopen();
		PowerUpMeny shop = Scenes.PowerShop;
		// 950 700 opens the power shop and 320 450 shows power 1's info. The map and its drag stay
		// disabled while the shop is open.
		Play.Do("tap 950 700", "tap 320 450");
		Assert.Equal(new[] { false, true, false, false, true }, shop.InfoScreenData.Select(s => s.gameObject.activeSelf));
		Assert.True(shop.InfoScreenData[1].PowerInfo.activeSelf);
		Assert.False(Scenes.Map.enabled);
		Assert.False(shop.mapMovment.enabled);
		// Buying power 1 takes diamonds from 9 to 5. After S drops a heart, 830 330 refills hearts
		// to 10 for the remaining 5.
		Play.Do("tap 320 330");
		Assert.Equal(1, PlayerPrefs.GetInt("PPower 1", 0));
		Assert.Equal(1, shop.InfoScreenData[1].TotalNumbers.CurrentInt);
		Assert.Equal(5, GH.centerScore.diamanter);
		Play.Do("key S", "tap 830 330");
		Assert.Equal(10, GH.centerScore.Harts);
		Assert.Equal(0, GH.centerScore.diamanter);
		// With 0 diamonds a second power buy is refused and the low-diamond sign shows.
		Play.Do("tap 320 330");
		Assert.True(shop.lowDaimondSignt.gameObject.activeSelf);
		// Closing the shop hides it, re-enables the map and its drag, and resets the button layer
		// to 0.
		Play.Do("tap 960 700");
		Assert.False(shop.gameObject.activeSelf);
		Assert.True(Scenes.Map.enabled && shop.mapMovment.enabled);
		Assert.Equal(0, KHelper.ButtonLayer);
	}

	[Fact]
	public void TheShopsInfoExitGivesThePinsBack()
	{
		Play.Start();
		PlayerPrefs.SetInt("IntroFace", 2);
		Play.Reopen();
		// 960 60 leaves the shop's info screen, after which the first pin opens its panel again.
		Play.Do("tap 950 700", "tap 960 60", "tap 400 300", "wait 0.5");
		Assert.True(Scenes.LevelInfo.Showing);
	}

	[Fact]
	public void APaidPackIsCreditedAnUnpaidOneIsNotAndCloseHidesTheShop()
	{
		Play.Start();
		// 520 730 opens the diamond shop and 250 384 asks the store for a pack. With the store's
		// default answer nothing is credited.
		Play.Do("tap 520 730", "tap 250 384");
		Assert.True(Scenes.Map.enabled);
		Assert.True(Play.Logged("OpenIAB: purchaseProduct steve_shop_300_diamonds"));
		Assert.Equal(0, GH.centerScore.diamanter);
		Func<string, bool> unpaid = OpenIAB.storeAnswer;
		// The store hook approves every sku here and is restored in finally, even if the tap
		// throws.
		OpenIAB.storeAnswer = sku => true;
		try { Play.Do("tap 550 384"); }
		finally { OpenIAB.storeAnswer = unpaid; }
		// The approved pack credits 800 diamonds, kept under ShopDaimonds.
		Assert.Equal(800, GH.centerScore.diamanter);
		Assert.Equal(800, PlayerPrefs.GetInt("ShopDaimonds", 0));
		Play.Do("tap 900 650");
		Assert.False(Scenes.DiamondShop.gameObject.activeSelf);
		Assert.Equal(0, KHelper.ButtonLayer);
	}

	[Fact]
	public void EscapeOpensTheQuitSignOptionsPlayTheIntroToggleSoundRunCreditsAndYesQuits()
	{
		Play.Start();
		QuitOptionHAndler quit = Scenes.Quit;
		tk2dSprite overlay = quit.BlackOverLay.GetComponent<tk2dSprite>();
		// Escape shows the quit sign over an overlay faded to between 0.4 and 0.5 alpha. 590 384
		// hides both.
		Play.Do("key Escape", "wait 0.5");
		Assert.True(quit.QuitSkylt.activeSelf);
		Assert.InRange(overlay.color.a, 0.4f, 0.5f);
		Play.Do("tap 590 384", "wait 0.5");
		Assert.False(quit.QuitSkylt.activeSelf);
		Assert.False(overlay.renderer.enabled);
		// 900 30 opens the options. The three taps play the intro movie, switch sound off (SoundS
		// 1, listener paused) and start the credits, which are all up after 2.5 s.
		Play.Do("tap 900 30", "tap 512 520", "tap 512 440", "tap 512 360");
		Assert.Equal("dragon_steve2_mobile.mp4", Handheld.LastMovie);
		Assert.Equal(1, PlayerPrefs.GetInt("SoundS", 0));
		Assert.True(AudioListener.pause);
		Assert.Equal("Text 3-12 Text 3-14", quit.SoundText.text);
		Play.Do("wait 2.5");
		Assert.True(quit.CreditsObj.ShowOrder.All(a => a.gameObject.activeSelf));
		Play.Do("tap 512 280");
		Assert.False(quit.OptionSkylt.activeSelf);
		Assert.Equal(0, KHelper.ButtonLayer);
		// 980 30 reopens the quit sign and 430 384 answers yes. That loads scene 2, the exit
		// scene, which asks to quit.
		Play.Do("tap 980 30", "tap 430 384", "wait 0.1");
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void TheTalkHeadPlaysThreeTimesAndEachWonWorldMovesTheIntroOn()
	{
		Play.Start();
		tk2dAnimatedSprite head = GH.DHM.talkHead;
		// The talk head is playing at 1.5 s and done by 2.7 s.
		Play.Do("wait 1.5");
		Assert.True(head.Playing);
		Play.Do("wait 1.2");
		Assert.False(head.Playing);
		WinFirstWorld();
		Assert.Equal(1, PlayerPrefs.GetInt("IntroFace", 0));
		Assert.True(GH.DHM.ManaHelp.activeSelf);
		// The hero walks on, and the first pin's level is played and won again. Each won world
		// raises IntroFace by one, and at 2 the help is hidden.
		Play.Do("tap 512 384", "wait 6", "tap 400 300", "wait 0.5", "tap 170 90", "wait 0.5", "tap 450 250", "wait 3");
		Play.WinWorld();
		Assert.Equal(2, PlayerPrefs.GetInt("IntroFace", 0));
		Assert.False(GH.DHM.ManaHelp.activeSelf);
	}

	[Fact]
	public void TheMapDragsWithinItsBoundsTheEdgeArrowPointsToTheHeroAndATapOnItCentres()
	{
		Play.Start();
		PlayerPrefs.SetInt("IntroFace", 2);
		Play.Reopen();
		Transform cam = Scenes.Map.Cam.transform;
		GameObject arrow = GameObject.Find("EdgeArrow").GetComponent<MapSteveOutside>().Arrow;
		// A 600-pixel drag stops the camera at x 600, its bound. The hero is then off screen, so
		// the arrow shows, pointing left.
		Play.Do("press 900 400", "move 600 400", "move 300 400", "wait 1", "release", "wait 1");
		Assert.Equal(600, cam.position.x);
		Assert.True(arrow.activeSelf);
		Assert.True(arrow.transform.forward.x < -0.9f);
		Vector3 at = arrow.transform.position - cam.position;
		// The arrow's offset from the camera is tapped as a screen position, as in Play.Throw. The
		// camera then centres near (-50, -37.5) and the arrow hides.
		Play.Do("tap " + at.x + " " + at.y, "wait 5");
		Assert.True(Vector2.Distance(cam.position, new Vector2(-50, -37.5f)) < 5);
		Assert.False(arrow.activeSelf);
		// A drag the other way followed by E brings the camera back to the same spot.
		Play.Do("press 300 400", "move 700 400", "wait 1", "release", "key E", "wait 5");
		Assert.True(Vector2.Distance(cam.position, new Vector2(-50, -37.5f)) < 5);
	}

	[Fact]
	public void MoreAppsCachesAtStartAndShowsTheAdWallOnATap()
	{
		Play.Start();
		Assert.True(Play.Logged("Chartboost: cacheMoreApps"));
		Play.Do("tap 820 30");
		Assert.True(Play.Logged("Chartboost: showMoreApps"));
	}

	[Fact]
	public void APinOpensOnlyWhenPressAndReleaseAreOnTheSamePin()
	{
		Play.Start();
		PlayerPrefs.SetInt("CurrentLevel", 1);
		Play.Reopen();
		// Pressing the first pin and releasing on the second opens no panel.
		Play.Do("press 400 300", "move 600 420", "release", "wait 0.5");
		Assert.False(Scenes.LevelInfo.Showing);
	}

	[Fact]
	public void ALockedWorldWithTooFewDiamondsStaysLockedAndShowsTheLowDiamondSign()
	{
		Play.Start();
		PlayerPrefs.SetInt("CurrentLevel", 1);
		PlayerPrefs.SetInt("EarnDaimonds", 1);
		Play.Reopen();
		// One diamond is short of the 2 the unlock costs. The sign shows, and afterwards the world
		// stays locked with the diamond kept.
		Play.Do("tap 600 420", "wait 0.5", "tap 170 90");
		Assert.True(Scenes.LevelInfo.LowDaimondSign.gameObject.activeSelf);
		Play.Do("wait 2");
		Assert.True(Scenes.LevelInfo.LockedObject.activeSelf);
		Assert.Equal(1, GH.centerScore.diamanter);
		Assert.Equal(0, PlayerPrefs.GetInt("Locked 1", 0));
	}

	[Fact]
	public void HeartsComeBackForTheMinutesTheGameWasClosedAndThenEveryMinute()
	{
		Play.Start();
		PlayerPrefs.SetInt("ScoreHarts", 5);
		// GetMinute holds minutes since the Unix epoch, so setting it 3.5 minutes back makes the
		// game look closed that long.
		PlayerPrefs.SetString("GetMinute", ((DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMinutes - 3.5).ToString());
		PlayerPrefs.SetFloat("MinutesLeft", 0.25f);
		Play.Reopen();
		// Hearts go from 5 to 8, three for the three whole minutes. The asserted 0.75–0.8 fits the
		// saved 0.25 plus the half minute left over.
		Assert.Equal(8, GH.centerScore.Harts);
		Assert.InRange(PlayerPrefs.GetFloat("MinutesLeft", 0), 0.75f, 0.8f);
		Assert.Equal(8, GameObject.Find("HeartCount").GetComponent<HartCalc>().currentCounter.CurrentInt);
		// Fifteen more seconds, a quarter minute, complete that minute. A ninth heart comes and
		// shows lit in the heart line.
		Play.Do("wait 15");
		Assert.Equal(9, GH.centerScore.Harts);
		Assert.Equal(9, GameObject.Find("Hearts").GetComponent<HartLine>().Harts.Count(h => h.Active));
	}
}
