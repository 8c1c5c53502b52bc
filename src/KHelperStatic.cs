/*
 * Holds static screen-scaling state shared by the game and converts between screen pixels and
 * camera-space positions. CalcScreen fills ScreenSize from the tk2d camera's native resolution,
 * NewScreenPos from the scaled or given resolution, and MouseStartPos as their difference.
 * GetMousePos, GetMousePos2 and ObjToScreen read these values, so CalcScreen must run first. The
 * rest are small x/y distance tests, plus the button layer read by KSimpleButton and the
 * ButtonHelp reference that KCenterButtonHelp registers.
 */
using UnityEngine;

public static class KHelper
{
	public static KCenterButtonHelp ButtonHelp;

	public static Vector2 MouseStartPos;
	
	public static Vector2 NewScreenPos;
	
	public static Vector2 ScreenSize;
	
	public static Vector3 CamOffcet;

	public static int GrafikLevel = 0;

	static GameObject CameraObj;
 
	/// <summary>
	/// Normalises the pixel to 0..1, scales it by NewScreenPos + MouseStartPos and shifts it back
	/// by MouseStartPos. Example: native width 960, scaled 1136 gives MouseStartPos.x 176, so
	/// mid-screen maps to 0.5 * 1312 - 176 = 480, the native centre. Needs CameraObj, which only
	/// the one-argument CalcScreen assigns.
	/// </summary>
	public static Vector3 GetMousePos(Vector3 pos)
	{
		pos.x /= Screen.width;
		pos.y /= Screen.height;
		pos.x *= (NewScreenPos.x + MouseStartPos.x);
		pos.y *= (NewScreenPos.y + MouseStartPos.y);
		pos.x -= MouseStartPos.x;
		pos.y -= MouseStartPos.y;
		return pos + CameraObj.transform.position;
	}

	/// <summary>
	/// Maps a native-space position back to pixels by dividing by the scaled resolution. It ignores
	/// MouseStartPos and the camera offset.
	/// </summary>
	public static Vector3 ObjToScreen(Vector3 pos)
	{
		pos.x /= (NewScreenPos.x);
		pos.y /= (NewScreenPos.y);
		pos.x *= (Screen.width);
		pos.y *= (Screen.height);
		return pos;
	}

	/// <summary>
	/// Same mapping as GetMousePos, but without adding the camera position.
	/// </summary>
	public static Vector3 GetMousePos2(Vector3 pos)
	{
		pos.x /= Screen.width;
		pos.y /= Screen.height;
		pos.x *= (NewScreenPos.x + MouseStartPos.x);
		pos.y *= (NewScreenPos.y + MouseStartPos.y);
		pos.x -= MouseStartPos.x;
		pos.y -= MouseStartPos.y;
		return pos;
	}
	
	public static void CalcScreen(tk2dCamera cam)
	{
		ScreenSize.x = cam.nativeResolutionWidth;
		ScreenSize.y = cam.nativeResolutionHeight;
		NewScreenPos = cam.ScaledResolution;
		// MouseStartPos is the scaled resolution minus the native one. For example, 1136 - 960
		// gives 176, and it is zero when the two match.
		MouseStartPos.x = NewScreenPos.x;
		MouseStartPos.y = NewScreenPos.y;
		MouseStartPos.x -= ScreenSize.x;
		MouseStartPos.y -= ScreenSize.y;
		CameraObj = cam.gameObject;
	}

	public static void CalcScreen(tk2dCamera cam, Vector2 res)
	{
		ScreenSize.x = cam.nativeResolutionWidth;
		ScreenSize.y = cam.nativeResolutionHeight;
		NewScreenPos = res;
		MouseStartPos.x = NewScreenPos.x;
		MouseStartPos.y = NewScreenPos.y;
		MouseStartPos.x -= ScreenSize.x;
		MouseStartPos.y -= ScreenSize.y;
	}
	/// <summary>
	/// Inclusive test: returns true when |x1 - x2| &lt;= Dis.
	/// </summary>
	public static bool CheckDis(float x1, float x2, float Dis)
	{
		x1 -= x2;
		if (x1 < 0) x1 = -x1;
		if (x1 > Dis) return false;
		return true;
	}
	static Vector2 pos1;
	static Vector2 pos2;
	
	/// <summary>
	/// Compares only x and y, using a strict less-than. It reuses the static pos1/pos2 buffers
	/// rather than allocating new vectors.
	/// </summary>
	public static bool CheckRange(Vector3 Center, float Radie, Vector3 Point)
	{
		pos1.x = Center.x;
		pos1.y = Center.y;
		pos2.x = Point.x;
		pos2.y = Point.y;
		if (Vector2.Distance(pos1, pos2) < Radie)
		{
			return true;
		}
		return false;
	}

	static int m_ButtonLayer;
	public static int ButtonLayer
	{
		set 
        {
			m_ButtonLayer = value;
		}
		get
		{
			return m_ButtonLayer;
		}
	}

	/// <summary>
	/// Zeroing z on the copies gives the planar distance.
	/// </summary>
	public static float K2DDist(Vector3 ValueOne, Vector3 ValueTwo)
	{
		ValueOne.z = 0;
		ValueTwo.z = 0;
		return Vector3.Distance(ValueOne, ValueTwo);
	}

	//Dist returns Dist between One and Two (Always positive)
	//use this for getting max and mins
	public static float Dist(float One, float Two)
	{
		One -= Two;
		if (One < 0) One = -One;
		return One;
	}
}
