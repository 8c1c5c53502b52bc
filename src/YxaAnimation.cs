/*
 * Steps the thrower's hand and axe sprites through a five-state throw started by RunAnimation. It
 * raises Throw at the release state for the caller to read and clear.
 */
using UnityEngine;

public class YxaAnimation : MonoBehaviour {
	
	public tk2dSprite imgHand1;
	public tk2dSprite imgHand2;
	public tk2dSprite imgHand3;
	
	public tk2dSprite imgYxa1;
	public tk2dSprite imgYxa2;
	
	private float Timer;
	public bool Throw;
	private bool Running;
	public float Speed;
	private int State;

	// Use this for initialization
	void Start () {
		State = 0;
		imgHand1.renderer.enabled = true;
		imgHand2.renderer.enabled = false;
		imgHand3.renderer.enabled = false;
		imgYxa1.renderer.enabled = false;
		imgYxa2.renderer.enabled = false;
		Running = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!Running) {
			return;	
		}
		
		// Each state shows its frame and sets how long it lasts; when Timer reaches zero, State
		// advances by one.
		if(Timer <= 0) {
			if(State == 0) {
				imgHand1.renderer.enabled = false;
				imgHand2.renderer.enabled = true;
				imgYxa1.renderer.enabled = true;
				Timer = Speed * 0.5f;
			}
			if(State == 1) {
				imgYxa1.renderer.enabled = false;
				imgHand2.renderer.enabled = false;
				imgHand3.renderer.enabled = true;
				imgYxa2.renderer.enabled = true;
				Timer = Speed * 0.5f;
			}
			// Throw is raised after the two half-Speed states, so with Speed 1 the release comes
			// one second after RunAnimation.
			if(State == 2) {
				imgYxa1.renderer.enabled = false;
				imgHand2.renderer.enabled = false;
				imgHand3.renderer.enabled = true;
				imgYxa2.renderer.enabled = false;
				Timer = Speed;
				Throw = true;
			}
			if(State == 3) {
				imgHand3.renderer.enabled = false;
				imgYxa2.renderer.enabled = false;
				imgHand1.renderer.enabled = false;
				imgHand2.renderer.enabled = true;
				imgYxa1.renderer.enabled = false;
				Timer = Speed;
			}
			if(State == 4) {
				imgHand1.renderer.enabled = true;
				imgHand2.renderer.enabled = false;
				imgHand3.renderer.enabled = false;
				imgYxa1.renderer.enabled = false;
				imgYxa2.renderer.enabled = false;
				// Setting State to -1 lets the increment below leave it at 0. Running false stops
				// updates until the next RunAnimation.
				State = -1;
				Timer = Speed;
				Running = false;
			}
			State++;
		}
		
		Timer -= Time.deltaTime;
	}
	
	public void RunAnimation() {
		State = 0;
		// A zero Timer makes the next Update enter state 0 at once.
		Timer = 0;
		imgHand1.renderer.enabled = true;
		imgHand2.renderer.enabled = false;
		imgHand3.renderer.enabled = false;
		imgYxa1.renderer.enabled = false;
		imgYxa2.renderer.enabled = false;
		Running = true;
	}
}
