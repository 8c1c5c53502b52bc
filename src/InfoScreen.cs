/*
 * Holds one shop entry: Start sets the digit sprite from Cost and zeroes its counter, while Show
 * and Hide toggle the PowerInfo panel.
 */
using UnityEngine;

public class InfoScreen : MonoBehaviour 
{
	
	public KSimpleButton button;
	
	private float m_timer;
	
	public GameObject PowerInfo;
	
	public tk2dSprite number;
	
	public UpperDiamants TotalNumbers;
	
	public KSimpleButton BuyButton;
	public int Cost = 5;
	
	
	void Start () 
	{
		number.spriteId = Cost + 11;
		if(TotalNumbers != null)
		{
			TotalNumbers.CurrentInt = 0;
		}
	}
	
	public void Show()
	{
		PowerInfo.SetActive(true);
	}
	
	public void Hide()
	{
		PowerInfo.SetActive(false);
	}
}
