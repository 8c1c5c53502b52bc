using UnityEngine;

public class LevelsList : MonoBehaviour {
	public LevelList[] levels;
	
	public GameObject AddList;
	
	// Use this for initialization
	void Start () {
		
		for(int i =0; i < levels.Length;++i)
		{
			for(int j = 0;j < levels[i].Levels.Count;++j)
			{
				if(levels[i].Levels != null)
				{
					// Resets all the used data to not dupblicate the thing, only needed on start up
					levels[i].Levels[j].Counter = 0;
					levels[i].Levels[j].things = new System.Collections.Generic.List<string>();
				}
			}	
		}

		
		// Test search for doubles
		for(int i = 0; i < levels.Length; ++i)
		{
			for(int j = 0;j < levels[i].Levels.Count;++j)
			{
				if(levels[i].Levels != null)
				{
					// gets name of list/area
					
					levels[i].Levels[j].things.Add(levels[i].name);
					
					// Counts the number of items that have been completly checked
					levels[i].Levels[j].Counter++;
					
					if(levels[i].Levels[j].Counter >= 2)
					{
						for(int k = 0;k < levels[i].Levels[j].things.Count; ++k)
						{
							// Logs out if this are true
							UnityEngine.Debug.Log(levels[i].Levels[j].name + "  " + levels[i].Levels[j].things[k]);
						}
					}
				}
			}	
		}
		
	}
}
