/*
 * At start, sets text from ovrigtText entry TextToUse (default 3) and mirrors it into textTwo.
 */
using UnityEngine;

public class GetSprak : MonoBehaviour 
{
	public tk2dTextMesh text;
	public tk2dTextMesh textTwo;
	public int TextToUse = 3;

	// Use this for initialization
	void Start () 
	{
		text.text = WorldHelper.texter.GetOvriga(TextToUse);
		text.Commit ();
		textTwo.text = text.text;
		textTwo.Commit ();
	}
}
