/*
 * Hit-tests a ButtonInfo. CheckButton compares KHelper.Dist on x and y with half the HittBox's
 * local scale, and ignores z.
 */
using UnityEngine;

[System.Serializable]
public class SimpleButton 
{
	public ButtonInfo button;

	public SimpleButton()
	{ }

	public bool CheckButton(Vector3 mousePos)
	{
		if (KHelper.Dist(mousePos.x, button.HittBox.transform.position.x) < button.HittBox.transform.localScale.x * 0.5f)
		{
			if (KHelper.Dist(mousePos.y, button.HittBox.transform.position.y) < button.HittBox.transform.localScale.y * 0.5f)
			{
				return true;
			}
		}

		return false;
	}
}
