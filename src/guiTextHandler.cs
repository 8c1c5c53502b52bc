using UnityEngine;
using System.Collections.Generic;

//Should be use to "Screen shot" text
public class guiTextHandler : MonoBehaviour 
{
	public string Text = "Code";

	//Get info for the drawing
	public Transform TextPos;
	private Vector3 tempPos;
	private Vector3 tempScale;

	//Scrip Reference
	public PickLevelSecrate		pickLevel;

	//For ScreenShot
	public Rect rec;

	//Random Codes
	public List<string> Codes;

	public CopyText text;

	public string Code;

	//Button Reference
	public Button B;

	//My fav gui style
	public GUIStyle style;

	//GUI
	public GameObject WrongCode;

	//Vars

	private float m_WrongCodeTimer;

	void Start()
	{
		//Get Code from playerPrefs or make new one
		Code = PlayerPrefs.GetString("Code", string.Empty);
		if (Code == string.Empty)
		Code = Codes[Random.Range(0, Codes.Count)];


		//Show Text
		text.Sett(Code);
		PlayerPrefs.SetString("Code", Code);
	}

	void Update()
	{
		if (m_WrongCodeTimer > 0)
		{
			m_WrongCodeTimer -= Time.deltaTime;
			if (m_WrongCodeTimer <= 0)
			{
				WrongCode.SetActive(false);
			}
		}

		if (Input.GetMouseButtonUp(0))
		{
			if (B.CheckButton(KHelper.GetMousePos(Input.mousePosition)))
			{
				m_WrongCodeTimer = 1.0f;
				for (int a = 0; a < Codes.Count; a++)
				{
					if (Text.ToLower() == Codes[a])
					{
						pickLevel.Unlock(a);
						m_WrongCodeTimer = 0;
					}
				}

				if (m_WrongCodeTimer > 0)
				WrongCode.SetActive(true);
				else
				WrongCode.SetActive(false);
			}
		}
	}

	void OnGUI()
	{
		tempPos = TextPos.position;
		tempPos.x -= TextPos.localScale.x * 0.5f;
		tempPos.y += TextPos.localScale.y * 0.5f;

		tempPos = KHelper.ObjToScreen(tempPos);
		tempScale = KHelper.ObjToScreen(TextPos.localScale);


		rec.x = tempPos.x;
		rec.width = tempScale.x;

		rec.y = Screen.height - tempPos.y;
		rec.height = tempScale.y;

		Text = GUI.TextArea(rec, Text, style);
	}


}
