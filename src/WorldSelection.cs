/*
 * Drives the world selection part of the start menu. On the first Run after entry, Begin
 * recalculates every stone's score and sets the arrows and indicators for WorldState. Run then
 * handles Escape and mouse release. A release over a level button passes its index to pickLevel,
 * plays RemoveStones and sets the menu state to 2. Next and Prev switch WorldState between 0 and 1
 * by playing NewStones forwards or backwards. Calc is cleared on leaving, so the next entry runs
 * Begin again.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorldSelection : MonoBehaviour 
{
	public List<tk2dSprite> indikation;
	public List<SimpleButton> buttons;

	public StartMeny startMeny;
	public PickLevel pickLevel;

	private int i;
	private Vector3 MousePos;


	public Button BackButton;
	public Button Next;
	public Button Prev;
	private int WorldState;

	public GameObject AnimatorStuff;
	public List<CalcStoneScore> Stones;

	private bool Calc;
	private bool Removed;

	void Start () 
	{
	}
	
	//Sets stuff
	private void Begin()
	{
		Removed = false;
		for (int a = 0; a < Stones.Count; a ++)
		{
			Stones[a].calc();
		}

		if (WorldState == 0)
		{
			Next.Spriteimg.renderer.enabled = true;
			Prev.Spriteimg.renderer.enabled = false;
			indikation[0].renderer.enabled = true;
			indikation[1].renderer.enabled = false;
		}
		else
		{
			Prev.Spriteimg.renderer.enabled = true;
			Next.Spriteimg.renderer.enabled = false;
			indikation[1].renderer.enabled = true;
			indikation[0].renderer.enabled = false;
		}
	}
	private void GoBack()
	{
		startMeny.effect.PlayEffect("Button");
		startMeny.State = 0;
		startMeny.BigMeny.animation.CrossFade("PickStoneLevel");
		// Plays PickStoneLevel backwards from its last frame to undo the entry animation.
		startMeny.BigMeny.animation["PickStoneLevel"].speed = -1;
		startMeny.BigMeny.animation["PickStoneLevel"].time = startMeny.BigMeny.animation["PickStoneLevel"].length;
		startMeny.ResetButtons();
		Calc = false;

		// Leaving from world 1 hides the first three level buttons.
		if (WorldState == 1)
		{
			for (i = 0; i < 3; i++)
			{
				buttons[i].button.img.gameObject.SetActive(false);
			}
		}
	}
	//Called only when a thing is selected
	public void Run()
	{
		if (!Calc)
		{
			Begin();
			Calc = true;
		}

		// In world 1 the first three buttons are hidden once NewStones has stopped. Removed limits
		// this to once per entry.
		if (!Removed && WorldState == 1)
		if (!AnimatorStuff.animation.isPlaying)
		{
			for (i = 0; i < 3; i++)
			{
				buttons[i].button.img.gameObject.SetActive(false);
			}
			Removed = true;
		}

		if (Input.GetKeyDown(KeyCode.Escape)) //Android Back
		{
			GoBack();
		}


		if (Input.GetMouseButtonUp(0))
		{
			MousePos = KHelper.GetMousePos(Input.mousePosition);
			//Back Button
			if (BackButton.CheckButton(MousePos))
			{
				GoBack();
			}
			//from level button
			for (i = 0; i < buttons.Count; i++)
			{
				if (buttons[i].CheckButton(MousePos))
				{
					buttons[i].button.PlayEffect();
					startMeny.effect.PlayEffect("Button");
					pickLevel.Begin(i);
					
					animation["RemoveStones"].speed = 1;
					animation.CrossFade("RemoveStones");
					startMeny.State = 2;
					Calc = false;
				}
			}

			//Change Sted NEW/OLD
			// GUI INDI
			//Change  Anoimasion
			if (WorldState == 0 && Next.CheckButton(MousePos))
			{
				AnimatorStuff.animation["NewStones"].speed = 1;
				AnimatorStuff.animation.CrossFade("NewStones");
				WorldState = 1;
				Prev.Spriteimg.renderer.enabled = true;
				Next.Spriteimg.renderer.enabled = false;
				indikation[1].renderer.enabled = true;
				indikation[0].renderer.enabled = false;
			}
			// Reverses NewStones. If it has stopped, its time is moved to the end so it plays back
			// from the last frame. The three buttons hidden in world 1 are shown again.
			if (WorldState == 1 && Prev.CheckButton(MousePos))
			{
				AnimatorStuff.animation["NewStones"].speed = -1;
				if (!AnimatorStuff.animation.isPlaying)
				{
					AnimatorStuff.animation["NewStones"].time =	AnimatorStuff.animation["NewStones"].length;
				}
				AnimatorStuff.animation.CrossFade("NewStones");
				WorldState = 0;
				Prev.Spriteimg.renderer.enabled = false;
				Next.Spriteimg.renderer.enabled = true;
				indikation[0].renderer.enabled = true;
				indikation[1].renderer.enabled = false;
				
				for (i = 0; i < 3; i++)
				{
					buttons[i].button.img.gameObject.SetActive(true);
				}
			}
		}
	}
}
