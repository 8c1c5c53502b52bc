using UnityEngine;

public class CalcStoneScore : MonoBehaviour 
{
	void Awake ()
	{
	}

	//Allows me to click the stone and calc again
	public void calc()
	{
		Score = 0;
		First.renderer.enabled = false;
		Second.spriteId = 0;
		for (int a = 0; a < 9; a++)
		{
			SettScore(a);
		}
		if (Score >= 20)
		{
			Score -= 20;
			First.spriteId = 2;
			First.renderer.enabled = true;
		}
		if (Score >= 10)
		{
			Score -= 10;
			First.spriteId = 1;
			First.renderer.enabled = true;
		}

		Second.spriteId = Score;

	
	}

	void Update()
	{
	}

	//bassicly get the info from the array and  make scor
	private void SettScore(int nr)
	{	
		TempinfoArray = PlayerPrefs.GetString(""+((9*WorldLevel)+nr), "0-0-0").Split('-');
		Score += int.Parse(TempinfoArray[0])*1;
	}

	public int WorldLevel;
	public int Score;
	public tk2dSprite First;
	public tk2dSprite Second;
	private string[] TempinfoArray;

}
