using UnityEngine;

//För att hantera knappar som har fel origo som origo för skärmen

public class KCenterButtonHelp : MonoBehaviour 
{
	private Vector3 m_mousePos;
	public bool CalcPosition;

	private void Awake()
	{
		KHelper.ButtonHelp = this;
	}

	private void Update()
	{
		CalcPosition = false;
	}

	public bool CheckButton(KSimpleButton button, bool ButtonEffect = true)
	{
		if (!CalcPosition)
		{
			m_mousePos = KHelper.GetMousePos(Input.mousePosition);
			CalcPosition = true;
		}
	
		if (button.CheckButton(m_mousePos, ButtonEffect))
			return true;

		return false;
	}
}
