/*
 * Holds a list of LevelInfo entries with a score id, background index, unlock cost and stamina
 * cost.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelList : MonoBehaviour {

	public List<LevelInfo> Levels;
	public int LevelScoreId;
	public int BackGroundUse; 
	public int CostToUnlock;
	public int StaminaCost=2;

	// Use this for initialization
	void Start () {
	
	}
	

}
