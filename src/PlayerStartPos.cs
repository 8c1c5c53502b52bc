/*
 * Invisible spawn marker: Start hides its renderer, leaving only its position.
 */
using UnityEngine;

public class PlayerStartPos : MonoBehaviour {
	
	void Start () {
		renderer.enabled = false;
	}
	
	void Update () {
	
	}
}
