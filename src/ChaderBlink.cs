/*
 * Makes a rotating glow sprite pulse between Lowest alpha and random brightness peaks. On End it
 * grows and fades out until hidden.
 */
using UnityEngine;

public class ChaderBlink : MonoBehaviour {
	tk2dSprite img;
	private Vector3 Startscale;
	
	private Color C;
	private int State;
	
	public float FeadSpeed;
	public Vector2 FeadSpan;
	public float TargetFead;
	
	private bool Done;
	public float Lowest;
	
	private bool Explode;
	private float ExplodeSpeed = 4;
	private float FeadExpode = 2;
	public float RotationSpeed;
	private bool Big;

	// Use this for initialization
	void Start () {
	
		img = GetComponent<tk2dSprite>();
		C = Color.white;
		C.a = Lowest;
		img.color = C;
		Calc ();
		Startscale = img.scale;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Explode) {
			if(img.renderer.enabled) {
				// Scale grows 4 per second while alpha drops 2 per second, and the sprite is
				// hidden once alpha goes below zero.
				img.scale += Vector3.one * Time.deltaTime * ExplodeSpeed;
				C.a -= FeadExpode * Time.deltaTime;
				img.color = C;
				if(C.a < 0) {
					img.renderer.enabled = false;
				}
			}
		} else {
			
			transform.Rotate(Vector3.forward * RotationSpeed * Time.deltaTime);
			
			// Alpha moves toward TargetFead at FeadSpeed per second, and DoneFead runs once it
			// reaches or passes the target.
			if(!Done) {
				if(C.a > TargetFead) {
						C.a -= Time.deltaTime * FeadSpeed;
					if(C.a <= TargetFead) {
						DoneFead();
					}
				} else if(C.a < TargetFead) {
					C.a += Time.deltaTime * FeadSpeed;
					if(C.a >= TargetFead) {
						DoneFead();
					}
				}
				img.color = C;
			}
		}
		
	}
	
	
	/// <summary>
	/// Targets alternate: after a peak the alpha falls back to Lowest, and after Lowest, Calc picks
	/// a new peak in FeadSpan. With Lowest 0.2, a peak of 0.8 and FeadSpeed 1, each half of the
	/// pulse takes 0.6 s.
	/// </summary>
	private void DoneFead() {
		if(Big) {
			Done = false;
			TargetFead = Lowest;
			Big = false;
		} else {
			Calc();	
		}
	}
	
	private void Calc() {
		Done = false;
		TargetFead = Random.Range(FeadSpan.x,FeadSpan.y);
		Big = true;
		
	}
	
	public void End() {
		Explode = true;
	}
	
	public void Restart() {
		img.renderer.enabled = true;
		img.scale = Startscale;
		C = Color.white;
		C.a = Lowest;
		img.color = C;
		Explode = false;
	}
	
	
}
