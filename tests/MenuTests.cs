/*
 * Drives the splash, the older start menu, the exit scene and the playground through Play's
 * commands. Taps are screen pixels with the menu camera at the origin. Each test starts its scene
 * afresh with Play.Start, through Menu for scene 3. Menu state is read through StartMeny.State and
 * the level a start builds through WorldHelper.LoadLevel.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The older start menu (the example's scene 3), splash, exit scene and playground (scene 4)
// jobs; taps are screen pixels, the menu camera at the origin.
public class MenuTests
{
	[Fact]
	public void SplashFadesTheLogoInAndOutAndLoadsScene1()
	{
		// The logo starts nearly opaque. At 3.5 s it is mid-fade, still in scene 0, and by 4.5 s
		// scene 1 has loaded.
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
	public void StartMenuPlaysMusicBringsTheTextsInOneByOneAndOpensTheExitPrompt()
	{
		StartMeny menu = Menu();
		Assert.Contains(menu.musik.GetComponentsInChildren<AudioSource>(), a => a.isPlaying && a.clip.name == "Meny");
		// At first only the third text is animating.
		Assert.Equal(new[] { false, false, true }, menu.ShowButtonsText.Select(t => t.animation.isPlaying));
		Play.Do("wait 1");
		Assert.All(menu.buttons, b => Assert.NotEqual(Vector3.one, b.Spriteimg.transform.localScale));

		// 60 60 is the menu's back and exit corner. 585 268 answers no, and 385 268 answers yes,
		// loading scene 2.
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
	public void WorldsShowTheirStoneScoresPageAndOpenAWorldsLevels()
	{
		StartMeny menu = Menu();
		// Level results are saved as strings keyed by level number.
		for (int i = 0; i < 4; i++)
			PlayerPrefs.SetString("" + i, "3-1-0");
		PlayerPrefs.SetString("9", "2-1-0");
		Play.Do("tap 512 450", "wait 0.5");
		WorldSelection worlds = menu.world;
		Assert.True(worlds.Stones[0].First.renderer.enabled);
		Assert.Equal(new[] { 1, 2 }, new[] { worlds.Stones[0].First.spriteId, worlds.Stones[0].Second.spriteId });
		Assert.False(worlds.Stones[1].First.renderer.enabled);
		Assert.Equal(2, worlds.Stones[1].Second.spriteId);

		// 950 384 pages the worlds right and 74 384 pages back.
		Play.Do("tap 950 384", "wait 1");
		Assert.True(worlds.indikation[1].renderer.enabled);
		Assert.False(worlds.buttons[0].button.gameObject.activeSelf);
		Play.Do("tap 74 384", "wait 1");
		Assert.True(worlds.buttons[0].button.gameObject.activeSelf);

		Play.Do("tap 512 500", "wait 0.5");
		Assert.Equal(2, menu.State);
		Assert.Equal(new[] { false, true, false, false }, menu.pickLevel.Worlds.Select(w => w.activeSelf));
		// Escape and then the back corner return to State 0 with the exit button shown.
		Play.Do("key Escape", "wait 0.5", "tap 60 60");
		Assert.Equal(0, menu.State);
		Assert.True(menu.ExitButton.renderer.enabled);
	}

	[Fact]
	public void AnOpenLevelStartsAndBackFromItTheListShowsItsGemsAndTheNextLevelOpen()
	{
		StartMeny menu = Menu();
		Play.Do("tap 512 450", "wait 0.5", "tap 812 500", "wait 0.5");
		List<LevelButtonInfo> list = menu.pickLevel.levelbuttonInfo;
		Assert.True(list[1].LockOn);
		// Tapping the locked second level does nothing. 312 600 starts the first level of world 2,
		// numbered 2×9+0 = 18.
		Play.Do("tap 512 600", "wait 1");
		Assert.True(menu.gameObject.activeSelf);
		Play.Do("tap 312 600", "wait 1");
		Assert.False(menu.gameObject.activeSelf);
		// Pointing Scenes.Game at the built level lets Play.Throw find the hero.
		Scenes.Game = WorldHelper.LoadLevel;
		Assert.Equal(18, Scenes.Game.LevelNr);

		Play.Throw();
		// After the winning throw, 512 250 returns to the list. The first level's first two gems
		// have alpha 1 and 0.3, and the second level unlocks.
		Play.Do("tap 512 250", "wait 1");
		Assert.True(menu.gameObject.activeSelf);
		Assert.False(Scenes.Game.gameObject.activeSelf);
		Assert.Equal(2, menu.State);
		Assert.Equal(new[] { 1f, 0.3f }, list[0].dimonds.Take(2).Select(d => d.color.a));
		Assert.False(list[1].LockOn);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SettingsToggleSoundAndRememberIt()
	{
		StartMeny menu = Menu();
		Play.Do("tap 512 350", "wait 0.5");
		Assert.Equal("on", menu.settings.text.text);
		// Tapping the sound setting mutes the listener and saves Ljud as 1. When the settings are
		// reopened the label reads off, and tapping again restores volume 1.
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
	public void ASecretCodeOpensItsSecretLevelWhichStarts()
	{
		StartMeny menu = Menu();
		Play.Do("tap 512 250", "wait 0.5");
		guiTextHandler code = menu.hemlig.GetComponent<guiTextHandler>();
		Assert.Contains(PlayerPrefs.GetString("Code", ""), code.Codes);
		Assert.Equal(PlayerPrefs.GetString("Code", ""), code.text.GetComponent<tk2dTextMesh>().text);

		// Four backspaces clear the field before Bear is typed. The code saves 0-1-0 under key -8
		// and opens that secret level, which then starts.
		Play.Do("type \b\b\b\bBear", "tap 512 420");
		Assert.Equal("0-1-0", PlayerPrefs.GetString("-8", ""));
		Play.Do("tap 512 300", "wait 1");
		LoadLevel game = WorldHelper.LoadLevel;
		Assert.False(menu.gameObject.activeSelf);
		Assert.Equal(-8, game.LevelNr);
		Assert.Equal(game.HemligaBanor[1].name + "(Clone)", game.LevelInScene.name);
	}

	[Fact]
	public void ExitSceneQuits()
	{
		Play.Start(2);
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void PlaygroundBallIsHeldFlungAndDroppedMusicSwitchesAndLivesOn()
	{
		Play.Start(4);
		Player ball = Scenes.Ball;
		MusikHandler music = GH.mHandler;
		Assert.Equal("Song0", music.audio.clip.name);
		BounseEffect fx = ball.m_bounseEffect;
		// Dragging the held ball right fires the catch effect and a rightward velocity over 100.
		// Releasing fires the throw effect.
		Play.Do("press 300 300", "move 400 300");
		Assert.True(fx.Catsh.isPlaying);
		Assert.True(ball.rigidbody.velocity.x > 100);
		Play.Do("release");
		Assert.True(fx.Throw.isPlaying);
		Assert.True(ball.rigidbody.velocity.x > 50);

		Vector3 at = ball.transform.position;
		fx.Throw.Stop();
		// A press where the ball lies catches it again, and the drag flings it, spawning
		// particles.
		Play.Do("press " + at.x + " " + at.y, "move 800 300", "wait 1");
		Assert.True(fx.Throw.isPlaying);
		Assert.NotEmpty(GH.helper.m_partikle);

		GH.helper.NextLevel(1);
		Play.Do("wait 0.5");
		Assert.True(music.audioS.isPlaying);
		Assert.Equal("Song1", music.audioS.clip.name);
		// Back to the first switch level and on again: its song plays again.
		GH.helper.NextLevel(-1);
		Play.Do("wait 0.1");
		Assert.Empty(Engine.Errors);
		Assert.True(music.audio.isPlaying && music.audio.clip.name == "Song0");
		GH.helper.NextLevel(1);
		// One more level ends in scene 5 after 4 s. The music handler still tests true after the
		// load, so it was not destroyed.
		Play.Do("wait 4");
		Assert.Equal(5, Application.loadedLevel);
		Assert.True(music);
	}

	[Fact]
	public void ALevelsNumberIsNineTimesItsWorldPlusItsPlaceInTheWorld()
	{
		StartMeny menu = Menu();
		PlayerPrefs.SetString("11", "0-1-0");
		// World 1, third place: 9×1 + 2 = 11, opened by its saved key.
		Play.Do("tap 512 450", "wait 0.5", "tap 512 500", "wait 0.5", "tap 712 600", "wait 1");
		Assert.Equal(11, WorldHelper.LoadLevel.LevelNr);
		Assert.Same(menu.Game.levels, WorldHelper.LoadLevel.levels);
	}

	[Fact]
	public void AWrongCodeOpensNothingAndShowsTheSignForASecond()
	{
		StartMeny menu = Menu();
		// A wrong code unlocks no level and shows its sign for a second.
		Play.Do("tap 512 250", "wait 0.5", "type x", "tap 512 420");
		guiTextHandler code = menu.hemlig.GetComponent<guiTextHandler>();
		Assert.True(code.WrongCode.activeSelf);
		Assert.All(code.pickLevel.levelbuttonInfo, l => Assert.True(l.LockOn));
		Play.Do("wait 1");
		Assert.False(code.WrongCode.activeSelf);
	}

	[Fact]
	public void TheBallSoundsItsBounceOnAWall()
	{
		Play.Start(4);
		Play.Do("press 300 300", "move 200 300", "release", "wait 2");
		AudioSource bounce = Scenes.Ball.m_bounseEffect.audio;
		Assert.True(bounce.isPlaying);
		Assert.StartsWith("Bounce", bounce.clip.name);
	}

	[Fact]
	public void EscapeDuringALevelsFadeIsRefusedAndLeavesNoLevelToStartLater()
	{
		Menu();
		// Escape during the start fade is refused. A later start of world 1's first level still
		// builds level 9.
		Play.Do("tap 512 450", "wait 0.5", "tap 512 500", "wait 0.5", "tap 312 600", "key Escape", "wait 1", "tap 212 500", "wait 1");
		Assert.Equal(9, WorldHelper.LoadLevel.LevelNr);
	}

	[Fact]
	public void BackDuringASecretLevelsFadeIsRefusedAndLeavesNoLevelToStartLater()
	{
		StartMeny menu = Menu();
		// The back tap during the secret level's fade is ignored: State stays 4 and level -8 still
		// loads.
		Play.Do("tap 512 250", "wait 0.5", "type \b\b\b\bBear", "tap 512 420", "tap 512 300", "tap 60 60");
		Assert.Equal(4, menu.State);
		Play.Do("wait 1");
		Assert.Equal(-8, WorldHelper.LoadLevel.LevelNr);
	}

	[Fact]
	public void AfterTwoLevelsAndTwoReturnsOneGameCopyAtMostIsLeft()
	{
		Menu();
		List<LoadLevel> games = new List<LoadLevel>();
		Play.Do("tap 512 450", "wait 0.5", "tap 212 500", "wait 0.5");
		for (int i = 0; i < 2; i++)
		{
			Play.Do("tap 312 600", "wait 1");
			games.Add(WorldHelper.LoadLevel);
			Play.Do("tap 110 720", "wait 0.5", "tap 512 370", "wait 1");
		}
		Assert.True(Scenes.StartMenu.gameObject.activeSelf);
		// Unity's bool conversion counts only game copies not yet destroyed.
		Assert.True(games.Count(g => g) <= 1);
		Assert.Empty(Engine.Errors);
	}

	static StartMeny Menu()
	{
		Play.Start(3);
		return Scenes.StartMenu;
	}
}
