/*
 * Moves this object toward the player on the enabled axes. Start snaps it to the player's position
 * plus the adjusted offset. Each Update re-reads the player's position, and SmothFollow steps
 * toward it only outside the StartScroll dead zone, at a speed scaled by the distance, then clamps
 * to MaxX and MaxY.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour {

	public GameObject player;
	public float ScrollSpeed;
	public Vector2	StartScroll;
	public bool ScrollBackGroundX;
	public bool ScrollBackGroundY;
	public Vector3 pos;
	public Vector2 Offcet;
	public Vector2 MaxY;
	public Vector2 MaxX;
	private Vector3 CamPos;
	
	void Start () {
		// The offset is halved and negated here and used in that form from then on, so calling
		// Start again would halve it again.
		Offcet *= -0.5f;
		if(ScrollBackGroundX == true)
		{
			pos = player.transform.position;
			pos.x += Offcet.x;
			pos.y = transform.position.y;
			pos.z = transform.position.z;
			transform.position = pos;
		}
		if(ScrollBackGroundY == true)
		{
			pos = player.transform.position;
			pos.y += Offcet.y;
			pos.x = transform.position.x;
			pos.z = transform.position.z;
			transform.position = pos;
		}
		
	}
	
	void SmothFollow()
	{
		if(ScrollBackGroundX == true)
		{
			// For example, with StartScroll.x 10 and this object at x 100, it moves left only when
			// the target drops below 90 and right only when the target is above 110.
			if(pos.x + Offcet.x< transform.position.x-StartScroll.x)
			{
				CamPos += Vector3.left * Time.deltaTime * ScrollSpeed * KHelper.Dist(transform.position.x,pos.x+Offcet.x);
			}
			else if(pos.x + Offcet.x> transform.position.x+StartScroll.x)
			{
				CamPos -= Vector3.left * Time.deltaTime * ScrollSpeed * KHelper.Dist(transform.position.x,pos.x+Offcet.x);
			}
			// MaxX.x is the upper limit and MaxX.y the lower one. MaxY works the same way.
			if(CamPos.x > MaxX.x)
				CamPos.x = MaxX.x;
			if(CamPos.x < MaxX.y)
				CamPos.x = MaxX.y;
			transform.position = CamPos;
		}
		if(ScrollBackGroundY == true)
		{
			if(pos.y + Offcet.y<transform.position.y-StartScroll.y)
			{
				CamPos += Vector3.down * Time.deltaTime * ScrollSpeed * KHelper.Dist(transform.position.y,pos.y+Offcet.y);
			}
			else if(pos.y + Offcet.y >transform.position.y+StartScroll.y)
			{
				CamPos -= Vector3.down * Time.deltaTime * ScrollSpeed * KHelper.Dist(transform.position.y,pos.y+Offcet.y);
			}
			if(CamPos.y > MaxY.x)
				CamPos.y = MaxY.x;
			if(CamPos.y < MaxY.y)
				CamPos.y = MaxY.y;
			transform.position = CamPos;
		}
	}		
	
	// Update is called once per frame
	void Update () {
		// CamPos is reloaded from the current position each frame, so SmothFollow adds only this
		// frame's step.
		CamPos = transform.position;
		if(ScrollBackGroundX == true || ScrollBackGroundY == true)
			pos = player.transform.position;
		SmothFollow();
	}
}
