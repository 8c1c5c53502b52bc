/*
 * Exercises the shared audio, language, text, level-list, digit, button, fade, effect, particle,
 * animation, follower and service components by starting scenes, adding components and driving
 * time and input through Play. Objects a scene would hold are created inside Shared.Build, so they
 * wake together when Engine.EndScene runs, after their fields are set. Many checks follow the same
 * order: build or act, wait with Play.Do so updates can run, then assert. Shared finds audio
 * sources under the Managers object, takes a text's shadow as its first child and counts visible
 * sprites by exact name.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Shared parts, run in the example's scene 1, or with the objects a
// scene would hold, built so they wake as a loaded scene's objects do.
public class SharedTests
{
	[Fact]
	public void NamedEffectsPlayOnSourcesInTurnAtTheVolumeAskedAndMute()
	{
		Play.Start();
		Play.StartFirstLevel();
		// Effect sources are the Managers children named AudioSourceEffect; after the two starts
		// the first two both hold Button clips, so the second effect went to the next source
		// instead of replacing the first.
		AudioSource[] s = Shared.Effects();
		Assert.StartsWith("Button", s[0].clip.name);
		Assert.StartsWith("Button", s[1].clip.name);
		Play.Throw();
		// The length check of 5 pins the clip to Win1 plus one trailing character, and the volume
		// must be exactly half.
		Assert.Contains(s, a => a.clip.name.StartsWith("Win1") && a.clip.name.Length == 5 && a.volume == 0.5f && a.isPlaying);
		SoundEffectPlayer sfp = Scenes.Game.SFP;
		// Mute is set before the effect plays, so the new effect has to start muted; the pitch
		// argument 150 is expected back as 1.5, that is 150 / 100.
		sfp.SettMute(true);
		sfp.PlayEffect("Bump", 2, 150);
		Assert.Contains(s, a => a.clip.name == "Bump2" && a.pitch == 1.5f && a.mute);
		// Every effect source must report mute, not only the one that just played.
		Assert.All(s, a => Assert.True(a.mute));
	}

	[Fact]
	public void ASongFadesInANewOneCrossFadesSwitchesAndFadesToAVolume()
	{
		Play.Start();
		AudioSource meny = Shared.Song("Meny");
		// The menu song fades in on start; the range 0.4 to 0.51 accepts a fade still closing in
		// on 0.5.
		Assert.True(meny.isPlaying && meny.volume > 0.4f && meny.volume <= 0.51f);
		Play.StartFirstLevel();
		// Starting a level fades the menu song out completely while World1 comes in at 0.5 or
		// more.
		Assert.True(meny.volume <= 0);
		AudioSource world = Shared.Song("World1");
		Assert.True(world.isPlaying && world.volume >= 0.5f);
		MusikPlayer mp = Scenes.Game.musikPlayer;
		// DirectSwitch has no fade: a tenth of a second later the old song is silent and the new
		// one already sits at 0.5.
		mp.PlaySong("World2", "Musik", MusikPlayerState.DirectSwitch);
		Play.Do("wait 0.1");
		Assert.Equal(0, world.volume);
		Assert.Equal(0.5f, Shared.Song("World2").volume);
		// ChangeVolume on the first handler's data changes the playing song's volume at once, with
		// no wait before the check.
		mp.MusikHandlersData[0].ChangeVolume(0.3f);
		Assert.Equal(0.3f, Shared.Song("World2").volume);
		// After half a second the volume must lie within 0.04 of the 0.2 target.
		mp.FeadToVolume("Musik", 0.2f, 1);
		Play.Do("wait 0.5");
		Assert.True(Mathf.Abs(Shared.Song("World2").volume - 0.2f) < 0.04f);
		// A holder with one source plays each new song on it.
		MusikPlayer one = Shared.Build(() =>
		{
			// The holder shares the main player's song list and standard settings but has one
			// handler with a single source, so each FeadInNew has no second source to fade in on.
			MusikPlayer p = Make.Add<MusikPlayer>(null, "OneSource");
			p.MusikList = mp.MusikList;
			p.MusikHandlersData = new List<MusikHandlerData> { new MusikHandlerData { Name = "Solo", TotalSoundSourse = 1 } };
			p.MusikStandardSettings = mp.MusikStandardSettings;
			return p;
		});
		one.PlaySong("World1", "Solo", MusikPlayerState.FeadInNew);
		Play.Do("wait 0.1");
		one.PlaySong("World0", "Solo", MusikPlayerState.FeadInNew);
		Play.Do("wait 0.1");
		// Passing means the second song reused the single source without logging errors and left
		// it audible above 0.05.
		Assert.Empty(Engine.Errors);
		Assert.True(one.GetComponentInChildren<AudioSource>().volume > 0.05f);
	}

	[Fact]
	public void TextsTakeTheCurrentLanguagesEntryAndTheirShadowsFollow()
	{
		Play.Start();
		// These locals are assigned inside the Build lambda so the objects can be read after they
		// have woken.
		TextHandle handle = null;
		tk2dTextMesh under = null;
		GetSprak other = null;
		GenInlevelSprak inLevel = null;
		Shared.Build(() =>
		{
			handle = Make.Text("Title", null, 100, 100).gameObject.AddComponent<TextHandle>();
			// Category 1, text 2 of the starting language is expected to read Text 1-2.
			handle.CatogoryId = 1;
			handle.textId = 2;
			under = Make.Text("Label", null, 100, 200, "Go");
			under.gameObject.AddComponent<UnderTextSett>();
			Texts texts = Make.Add<Texts>(null, "Texts");
			// Four general entries and two in-level entries; the other readers below pick from
			// these lists by index.
			texts.Sprak = new List<TextInfo> { new TextInfo { ovrigtText = new List<string> { "a", "b", "c", "d" }, inlevelInfo = new List<string> { "x", "y" } } };
			other = Make.Add<GetSprak>(null, "Other");
			inLevel = Make.Add<GenInlevelSprak>(null, "InLevel");
			// TextToUse 1 selects the second in-level entry, y, as the later assertion shows.
			inLevel.TextToUse = 1;
			other.text = Make.Text("O1", null);
			other.textTwo = Make.Text("O2", null);
			inLevel.text = Make.Text("I1", null);
			inLevel.textTwo = Make.Text("I2", null);
			return 0;
		});
		Play.Do("wait 0.1");
		tk2dTextMesh text = handle.GetComponent<tk2dTextMesh>();
		Assert.Equal("Text 1-2", text.text);
		// The shadow is the text's first child; it must copy the text and be black.
		Assert.Equal("Text 1-2", Shared.Shadow(text).text);
		Assert.Equal(Color.black, Shared.Shadow(text).color);
		// A second language is added at index 1; its category 0 is empty and category 1 holds
		// three texts, so text 2 resolves to the sv entry.
		Sprak swedish = Languish.sprak.gameObject.AddComponent<Sprak>();
		swedish.texts = new List<Catogory> { new Catogory(), new Catogory { texts = new List<string> { "a", "b", "Text 1-2 sv" } } };
		Languish.sprak.spraks.Add(swedish);
		Languish.CurrentS = 1;
		// After switching CurrentS, Sett is called to read the entry again; the shadow must
		// follow, maxChars included.
		handle.Sett();
		Assert.Equal("Text 1-2 sv", Shared.Shadow(text).text);
		Assert.Equal(text.maxChars, Shared.Shadow(text).maxChars);
		// Text and scale changes on a label with UnderTextSett reach its shadow after a short
		// wait.
		under.text = "Stop";
		under.scale = Vector3.one * 2;
		Play.Do("wait 0.1");
		Assert.Equal("Stop", Shared.Shadow(under).text);
		Assert.Equal(Vector3.one * 2, Shared.Shadow(under).scale);
		// GetSprak's second text gets the fourth general entry, d, and GenInlevelSprak's gets
		// in-level entry y.
		Assert.Equal("d", other.textTwo.text);
		Assert.Equal("y", inLevel.textTwo.text);
		Assert.Empty(Engine.Errors);
		// A label in a scene with no score object waits for one.
		Play.Start(4);
		Shared.Build(() => Make.Text("Label", null, 100, 200, "Go").gameObject.AddComponent<UnderTextSett>());
		Play.Do("wait 0.1");
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void EngXmlWrittenBySaveReadsBackWithEveryEntry()
	{
		Play.Start();
		Sprak english = Languish.sprak.spraks[0];
		// ToXML is given the loaded English language and writes Eng.xml under persistentDataPath
		// on wake; the wait lets that happen before the file is read.
		ToXML export = Shared.Build(() => { ToXML x = Make.Add<ToXML>(null, "Export"); x.s = english; return x; });
		Play.Do("wait 0.1");
		string path = Path.Combine(Application.persistentDataPath, "Eng.xml");
		MonsterContainer read = MonsterContainer.LoadFromText(File.ReadAllText(path));
		// There is one XML entry per text across all categories, so the count is the sum of every
		// category's text count.
		Assert.Equal(english.texts.Sum(c => c.texts.Count), read.language.Length);
		// Each entry's Type and Id index back to the category and text it came from, and the text
		// must match.
		Assert.All(read.language, l => Assert.Equal(english.texts[l.Type].texts[l.Id], l.Text));
		// After one text is overwritten, Load must restore it from the saved entries to Well done
		// 2.
		english.texts[4].texts[2] = "changed";
		export.Load();
		Assert.Equal("Well done 2", english.texts[4].texts[2]);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LevelListToolsLogDoublesOrderBySeedAndGatherChildren()
	{
		Play.Start();
		Shared.Build(() =>
		{
			// The same LevelInfo goes into both lists A and B so the duplicate check has something
			// to log.
			LevelInfo twice = Make.Add<LevelInfo>(null, "Twice");
			LevelsList lists = Make.Add<LevelsList>(null, "Lists");
			lists.levels = new[] { Make.Add<LevelList>(lists.transform, "A"), Make.Add<LevelList>(lists.transform, "B") };
			foreach (LevelList list in lists.levels)
				list.Levels = new List<LevelInfo> { twice };
			return lists;
		});
		Play.Do("wait 0.1");
		// The expected log line is the level name, two spaces, then the name of the second list
		// holding it.
		Assert.True(Play.Logged("Twice  B"));
		// Builds with start numbers 1 and 11 must yield identical lists, so the split does not
		// depend on StartIntNr.
		string first = Shared.RandomLevels(1), second = Shared.RandomLevels(11);
		Assert.Equal(first, second);
		string[] lists = first.Split('|');
		// All ten source levels appear across the lists: joined, split on spaces and deduplicated,
		// they number ten.
		Assert.Equal(10, string.Join(" ", lists).Split(' ', System.StringSplitOptions.RemoveEmptyEntries).Distinct().Count());
		// Every list except the last holds four or five names; the last may hold the remainder.
		Assert.All(lists.Take(lists.Length - 1), l => Assert.InRange(l.Trim().Split(' ').Length, 4, 5));
		LevelList gathered = Shared.Build(() =>
		{
			LevelList list = Make.Add<LevelList>(null, "Gathered");
			list.Levels = new List<LevelInfo>();
			GameObject holder = Make.Obj("Holder");
			// GetAllLevels fills the list from the holder's children, A then B, in child order.
			holder.AddComponent<GetAllLevels>().levels = list;
			Make.Add<LevelInfo>(holder.transform, "A");
			Make.Add<LevelInfo>(holder.transform, "B");
			return list;
		});
		Play.Do("wait 0.1");
		Assert.Equal(new[] { "A", "B" }, gathered.Levels.Select(l => l.name));
	}

	[Fact]
	public void NumbersShowAsDigitSprites()
	{
		Play.Start();
		// Exact sprite ids per digit position are checked after a wait so the display can update.
		GH.centerScore.EarnDaimonds(1234);
		Play.Do("wait 0.1");
		Assert.Equal(new[] { 15, 14, 13, 12 }, GH.centerScore.DiamantNr.sprite.Select(s => s.spriteId));
		Play.StartFirstLevel();
		// The throws-left display starts with its last sprite set and its third renderer off.
		DimondScore throwsLeft = GameObject.Find("ThrowsLeft").GetComponent<DimondScore>();
		Assert.Equal(16, throwsLeft.Fyra.spriteId);
		Assert.False(throwsLeft.Three.renderer.enabled);
		Play.Throw();
		// After one throw all four sprites carry the listed ids, read in One, Two, Three, Fyra
		// order.
		Assert.Equal(new[] { 12, 11, 11, 11 }, new[] { throwsLeft.One, throwsLeft.Two, throwsLeft.Three, throwsLeft.Fyra }.Select(s => s.spriteId));
	}

	[Fact]
	public void ButtonsAnswerInTheirBoxWithSoundHoldEffectsAndFade()
	{
		Play.Start();
		// The first tap must open the quit sign and play a Button effect sound.
		Play.Do("tap 900 30");
		Assert.True(Scenes.Quit.OptionSkylt.activeSelf);
		Assert.StartsWith("Button", Shared.Effects()[0].clip.name);
		Play.Do("tap 512 280", "wait 0.5", "tap 400 300", "wait 0.5");
		// An OnHold effect is attached to the level-info start button and registered as its
		// holding effect, with a target scale of one.
		OnHold hold = Shared.Build(() => { OnHold h = Scenes.LevelInfo.StartButton.gameObject.AddComponent<OnHold>(); h.sprite = h.GetComponent<tk2dSprite>(); h.MoveToScale = Vector3.one; Scenes.LevelInfo.StartButton.KHoldingEffect = h; return h; });
		Play.Do("press 170 90", "wait 0.1");
		// While pressed the sprite grows past 1; after release, a wait and the next tap, it is
		// back at exactly 1.
		Assert.True(hold.sprite.scale.x > 1);
		Play.Do("release", "wait 3", "tap 110 720");
		Assert.Equal(1, hold.sprite.scale.x);
		// The second Gui button is still scaled above 1 after that tap, showing its own press
		// effect.
		Assert.True(Scenes.Gui.buttons[1].Spriteimg.scale.x > 1);
		Play.Do("wait 1", "press 512 450", "wait 0.2");
		Button resume = Scenes.Pause.buttons[0];
		Assert.True(resume.Spriteimg.scale.x > 1.1f);
		Play.Do("release", "wait 1");
		Assert.False(WorldHelper.GamePaused);
		int frames = 0;
		resume.ButtonEffectOn = true;
		// Update is pumped by hand with the effect on until it returns true; the 30-frame cap ends
		// the loop either way, and frames < 30 proves the effect finished on its own.
		while (!resume.Update() && frames++ < 30) { }
		Assert.True(resume.Textimg.color.a <= 0 && frames < 30);
		// The hit box is a child at the button's origin, scaled 40 by 40.
		ButtonInfo info = Shared.Build(() => { ButtonInfo b = Make.Sprite("Info", null, 300, 300).gameObject.AddComponent<ButtonInfo>(); b.img = b.GetComponent<tk2dSprite>(); b.HittBox = Make.Obj("Box", b.transform); b.HittBox.transform.localScale = new Vector3(40, 40, 1); return b; });
		Play.Do("wait 0.1");
		// A point 10 off on each axis is inside the box, while one 30 off along x is outside.
		Assert.True(new SimpleButton { button = info }.CheckButton(new Vector3(310, 290, 0)));
		Assert.False(new SimpleButton { button = info }.CheckButton(new Vector3(330, 300, 0)));
		info.PlayEffect();
		// PlayEffect jumps the image to 1.2 at once, compared to three decimals, and it settles at
		// or below 1 within half a second.
		Assert.Equal(1.2f, info.img.scale.x, 3);
		Play.Do("wait 0.5");
		Assert.True(info.img.scale.x <= 1);
	}

	[Fact]
	public void FadesReachTheirTargetAndHideAtZero()
	{
		Play.Start();
		Kfead fade = Scenes.Map.feed;
		// A fresh fade is idle with its renderer hidden until BeginFead.
		Assert.False(fade.Runing);
		Assert.False(fade.renderer.enabled);
		fade.BeginFead(2, 1, 0);
		Assert.True(fade.renderer.enabled);
		int frames = 0;
		while (!fade.FeadUpdate()) frames++;
		Assert.InRange(frames, 14, 15);
		Assert.True(fade.GetComponent<tk2dSprite>().color.a > 0.9f);
		// GameHelper fades its black sprite out on start, so alpha is 0 after four seconds.
		GameHelper helper = Shared.Build(() => { GameHelper g = Make.Add<GameHelper>(null, "Helper"); g.sprite = Make.Sprite("Black"); return g; });
		Play.Do("wait 4");
		Assert.Equal(0, helper.sprite.color.a);
		// NextLevel fades the sprite back in, between 0.2 and 0.4 after one second; later the
		// helper is destroyed and the map shown.
		helper.NextLevel(0);
		Play.Do("wait 1");
		Assert.InRange(helper.sprite.color.a, 0.2f, 0.4f);
		Play.Do("wait 3");
		// Assert.False on a Unity object uses its bool operator, which is false once the object is
		// destroyed.
		Assert.False(helper);
		Assert.True(Scenes.Map.gameObject.activeInHierarchy);
	}

	[Fact]
	public void GlowsAndPulsesGoUpAndDownAndSignsHide()
	{
		Play.Start();
		ShowSign sign = Scenes.LevelInfo.LowDaimondSign;
		// Begin with 0.5 shows the sign and hides it after that time, checked just past it at 0.6
		// s.
		sign.Begin(0.5f);
		Assert.True(sign.gameObject.activeSelf);
		Play.Do("wait 0.6");
		Assert.False(sign.gameObject.activeSelf);
		Play.StartFirstLevel();
		tk2dSprite glow = GameObject.Find("Glow").GetComponent<tk2dSprite>(), hand = GameObject.Find("Hand").GetComponent<tk2dSprite>();
		hand.GetComponent<HandEffect>().Pulse(true);
		// The light's scale is expected to swing between Min 1 and Max 1.5; the check below allows
		// 0.1 either side.
		LightEffect light = Shared.Build(() => { LightEffect l = Make.Sprite("Light").gameObject.AddComponent<LightEffect>(); l.Min = 1; l.Max = 1.5f; l.Speed = new Vector2(1, 2); return l; });
		List<float> glows = new List<float>(), hands = new List<float>(), lights = new List<float>();
		// Ninety samples about 0.034 s apart cover roughly three seconds, long enough for each
		// effect to both rise and fall.
		for (int i = 0; i < 90; i++)
		{
			Play.Do("wait 0.034");
			glows.Add(glow.color.a);
			hands.Add(hand.color.a);
			lights.Add(light.GetComponent<tk2dSprite>().scale.x);
		}
		// Glow alpha may touch 0 and 1 and hand alpha stays above a quarter, with small margins
		// for overshoot.
		Shared.UpAndDown(glows, -0.05f, 1.05f);
		Shared.UpAndDown(hands, 0.25f, 1.05f);
		Shared.UpAndDown(lights, 0.9f, 1.6f);
		Play.Throw();
		Vector3 pulse = Scenes.Win.knapppulse.transform.localScale;
		Play.Do("wait 0.1");
		// The win screen's pulse object must change its local scale within a tenth of a second.
		Assert.NotEqual(pulse, Scenes.Win.knapppulse.transform.localScale);
		Play.Do("tap 512 250", "wait 0.5");
		Assert.True(Scenes.Map.helpShow.gameObject.activeSelf);
		Play.Do("wait 3");
		// The help panel opened by the tap hides itself within three seconds.
		Assert.False(Scenes.Map.helpShow.gameObject.activeSelf);
	}

	[Fact]
	public void ParticlesSpawnMoveFadeAndHide()
	{
		Play.Start();
		Play.StartFirstLevel();
		PlayerPartikleEmiter trail = Shared.Build(() =>
		{
			PlayerPartikleEmiter p = Make.Add<PlayerPartikleEmiter>(Scenes.Game.transform, "Trail");
			// The trail follows the game's player; clones of Img are found later by their (Clone)
			// name.
			p.player = Scenes.Game.PlayerObj;
			p.Circkles = new List<GameObject> { Make.Obj("Circle", p.transform) };
			p.Img = Engine.MakePrefab(Make.Sprite("Dot").gameObject);
			p.LifeTimer = 0.2f;
			return p;
		});
		// With the player's fire on, flame clones must appear, and at least one must already be
		// fading.
		Scenes.Game.PlayerObj.Fire.Active = true;
		Play.Do("wait 0.5");
		Assert.Contains(Shared.Shown(Scenes.Game, "Flame(Clone)"), f => f.color.a < 1);
		Play.Throw(200, 100);
		Assert.NotEmpty(Shared.Shown(Scenes.Game, "Dot(Clone)"));
		LeafEffect leaf = Shared.Build(() => Make.Add<LeafEffect>(null, "Leaf"));
		// Run is given a target far to the right; within half a second the leaf must have climbed
		// above y 5.
		leaf.Run(Vector3.right * 1000);
		Play.Do("wait 0.5");
		Assert.True(leaf.transform.position.y > 5);
		FlektPartikels flekt = Shared.Build(() =>
		{
			// The emitter is a child of Zone, so its Wind clones are searched from the emitter's
			// parent.
			FlektPartikels f = Make.Add<FlektPartikels>(Make.Obj("Zone").transform, "Flekt");
			// The circle sits 500 to the right; clones spawned from it must rise above y 5.
			f.Circkles = new List<GameObject> { Make.Obj("Circle", f.transform, 500, 0) };
			f.Img = Engine.MakePrefab(Make.Sprite("Wind").gameObject);
			f.Speed = 100;
			f.LifeTimer = 1;
			f.On = true;
			return f;
		});
		Play.Do("wait 0.2");
		Assert.Contains(Shared.Shown(flekt.transform.parent, "Wind(Clone)"), w => w.transform.position.y > 5);
		GameHelper helper = Shared.Build(() => { GameHelper g = Make.Add<GameHelper>(null, "Helper"); g.sprite = Make.Sprite("Black"); g.bubble = Engine.MakePrefab(Make.Sprite("Bubble").gameObject); return g; });
		// A bubble created at y 100 must rise above 120 and still have alpha above 0.4 half a
		// second later.
		helper.CreateBubble(new Vector3(100, 100, 0), 1);
		Play.Do("wait 0.5");
		tk2dSprite bubble = helper.m_partikle[0].Img;
		Assert.True(bubble.transform.position.y > 120 && bubble.color.a > 0.4f);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void IdleAnimationsPlay()
	{
		Play.Start();
		Play.StartFirstLevel();
		AnimationPlay face = GameObject.Find("Face").GetComponent<AnimationPlay>();
		// Chance 100 on the first clip makes the face blink within the sampling window.
		face.Clips[0].Chanse = 100;
		GameObject vagga = null, idle = null, jump = null, turn = null;
		Shared.Build(() =>
		{
			vagga = Make.Obj("Vagga");
			Make.Anim(vagga, "Sway", 0.2f);
			vagga.AddComponent<VaggaChar>();
			idle = Make.Obj("Idle");
			Make.Anim(idle, "Idle", 1f);
			idle.AddComponent<StartIlde>();
			jump = Make.Obj("Jump");
			Make.Anim(jump, "Jump", 1f);
			jump.AddComponent<YXamannenJump>();
			turn = Make.Obj("Turn");
			turn.AddComponent<RotateObjekt>().RoationSpeed = 90;
			return 0;
		});
		bool blinked = false, swayed = false;
		// 130 frames about 0.034 s apart give the random idle animations roughly four and a half
		// seconds to start.
		for (int i = 0; i < 130; i++)
		{
			Play.Do("wait 0.034");
			blinked |= face.GetComponent<tk2dAnimatedSprite>().Playing;
			swayed |= vagga.animation.isPlaying;
		}
		Assert.True(blinked);
		Assert.True(swayed);
		// After blinking, the face is left on clip 1.
		Assert.Equal(1, face.GetComponent<tk2dAnimatedSprite>().clipId);
		Assert.True(idle.animation.IsPlaying("Idle"));
		Assert.False(jump.animation.isPlaying);
		Quaternion turned = turn.transform.rotation;
		// The shake must start the jump animation; the rotation was read just before it, so only
		// the next 0.1 s of turning is measured.
		WorldHelper.kskaka.SkakaNow(1);
		Play.Do("wait 0.1");
		Assert.True(jump.animation.isPlaying);
		// At 90 degrees per second, 0.1 s turns 9 degrees, checked to within one degree.
		Assert.Equal(9, Quaternion.Angle(turned, turn.transform.rotation), 1);
	}

	[Fact]
	public void FollowersCopyTextScaleAndPlace()
	{
		Play.Start();
		tk2dSprite body = null, dust = null;
		tk2dAnimatedSprite eyes = null;
		tk2dTextMesh source = null, followText = null, all = null, copied = null;
		GameObject pinned = null;
		ClowdSpawner clouds = null;
		Shared.Build(() =>
		{
			body = Make.Sprite("Body");
			// Eyes sit at local x 10 under the body; flipping the body must mirror them to scale x
			// -1 and local x -10.
			eyes = Make.Add<tk2dAnimatedSprite>(body.transform, "Eyes", 10, 5);
			eyes.gameObject.AddComponent<FollowImg>().sprite = body;
			dust = Make.Sprite("Dust");
			dust.scale = Vector3.one * 2;
			dust.gameObject.AddComponent<FollowScaleImg>().sprite = body;
			source = Make.Text("Source", null, 0, 0, "One");
			followText = Make.Text("FollowText", null);
			followText.gameObject.AddComponent<FollowText>().textToFollow = source;
			all = Make.Text("All", null);
			all.gameObject.AddComponent<CheckAllText>().follow = source;
			copied = Make.Text("Copy", null, 0, 0, "Copied");
			copied.gameObject.AddComponent<CopyText>().text = Make.Text("CopyShadow", null);
			pinned = Make.Obj("Pinned", null, 0, 50);
			// DontGoY holds y at 20 while x follows, so a move to (5, 300) ends at (5, 20).
			pinned.AddComponent<DontGoY>().LockYPosition = 20;
			clouds = Make.Add<ClowdSpawner>(null, "Clouds");
			clouds.ClowdImgs = new List<tk2dSprite> { Engine.MakePrefab(Make.Sprite("Cloud").gameObject).GetComponent<tk2dSprite>() };
			clouds.MaxClowds = 3;
			clouds.StartClowds = 1;
			clouds.StartEndPos = new Vector2(0, 1000);
			clouds.RandomSpeedValue = new Vector2(100, 100);
			// Equal range ends give a fixed spawn interval; with StartClowds 1 and MaxClowds 3,
			// two visible clones are expected after the two waits.
			clouds.RangeRandomSpawn = new Vector2(5, 5);
			return 0;
		});
		Play.Do("wait 0.1");
		body.FlipX();
		source.text = "Two";
		source.color = new Color(1, 1, 1, 0.5f);
		pinned.transform.position = new Vector3(5, 300, 0);
		Play.Do("wait 0.1");
		Assert.Equal(-1, eyes.scale.x);
		Assert.Equal(-10, eyes.transform.localPosition.x);
		Assert.Equal(Vector3.zero, dust.scale);
		Assert.Equal("Two", followText.text);
		Assert.Equal("Two", all.text);
		// CheckAllText must copy alpha from the source as well as text.
		Assert.Equal(0.5f, all.color.a);
		// CopyText writes its own text into its target, so the target reads Copied.
		Assert.Equal("Copied", copied.GetComponent<CopyText>().text.text);
		Assert.Equal(new Vector3(5, 20, 0), pinned.transform.position);
		Assert.Equal(2, Shared.Shown(clouds, "Cloud(Clone)").Count());
		body.scale = Vector3.one * 0.5f;
		Play.Do("wait 0.1");
		Assert.Equal(1, dust.scale.x);
	}

	[Fact]
	public void ServiceCallersRunOnTheirStandIns()
	{
		Play.Start();
		// Starting the first scene must log the session-start line.
		Assert.True(Play.Logged("Flurry: onStartSession"));
		Shared.Build(() =>
		{
			Make.Obj("AdmobVNTISBannerAdvancedObject").AddComponent<AdmobVNTIS_Banner_Advanced>();
			Make.Obj("AdmobVNTISInterstitialObject").AddComponent<AdmobVNTIS_Interstitial>();
			Make.Box(Make.Obj("BannerDemo", null, 100, 400), 60, 60, false).gameObject.AddComponent<AdmobVNTIS_Banner_Advanced_Demo>();
			Make.Box(Make.Obj("InterstitialDemo", null, 200, 400), 60, 60, false).gameObject.AddComponent<AdmobVNTIS_Interstitial_Demo>();
			Make.Obj("FacebookLoader").AddComponent<Facebook.IOSFacebookLoader>();
			Make.Obj("Direction").AddComponent<CreenDirection>().Orientation = ScreenOrientation.Portrait;
			Make.Obj("Movie").AddComponent<PlayMovie>();
			return 0;
		});
		// The first banner-box tap shows the banner, the second tap hits the interstitial box, and
		// the next banner tap hides it again.
		Play.Do("tap 100 400", "tap 200 400");
		Assert.True(GameObject.Find("AdmobVNTISBannerAdvancedObject").GetComponent<AdmobVNTIS_Banner_Advanced>().isBannerVisible());
		Play.Do("tap 100 400");
		Assert.False(GameObject.Find("AdmobVNTISBannerAdvancedObject").GetComponent<AdmobVNTIS_Banner_Advanced>().isBannerVisible());
		Assert.IsType<Facebook.IOSFacebook>(Facebook.FB.facebook);
		// CreenDirection applies its Portrait setting on wake; the orientation is then set back to
		// landscape before the level starts.
		Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Play.StartFirstLevel();
		// A level start logs its level as Level_0_0_Started.
		Assert.True(Play.Logged("Flurry: Level_0_0_Started"));
		Play.Do("tap 110 720", "wait 1", "tap 512 370", "wait 0.5");
		// The map's ad is shown after these taps and hidden again within three seconds.
		Assert.True(Scenes.Map.adMob.Shown);
		Play.Do("wait 3");
		Assert.False(Scenes.Map.adMob.Shown);
		// Quitting must log the session-end line.
		Application.Quit();
		Assert.True(Play.Logged("Flurry: onEndSession"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void KSimpleButtonAnswersOnlyInsideItsBoxAndOnItsLayers()
	{
		Play.Start();
		KSimpleButton any = null, layered = null;
		// Both buttons sit at (100, 100) with a 40 by 40 box; Layered also lists layers 3 and 7.
		Shared.Build(() => { any = Make.Button("Any", null, 100, 100, 40, 40); layered = Make.Button("Layered", null, 100, 100, 40, 40, 3, 7); return 0; });
		KHelper.ButtonLayer = 0;
		// At layer 0 a point 15 off on each axis is inside and one 25 off along x is outside,
		// while Layered ignores layer 0.
		Assert.True(any.CheckButton(new Vector2(115, 85)));
		Assert.False(any.CheckButton(new Vector2(125, 100)));
		Assert.False(layered.CheckButton(new Vector2(100, 100)));
		KHelper.ButtonLayer = 7;
		Assert.True(layered.CheckButton(new Vector2(100, 100)));
		// A layer list of -1 makes the button answer on any layer, here 12.
		layered.ButtonLayer = new[] { -1 };
		KHelper.ButtonLayer = 12;
		Assert.True(layered.CheckButton(new Vector2(100, 100)));
	}

	[Fact]
	public void WordWrapBreaksAfterTheWordThatPassesTheLength()
	{
		// A newline follows the word whose running length passes 5: abc def reaches 7, so the
		// break comes after def, and g gets no newline.
		Assert.Equal("abc def \ng ", Languish.getNewString("abc def g", 5));
		// one two reaches 7 and breaks; three alone is 5, which does not pass, so the break waits
		// for four and leaves a trailing newline.
		Assert.Equal("one two \nthree four \n", Languish.getNewString("one two three four", 5));
	}

	[Fact]
	public void DigitsOfZeroAndOfAFourDigitNumber()
	{
		Play.Start();
		UpperDiamants digits = null;
		DimondScore score = null;
		// Make.Digits builds four digit sprites with HideFirst on, and Make.Score builds a
		// DimondScore.
		Shared.Build(() => { digits = Make.Digits("Digits", null, 0, 0, 4); digits.HideFirst = true; score = Make.Score("Score", null); return 0; });
		Play.Do("wait 0.1");
		Assert.Equal(new[] { 11, 11, 11, 11 }, digits.sprite.Select(s => s.spriteId));
		// At zero, only the first digit sprite is enabled.
		Assert.Equal(new[] { true, false, false, false }, digits.sprite.Select(s => s.renderer.enabled));
		digits.CurrentInt = 2050;
		Play.Do("wait 0.1");
		// CurrentInt takes effect after a wait, and for 2050 every sprite is shown.
		Assert.Equal(new[] { 11, 16, 11, 13 }, digits.sprite.Select(s => s.spriteId));
		Assert.All(digits.sprite, s => Assert.True(s.renderer.enabled));
		tk2dSprite[] four = { score.One, score.Two, score.Three, score.Fyra };
		score.SettNr(0);
		// For 0 only Fyra is shown; the other three are hidden.
		Assert.Equal(new[] { false, false, false, true }, four.Select(s => s.renderer.enabled));
		Assert.Equal(11, score.Fyra.spriteId);
		score.SettNr(2050);
		// The same 2050 gives these ids in the reverse order of the Digits component's.
		Assert.Equal(new[] { 13, 11, 16, 11 }, four.Select(s => s.spriteId));
		Assert.All(four, s => Assert.True(s.renderer.enabled));
	}
}

/// <summary>
/// Helpers the tests share: scene building, audio and sprite lookups, a rise-and-fall check and a
/// RandomLevels run.
/// </summary>
static class Shared
{
	/// <summary>Objects made in make wake at the end, as a loaded scene's objects do.</summary>
	public static T Build<T>(System.Func<T> make)
	{
		// Fields must be set inside make; components read them when EndScene wakes them, so values
		// set after Build would miss the wake.
		Engine.BeginScene();
		T made = make();
		Engine.EndScene();
		return made;
	}

	/// <summary>
	/// Effects keeps Managers sources named AudioSourceEffect; Song skips clipless sources and
	/// returns the first clip with the name, and First throws if none matches.
	/// </summary>
	public static AudioSource[] Effects() { return Sources().Where(s => s.name == "AudioSourceEffect").ToArray(); }
	public static AudioSource Song(string name) { return Sources().First(s => s.clip != null && s.clip.name == name); }
	/// <summary>
	/// Managers must exist, because GameObject.Find returns null otherwise and the call on it
	/// throws.
	/// </summary>
	static AudioSource[] Sources() { return GameObject.Find("Managers").GetComponentsInChildren<AudioSource>(); }

	/// <summary>
	/// GetChild(0) throws if the text has no child.
	/// </summary>
	public static tk2dTextMesh Shadow(tk2dTextMesh text) { return text.transform.GetChild(0).GetComponent<tk2dTextMesh>(); }

	public static IEnumerable<tk2dSprite> Shown(Component parent, string name)
	{
		// Only exact name matches with an enabled renderer count; GetComponentsInChildren includes
		// the parent itself and skips inactive objects by default.
		return parent.GetComponentsInChildren<tk2dSprite>().Where(s => s.name == name && s.renderer.enabled);
	}

	/// <summary>The values stay within min and max, and both rise and fall.</summary>
	public static void UpAndDown(List<float> values, float min, float max)
	{
		Assert.All(values, v => Assert.InRange(v, min, max));
		// Skip(1) with the index of the shortened sequence pairs each value with the one before
		// it: for 0.2, 0.5, 0.3 the differences are 0.3 and -0.2, so one rise and one fall are
		// found.
		Assert.Contains(values.Skip(1).Select((v, i) => v - values[i]), d => d > 0);
		Assert.Contains(values.Skip(1).Select((v, i) => v - values[i]), d => d < 0);
	}

	/// <summary>Builds RandomLevels over ten levels of rising difficulty; its new lists' level names, a list a part.</summary>
	public static string RandomLevels(int startNr)
	{
		Build(() =>
		{
			LevelList source = Make.Add<LevelList>(null, "Source" + startNr);
			source.Levels = new List<LevelInfo>();
			for (int i = 0; i < 10; i++)
			{
				LevelInfo level = Make.Add<LevelInfo>(source.transform, "L" + i);
				// Integer division gives difficulty 1 for L0 to L3, 2 for L4 to L7 and 3 for L8
				// and L9.
				level.Dif = 1 + i / 4;
				source.Levels.Add(level);
			}
			RandomLevels r = Make.Add<RandomLevels>(null, "Random" + startNr);
			r.lists = new[] { source };
			r.Calc = true;
			r.allsafe = new List<LevelInfo>();
			r.DifLevelOrder = new List<int>();
			// RandomLevels reads these settings on wake; the loop below expects its lists to be
			// named from StartIntNr upward.
			r.Template = Engine.MakePrefab(Make.Obj("Template")).AddComponent<LevelList>();
			r.StartIntNr = startNr;
			return r;
		});
		Play.Do("wait 0.1");
		List<string> lists = new List<string>();
		// Lists are read from startNr upward until a name is missing, for example 1Level then
		// 2Level; a list's names are joined with spaces and lists with |.
		for (int n = startNr; GameObject.Find(n + "Level"); n++)
			lists.Add(string.Join(" ", GameObject.Find(n + "Level").GetComponent<LevelList>().Levels.Select(l => l.name)));
		return string.Join("|", lists);
	}
}
