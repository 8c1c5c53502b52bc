/*
 * Keeps the camera inside a level's scroll area. Sett shifts the Left and Up objects by the
 * level's MoveX and MoveY, stores those as limits and snaps the camera. CheckCam then eases toward
 * the player while no drag is held.
 */
using UnityEngine;

public class SettMa : MonoBehaviour {
	
	public GameObject Up;
	public GameObject Left;
	
	public Camera cam;
	
	
	
	private Vector3 CamPos,tempCamPos;
	
	private Vector3 StartUp,StartLeft;
	
	

	private Vector2 Max;

	void Awake()
	{
		StartUp = Up.transform.position;
		StartLeft = Left.transform.position;
		CamPos = cam.transform.position;
		
	}
	public void CheckCam()
	{
		if(!WorldHelper.Player.DragPlayer.Holding)
		{
			// Closes a fraction Time.deltaTime*5 of the remaining gap each frame.
			cam.transform.position = Vector3.Lerp(cam.transform.position,GettCamPos(),Time.deltaTime * 5);
		}
	}
	
	/// <summary>
	/// Clamps x to [-Max.x, 0] and y to [0, Max.y]. For example, a player at (100,500) with Max
	/// (600,400) gives (-284,212).
	/// </summary>
	private Vector3 GettCamPos()
	{
		tempCamPos = WorldHelper.Player.transform.position;
		tempCamPos.x -= 384;
		tempCamPos.y -= 288;
		
		tempCamPos.z = CamPos.z;
		
		
		if(tempCamPos.y < 0)
		{
			tempCamPos.y = 0;
		}
		if(tempCamPos.x < -Max.x)
		{
			tempCamPos.x = -Max.x;
		}
		
		if(tempCamPos.y > Max.y)
		{
			tempCamPos.y = Max.y;
		}
		
		if(tempCamPos.x > 0)
		{
			tempCamPos.x = 0;
		}
		
		return tempCamPos;
	}
	
	public void Sett(LevelInfo linfo)
	{
		Left.transform.position = StartLeft + Vector3.left * linfo.MoveX;
		Up.transform.position = StartUp + Vector3.up * linfo.MoveY;
		
		Max.x = linfo.MoveX;
		Max.y = linfo.MoveY;
		
		cam.transform.position = GettCamPos();
	}
}
