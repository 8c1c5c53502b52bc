/*
 * Keeps a fire-ball button sprite attached to the player's image and calls the player's FireBall
 * on a click that hits the button. It mirrors the sprite whenever the image's facing changes.
 */
using UnityEngine;

public class FireBallButtonFollow : MonoBehaviour {
	private bool sett = false;
	public tk2dSprite sprite;
	private Vector3 tempPos;
	public KSimpleButton FireBallButton;
	private int X = -1;
	public FireBall fireball;
	// Use this for initialization
	void Start () {
		fireball = WorldHelper.Player.GetComponent<FireBall>();
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// The object is reparented once, on the first LateUpdate, and placed at the image's
		// origin.
		if(sett==false){
			sett = true;
			transform.parent = WorldHelper.Player.PlayerImg.transform;
			transform.localPosition = Vector3.zero;
		}
		if(Input.GetMouseButtonDown(0)==true &&
		   KHelper.ButtonHelp.CheckButton(FireBallButton,true))
		 {
			fireball.Run();
		}

		// X holds the last facing, -1 or 1, so the flip and the mirroring of local x run only once
		// per change of sign.
		if(WorldHelper.Player.PlayerImg.scale.x > 0){
			if(X < 0)
			{
				sprite.FlipX();
				tempPos = sprite.transform.localPosition;
				tempPos.x = -tempPos.x;
				sprite.transform.localPosition=tempPos;
				X = 1;
			}
		}else{
			if(X > 0)
			{
				sprite.FlipX();
				tempPos = sprite.transform.localPosition;
				tempPos.x = -tempPos.x;
				sprite.transform.localPosition=tempPos;
				X = -1;
			}
		}
	}
}
