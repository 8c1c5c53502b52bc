/*
 * Drives the player ball with the mouse. A press starts a search, and once the pointer is within
 * 50 units the ball is caught: its mass becomes tiny and its velocity is set toward the pointer
 * every frame. Releasing the button, or a set CantUseZone, drops the ball, restores its mass and
 * damps its velocity. The script also moves a separate animated sprite and its lamp with the ball,
 * feeds its speed to the bounce effect, and R reloads the level.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	private Vector3 m_mousePos;
	public GameObject FollowMouseObject;
	private bool Dir = true;
	private bool m_holding=false;
	private bool m_find = false;
	private float m_startMass;
	public WaterLine Water;
	public bool CantUseZone=false;
	public Vector3 StartForce;

	public tk2dAnimatedSprite animation;
	public string AnimationState;
	public LightEffect Lampa;

	bool GetLamp = false;
	bool PlayAnimation = false;

	// Use this for initialization
	void Start () {
		// The assigned objects are replaced by instances here, and later code works on the copies.
		FollowMouseObject = (GameObject)Instantiate(FollowMouseObject);
		FollowMouseObject.SetActive(true);
		m_startMass = rigidbody.mass;

		m_bounseEffect = ((GameObject)Instantiate(m_bounseEffect.gameObject)).GetComponent<BounseEffect>();
		
		animation = ((GameObject)Instantiate(animation.gameObject)).GetComponent<tk2dAnimatedSprite>();
		animation.Play(AnimationState);
	}

	void Update () {
		if(GetLamp==false){
			GetLamp = true;
			// The lamp is looked up on the first Update, after Start has created the animation
			// instance.
			Lampa = animation.GetComponentInChildren<LightEffect>();
		}
		if( Input.GetKeyDown(KeyCode.R) == true)
		{
			GH.helper.NextLevel(0);
		}
		FollowMouse();
		HoldUpdate();

		// HoldUpdate has already acted on the flag this frame, so it must be set again each frame
		// to keep the ball dropped.
		if(CantUseZone==true){
			CantUseZone=false;
		}
	}

	void FollowMouse(){
		m_mousePos = KHelper.GetMousePos(Input.mousePosition) +Camera.main.transform.position;
		m_mousePos.z =0;
		FollowMouseObject.transform.position = m_mousePos;
	}

	public Vector3 pos;
	public float LowerAfterRealise;


	public BounseEffect m_bounseEffect;

	private float tempFloat;

	void Animation()
	{
		animation.transform.position = transform.position;

		// tempFloat is squared speed times 0.001. At speed 100 it is 10, so the animation plays
		// only when PlayAnimation is set. Above about 141 it plays regardless.
		if(tempFloat > 20 || (PlayAnimation && tempFloat > 0.1f))
		{
			if(!animation.Playing)
				animation.Play();
		}else{
			if(animation.Playing)
				animation.Stop();
		}

		// The band of ±0.2 leaves the facing unchanged when the ball is nearly at rest.
		if(rigidbody.velocity.x < -0.2)
		{
			if(Dir==true){
				animation.FlipX();
				pos = Lampa.transform.localPosition;
				pos.x = -pos.x;
				Lampa.transform.localPosition = pos;
			}
			Dir = false;
		} 
		if(rigidbody.velocity.x > 0.2) 
		{
			if(Dir==false){
				animation.FlipX();
				pos = Lampa.transform.localPosition;
				pos.x = -pos.x;
				Lampa.transform.localPosition = pos;
			}
			Dir = true;
		}
	}

	private Vector3 m_tempDir;
	public float MoveSpeed;
	public float MinDis;
	public float MaxDis;
	private float m_tempDis;
	void HoldUpdate(){

		tempFloat = rigidbody.velocity.sqrMagnitude*0.001f;
		m_bounseEffect.PlayFloating(tempFloat);
		Animation();

		if(m_holding==false)
		{
			if( (Input.GetMouseButtonDown(0)==true))
				m_find=true;
		}else{
			m_tempDir = m_mousePos - transform.position;
			m_tempDir.z = 0;
			m_tempDis = Vector3.Distance(m_tempDir,Vector3.zero);
			// For example, with MinDis 5 and MaxDis 100, a pointer 30 away gives a speed of 60
			// times MoveSpeed. At 80 away the distance is capped at 100, and within 5 the ball
			// stops.
			if(m_tempDis > MinDis){
				m_tempDis*=2;
				if(m_tempDis > MaxDis)m_tempDis = MaxDis;
				m_tempDir.Normalize();
				rigidbody.velocity = m_tempDir*m_tempDis*MoveSpeed;
			}else rigidbody.velocity = Vector3.zero;
		}

		if(m_find==true)
		{
			FindClosest();
		}
		if(CantUseZone==true)
		{
			dropBall();
		}

		if(Input.GetMouseButtonUp(0)==true)
		{
			dropBall();
		}
	}

	void dropBall(){
		if(m_holding==true)
			Dropp();
		m_find=false;
		m_holding=false;
	}

	void Dropp(){
		rigidbody.velocity *= LowerAfterRealise;
		rigidbody.mass = m_startMass;
		m_bounseEffect.PlayThrow();
	}

	void FindClosest(){
		if(KHelper.CheckRange(transform.position,50,m_mousePos)){
			m_find=false;
			m_holding=true;
			rigidbody.mass = 0.0001f;
			m_bounseEffect.playCatch(rigidbody.velocity.sqrMagnitude*0.001f);
		}
	}

	void OnCollisionEnter(Collision collision) {
		m_bounseEffect.PlayBounce();
	}
}
