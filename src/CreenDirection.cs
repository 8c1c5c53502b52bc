/*
 * Sets the screen orientation to Orientation when the object starts.
 */
using UnityEngine;

public class CreenDirection : MonoBehaviour {
	
	public ScreenOrientation Orientation;
	public int lol;
	public int level;
	void Start () {
		Screen.orientation = Orientation;
	}
	void Update () {
	}
	
	
}
