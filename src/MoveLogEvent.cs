/*
 * Drives a log that moves along Dir at Speed and turns RotateObjekt for MoveTime once it is
 * triggered, or at start when RunOnStart is set. Triggering also swaps the blinking red light for
 * the green one. Restart returns the log to its start position, speed and blinking state.
 */
using System;
using UnityEngine;

public class MoveLogEvent : EventTriggerd {
	
	
	public Vector3 Dir;
	public float Speed;
	public float MoveTime;
	public bool Loop;
	private CountDown m_timer;
	
	public GameObject RotateObjekt;
	public tk2dSprite RedLight;
	public GameObject GreenLight;
	
	
	private bool BlinkRed;
	private Color C;
	private float Value;
	public float IncreaseValue;
	public bool RunOnStart;
	private float m_startSpeed;
	private Vector3 m_StartPos;
	
	// Use this for initialization
	void Start () {
		m_timer = new CountDown();
		m_startSpeed = Speed;
			
		BlinkRed = true;
		C = Color.white;
		C.a = 0;
		RedLight.color = C;
		RedLight.renderer.enabled = true;
		m_StartPos = transform.position;
		
		if(RunOnStart) {
			GotTriggerd();
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if(WorldHelper.GamePaused) {
			return;
		}
		if(BlinkRed) {
			// Alpha bounces between 0 and just over 1.2 because the sign of IncreaseValue flips at
			// each bound.
			if(C.a > 1.2f) {
				if(IncreaseValue > 0)
					IncreaseValue = -IncreaseValue;
			} else if(C.a < 0) {
				if(IncreaseValue < 0)
					IncreaseValue = -IncreaseValue;	
			}
			Value = IncreaseValue;
			C.a += Value * Time.deltaTime;
			RedLight.color = C;
		}
		
		// When Count reports true and Loop is set, the timer restarts and Speed flips, so the log
		// shuttles back and forth every MoveTime.
		if(m_timer.Count()) {
			if(Loop) {
				m_timer.Start(MoveTime);
				Speed = -Speed;
			}
		} else if(m_timer.Active) {
			this.RotateObjekt.transform.Rotate(Vector3.forward * 90 * Time.deltaTime);
			transform.position += Dir * Speed * Time.deltaTime;
		}
		
	}
	
	public override void GotTriggerd() {
		m_timer.Start(MoveTime);
		RedLight.renderer.enabled = false;
		GreenLight.renderer.enabled = true;
		BlinkRed = false;
		base.GotTriggerd();
	}
	
	public override void Restart() {
		transform.position = m_StartPos;
		BlinkRed = true;
		C = Color.white;
		C.a = 0;
		RedLight.color = C;
		RedLight.renderer.enabled = true;
		GreenLight.renderer.enabled = false;
		m_timer.Active = false;
		Speed = m_startSpeed;
		if(RunOnStart) {
			GotTriggerd();
		}
		base.Restart();
	}
	
}
