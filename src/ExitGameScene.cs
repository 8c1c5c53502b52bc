/*
 * Quits the application as soon as this object wakes, so loading its scene ends the game.
 */
using UnityEngine;

public class ExitGameScene : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		Application.Quit();
	}
	

}
