/*
 * Holds all languages and registers itself as Languish.sprak in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class SprakList : MonoBehaviour 
{
	public List<Sprak> spraks;

	// Use this for initialization
	void Awake () {
		Languish.sprak = this;
	}
}
