/*
 * In Awake, creates a level button from the prefab at this marker, parents it here, copies the
 * level settings onto it, and hides the marker's renderer.
 */
using UnityEngine;

public class GetLevelPrefab : MonoBehaviour {

	public int LevelNr;
	public MapLevelButtonInfo Prefab;
	public int ScoreNeeded;
	
	public int UnlockPower = -1;
	public int NeedPowerToPlay = -1;
	
	// Use this for initialization
	void Awake () {
		// The object name must parse as an integer, or int.Parse throws. A name of 1 gives level
		// id 0.
		LevelNr = int.Parse(gameObject.name) - 1;
		Prefab = (MapLevelButtonInfo) Instantiate(Prefab);
		Prefab.LevelId = LevelNr;
		Prefab.UnlockPower = UnlockPower;
		Prefab.transform.position = transform.position;
		Prefab.transform.parent = transform;
		Prefab.NeedPowerToPlay = NeedPowerToPlay;
		Prefab.ScoreNeeded = ScoreNeeded;
		renderer.enabled = false;
	}
	
	
}
