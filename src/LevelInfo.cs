/*
 * Holds per-level settings in inspector fields, with five throws by default; its Start method does
 * nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelInfo : MonoBehaviour {


    public bool Side;
    public float MoveX;
    public float MoveY;
	public int Throwsleft = 5;
    public bool UseTimer;
    public float[] Times;
	
	public int Dif;

    public int Counter;

    public List<string> things;
	
	// Use this for initialization
	void Start () {
	}



}
