/*
 * Static registry of the language list and the current language index, plus word wrapping.
 */
using UnityEngine;

public static class Languish  
{


	static public SprakList sprak;
	static public int CurrentS;

	static public Sprak SprakList
	{
		get{return sprak.spraks[CurrentS];}
	}

	static public string[] splited;

	/// <summary>
	/// Adds a break after the word that pushes the summed word lengths past MaxL, and spaces are
	/// not counted: with MaxL 5, "abc def g" gives "abc def " then "g ".
	/// </summary>
	static public string getNewString(string text,int MaxL)
	{
		splited = text.Split(' ');
		
		text = string.Empty;
		
		RowNr = 0;
		for(int i =0;  i<splited.Length ; i ++)
		{
			text+=splited[i] + " ";
			
			RowNr += splited[i].Length;
			
			if(RowNr > MaxL)
			{
				text+="\n";
				RowNr = 0;
			}
		}

		return text;
	}
	
	static private int RowNr;
}
