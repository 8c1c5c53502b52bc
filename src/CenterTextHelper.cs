using UnityEngine;
using System.Collections.Generic; // for using List<>

public class CenterTextHelper : MonoBehaviour {

	public static CenterTextHelper DebugText;
	
	//Debugger
	public List<string> m_strings;
	
	void Awake()
	{
		
		DebugText = this;
	
		// Needed for debugging
		m_strings = new List<string>();
	}
	

	private float test = 0;
	
	
	void Update () {
		
	}
	
	
	/// <summary>
	/// Use this to add debug text to be shown on the screen
	/// </summary>
	
	public void AddText(string text)
	{
		// Adds the string to the vector to be shown on screen
		m_strings.Add(text);
	}
	
}
