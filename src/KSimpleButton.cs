/*
 * Hit-tests a point against a button's trigger box after filtering by button layer. CheckButton
 * first requires one ButtonLayer entry to equal KHelper.ButtonLayer or be -1; an empty array skips
 * this filter. It then tests the point against the trigger box's position and half its local scale
 * on x and y, and can play the "Button" effect on a hit.
 */
using UnityEngine;

public class KSimpleButton : MonoBehaviour 
{
	public GameObject TriggerBox;
	public KButtonEffect KHoldingEffect;
	public KButtonEffect KPressedEffect;
	public int GotToLayer = -1;
	public int[] ButtonLayer;	//vilket layer som objektet har

	private int i;
	public bool Found;

	private void Update()
	{
	}

	public bool CheckButton(Vector2 pos, bool ButtonEffect = false)
	{
		Found = true;
		if (ButtonLayer.Length > 0)
		{
			Found = false;
			for (i = 0; i < ButtonLayer.Length; i++)
			{
				// An entry of -1 matches any current layer.
				if (ButtonLayer[i] != -1)
				{
					if (ButtonLayer[i] == KHelper.ButtonLayer)
					{
						Found = true;
						break;
					}
				}
				else
				{
					Found = true;
					break;
				}
			}
			
			if (!Found)
				return false;
		}

		// localScale serves as the full box width, so a box at x 100 with scale 40 accepts x
		// strictly between 80 and 120.
		if (Mathf.Abs(pos.x - TriggerBox.transform.position.x) < TriggerBox.transform.localScale.x * 0.5f)
		{
			if (Mathf.Abs(pos.y - TriggerBox.transform.position.y) < 
					 TriggerBox.transform.localScale.y * 0.5f)
			{
				if (ButtonEffect)
				{
					WorldHelper.playEffect.PlayEffect("Button");
				}
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Forwards to the holding effect only when one is assigned.
	/// </summary>
	public void Holding()
	{
		if (KHoldingEffect != null)
		{
			KHoldingEffect.Run();
		}
	}

	public void Pressed()
	{
		if (KPressedEffect != null)
		{
		}
	}
}
