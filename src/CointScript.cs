/*
 * Runs a diamond that counts down the throws left. Update compares the level's throw count with
 * the last one seen, rewrites the score and shuts the diamond off once throws exceed TotalThrows.
 * End collects it, adds 1000 to the total and flies MoveImg toward (20, 700) before
 * WorldHelper.AddCoin. At other times the diamond drifts around Startpos. Restart resets it, or
 * hides it on timed levels.
 */
using UnityEngine;

public class CointScript : MonoBehaviour {

	public bool Active = false;
	private ChaderBlink blink;
	public GameObject MoveImg;
	public HandEffect effect;
	public DimondScore score;
	public float TotalThrows;
	private float PrevThrows;
	private bool MoveToPos;
	private Vector3 Pos;
	public Vector3 Startpos;
	private float StartScale;
	private int TempScoreInt;
	public int AccDir;
	public float Speed;
	private Vector3 Dir;
	private bool Calc;
	private int MS = 3;

	

	void Start () {
		Pos=new Vector3(20.0f, 700.0f, transform.position.z);
		Active = true;
		WorldHelper.Coins.Add(this);
		blink = GetComponentInChildren<ChaderBlink>();
		effect = GetComponentInChildren<HandEffect>();
		effect.gameObject.SetActive(true);
		PrevThrows = 0;
		score.SettNr( (int)TotalThrows);
		Startpos = transform.position;
		// A time attack counts its diamonds from the start, as LoadLevel's Restart hides them
		if(WorldHelper.LoadLevel.LevelInScene.UseTimer)
			Restart(true);
	}
	public void End()
	{
		renderer.enabled = false;
		Active = false;
		MoveImg.renderer.enabled = true;
		MoveToPos =true;
		blink.End();
		effect.gameObject.SetActive(false);
		WorldHelper.LoadLevel.Dimonds ++;
		score.Reset();
		TempScoreInt = 1000;
		score.SettNr(TempScoreInt);
		score.score = true;
		WorldHelper.LoadLevel.TotalScore +=TempScoreInt;

	}

	void Update () {
		if(Active)
		{
			if(PrevThrows != WorldHelper.LoadLevel.Throws )
			{
				score.Reset();
			     PrevThrows = WorldHelper.LoadLevel.Throws;

				// Shows throws left plus one. With TotalThrows 5, throw 3 shows 3 and throw 5
				// shows 1. At throw 6 the difference is -1, which is not above -1, so the diamond
				// shuts off.
				if(TotalThrows - PrevThrows > -1.0f)
				   score.SettNr((int)TotalThrows - (int)PrevThrows+1);
				else
				{
					blink.End();
					effect.gameObject.SetActive(false);
					renderer.enabled = false;
					Active = false;
					score.SettNr(0);
					score.score = true;
					
				}
			}

		}


		if(MoveToPos)
		{
			MoveImg.transform.position = Vector3.Lerp(MoveImg.transform.position, Pos, Time.deltaTime*4);

			MoveImg.transform.Rotate(Vector3.forward * (360 * 5)*Time.deltaTime);


			// The lerp only nears y 700 without reaching it, so passing y 550 is what ends the
			// flight and credits the coin.
			if(MoveImg.transform.position.y > 550)
			{
				MoveToPos = false;
				MoveImg.renderer.enabled = false;
				WorldHelper.AddCoin();
			}


		}
		else
		{
			if(!Calc)
			{
				// Each drift heads toward a random point within 20 units of Startpos. Speed climbs
				// past 1.5 and then falls below -1.5, carrying the diamond toward that point and
				// back before a new heading is picked.
				Dir.x = transform.position.x - (Startpos.x + Random.Range(-20, 20));
				Dir.y = transform.position.y - (Startpos.y + Random.Range(-20, 20));
				Dir.Normalize();
				Calc = true;
				AccDir = MS;
			}
			Speed += AccDir * Time.deltaTime;
			transform.position -= Dir * Speed * Time.deltaTime * 20;

			if(AccDir > 0 && Speed > 1.5f)
				AccDir = -MS;

			if(AccDir < 0 && Speed < -1.5f)
				Calc = false;
		}

	}
	public void Restart(bool timed)
	{
		if(timed)
		{
			renderer.enabled = false;
			 Active = false;
			effect.gameObject.SetActive(false);
			blink.gameObject.SetActive(false);
		}
		else{
			transform.localPosition = Vector3.zero;
			renderer.enabled = true;
			MoveImg.renderer.enabled = false;
			MoveImg.transform.localPosition = Vector3.zero;
			Active = true;
			blink.Restart();
			effect.gameObject.SetActive(true);
			MoveToPos =false;
			PrevThrows = -1;
			score.Reset();
			PrevThrows = 0;
			score.SettNr( (int)TotalThrows);
			
		}

	}
}
