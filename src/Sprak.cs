/*
 * One language's texts, grouped into categories of strings addressed by position.
 */
using UnityEngine;
using System.Collections.Generic;

public class Sprak : MonoBehaviour 
{
	public List<Catogory> texts;
}

[System.Serializable]
public class Catogory
{
	public string Type;
	public List<string> texts;
}
