/*
 * Shows the time until the next heart. The text appears when hearts reach zero, or while the
 * pointer is held near this object. While shown, it copies the whole seconds of the heart timer
 * into the counter. With hearts above zero, it hides again when the press ends or moves away.
 */
using UnityEngine;

public class TimeLeftTillNext : MonoBehaviour {

	private UpperDiamants timer;
	public GameObject text;
	private bool m_active;
	
	// Use this for initialization
	void Start () {
		timer = GetComponent<UpperDiamants>();
	}
	
	// Update is called once per frame
	void Update () {
		if(!m_active)
		{
			
			if(GH.centerScore.Harts == 0)
			{
				m_active = true;
				text.SetActive(true);
			}
			
			if(Input.GetMouseButton(0))
			{
				if(checkDist(transform.position, KHelper.GetMousePos(Input.mousePosition)))
				{
					m_active = true;
					text.SetActive(true);
				}
			}
		}else{
			timer.CurrentInt = (int) GH.centerScore.TempTimerTest;
			if(GH.centerScore.Harts != 0)
			{
				if(Input.GetMouseButton(0))
				{
					if(!checkDist(transform.position, KHelper.GetMousePos(Input.mousePosition)))
					{
						m_active = false;
						text.SetActive(false);
					}
				}else{
					m_active = false;
					text.SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Near means inside a 400 by 120 box centred 100 units left of and 40 above this object. The x
	/// test passes for pointer x between 300 left and 100 right of the object.
	/// </summary>
	private bool checkDist(Vector2 pos, Vector2 pos2)
	{
		if(Mathf.Abs(pos.x - pos2.x - 100) < 200)
		{
			if(Mathf.Abs(pos.y - pos2.y + 40) < 60)
			{
				return true;
			}
		}
			
		return false;
	}
}
