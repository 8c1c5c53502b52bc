/*
 * Drives the intro dialog by GH.IntroFace, which is saved in PlayerPrefs. At stage 0 the talking
 * head plays three times, each replay starting after the last one ends. Run moves the stage from 0
 * to 1, showing ManaHelp, and then from 1 to 2, hiding it.
 */
using UnityEngine;

public class DialogHelpMeny : MonoBehaviour {

	// If this is the intro
	public tk2dAnimatedSprite talkHead;

	public GameObject StartObj;
	public GameObject ManaHelp;
	// Intro
	private bool StartGame;
	
	
	int TalkCounter = 0;
	public GameObject PointArrow;
	void Awake () {
		GH.DHM = this;
	}
	
	// Use this for initialization
	void Start () {
		
		UnityEngine.Debug.Log("hi");
		
		if(GH.IntroFace == 0)
		{
			StartGame = true;
			if(StartGame)
			{
				TalkCounter = 3;
			}
			else
			{
				StartGame = false;
			}	
		}
		else
		{
			StartObj.SetActive(false);
		}
	}
	
	public void Run()
	{
		
		if(GH.IntroFace == 0)
		{
			// Activa the pointer
			ManaHelp.SetActive(true);
			GH.IntroFace++;
			
		}
		else if(GH.IntroFace == 1)
		{
			ManaHelp.SetActive(false);
			GH.IntroFace++;

		}
		PlayerPrefs.SetInt("IntroFace",GH.IntroFace);
		
		if(GH.IntroFace == 2)
		{
			return;
		}
		
		// Rerunning Start at stage 1 hides StartObj; stage 2 has already returned.
		Start();
	}


	// Update is called once per frame
	void Update () {
		if(StartGame)
		{
			StartGameUpdate();
		}
	}
	
	void StartGameUpdate()
	{
		if(TalkCounter>0)
		{
			if(talkHead.Playing == false)
			{
				TalkCounter--;
				talkHead.Play();
			}	
		}	
		
	}
}
