using UnityEngine;

//Shown on the map after a won world: the score, the diamonds and, on a record, the record sign.
//The diamonds are credited and the world's power unlocked; a tap closes it, gives the map its
//buttons back and lets the hero walk on.
public class LevelDoneScreen : MonoBehaviour {

	public tk2dTextMesh ScoreText;
	public tk2dTextMesh DaimondText;
	public GameObject RecordSign;
	public PowerUnlocked powerUnlocked;
	public MapScript mapScript;

	private bool m_showing;

	public void Show(bool Record, int TotalScore, int TotalDaimonds, int UnlockPower, int ScoreNeeded)
	{
		gameObject.SetActive(true);
		ScoreText.text = string.Empty + TotalScore;
		ScoreText.Commit();
		DaimondText.text = string.Empty + TotalDaimonds;
		DaimondText.Commit();
		RecordSign.SetActive(Record);

		GH.centerScore.EarnDaimonds(TotalDaimonds);

		if(UnlockPower != -1)
		{
			GH.centerScore.PowerUps[UnlockPower].Actived = true;
			PlayerPrefs.SetInt("PPowerUnlocked " + UnlockPower, 1);
			powerUnlocked.Show(UnlockPower);
		}

		mapScript.OkToMove = false;
		m_showing = true;
	}

	void Update () 
	{
		if(m_showing && Input.GetMouseButtonUp(0))
		{
			m_showing = false;
			gameObject.SetActive(false);
			KHelper.ButtonLayer = 0;
			mapScript.OkToMove = true;
		}
	}
}
