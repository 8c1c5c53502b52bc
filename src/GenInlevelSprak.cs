/*
 * At start, sets text from in-level entry TextToUse and mirrors it into textTwo.
 */
using UnityEngine;

public class GenInlevelSprak : MonoBehaviour 
{
	public tk2dTextMesh text;
	public tk2dTextMesh textTwo;
	public int TextToUse;

	// Use this for initialization
	void Start () 
	{
		text.text = WorldHelper.texter.GetInLevel(TextToUse);
		text.Commit ();
		textTwo.text = text.text;
		textTwo.Commit ();
	}
}
