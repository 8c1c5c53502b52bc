/*
 * Initialises KHelper's screen-scaling state from the main camera's tk2dCamera on Start.
 */
using UnityEngine;

public class Khelper : MonoBehaviour 
{	
	private void Awake()
	{

	}
	
	private void Start () 
	{
		CalcScreen();
	}

	private void CalcScreen()
	{
		// Requires Camera.main to carry a tk2dCamera.
		KHelper.ScreenSize.x = Camera.main.GetComponent<tk2dCamera>().nativeResolutionWidth;
		KHelper.ScreenSize.y = Camera.main.GetComponent<tk2dCamera>().nativeResolutionHeight;
		KHelper.NewScreenPos = Camera.main.GetComponent<tk2dCamera>().ScaledResolution;
		KHelper.MouseStartPos.x = KHelper.NewScreenPos.x;
		KHelper.MouseStartPos.y = KHelper.NewScreenPos.y;
		KHelper.MouseStartPos.x -= KHelper.ScreenSize.x;
		KHelper.MouseStartPos.y -= KHelper.ScreenSize.y;
		// This writes the same values as the lines above, and also records the camera object that
		// KHelper.GetMousePos depends on.
		KHelper.CalcScreen(Camera.main.GetComponent<tk2dCamera>());
	}
	
	void Update () 
	{
	}
}
