using UnityEngine;
using Xunit;

// Map screen jobs (shared/jobs.md M1 to M15), run in the example's scene 1.
public class MapTests
{
	// Wins both sublevels of the first world and lets the game go back to the map.
	static void WinFirstWorld()
	{
		Play.StartFirstLevel();
		Play.Throw();
		Play.Do("tap 650 250", "wait 2");
		Play.Throw();
		Play.Do("tap 650 250", "wait 3");
	}

	[Fact]
	public void M7_LevelDoneScreenCreditsTheDiamondsUnlocksThePowerAndATapLetsTheHeroWalkOn()
	{
		Play.Start();
		WinFirstWorld();

		Assert.True(Scenes.LevelDone.gameObject.activeSelf);
		Assert.Equal("6000", Scenes.LevelDone.ScoreText.text);
		Assert.Equal(2, GH.centerScore.diamanter);
		Assert.Equal(2, PlayerPrefs.GetInt("EarnDaimonds", 0));
		Assert.True(GH.centerScore.PowerUps[1].Actived);
		Assert.Equal(1, PlayerPrefs.GetInt("PPowerUnlocked 1", 0));
		Assert.Equal(Languish.SprakList.texts[5].texts[1], GameObject.Find("PowerUnlocked").GetComponent<PowerUnlocked>().infotext.text);
		Assert.False(Scenes.Map.OkToMove);

		Play.Do("tap 512 384", "wait 6");
		Assert.False(Scenes.LevelDone.gameObject.activeSelf);
		Assert.True(Scenes.Map.OkToMove);
		Assert.Equal(0, KHelper.ButtonLayer);
		Assert.True(Vector2.Distance(Scenes.Map.LevelButtons[1].transform.parent.localPosition, Scenes.Map.SteveImg.transform.localPosition) < 1);
	}

	[Fact]
	public void M8_HeartsStopAtTenRefuseToGoBelowZeroAndAreSaved()
	{
		Play.Start();
		Play.Do("key S", "key S");
		Assert.Equal(8, GH.centerScore.Harts);
		Assert.Equal(8, PlayerPrefs.GetInt("ScoreHarts", 10));
		Play.Do("key D", "key D", "key D");
		Assert.Equal(10, GH.centerScore.Harts);
		for (int i = 0; i < 11; i++)
			Play.Do("key S");
		Assert.Equal(0, GH.centerScore.Harts);
		Assert.False(GH.centerScore.LoseHarts(1));
		Assert.Equal(0, PlayerPrefs.GetInt("ScoreHarts", 10));
	}
}
