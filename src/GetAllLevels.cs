using UnityEngine;

public class GetAllLevels : MonoBehaviour {

	public LevelList levels;
	private LevelInfo[] info;

	// Use this for initialization
	void Start () {
		info = GetComponentsInChildren<LevelInfo>();
		for(int a=0;a<info.Length;a++)
			levels.Levels.Add(info[a]);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
