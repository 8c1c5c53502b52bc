/*
 * Builds a jar-file path to the packaged assets folder in Start.
 */
using UnityEngine;

public class PlayMovie : MonoBehaviour {
	
	private string Movie;

	// Use this for initialization
	void Start () {
		
		 Movie = "jar:file://" + Application.dataPath + "!/assets/";

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
