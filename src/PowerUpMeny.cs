/*
 * Runs the power-up shop over the map. Enabling it stops map scrolling and fills the counter of
 * each activated entry. Each frame, mouse holds highlight buttons, and mouse releases handle exit,
 * info toggling and buying. Purchases spend diamonds through GH.centerScore. Both exits re-enable
 * the map scripts and set KHelper.ButtonLayer back to 0.
 */
using UnityEngine;

public class PowerUpMeny : MonoBehaviour 
{
	
	public System.Collections.Generic.List<InfoScreen> InfoScreenData;	
	
	private Vector2 m_mousePos;
	
	public MapMovment mapMovment;
	
	public KSimpleButton ExitButton;
	
	public MapScript Mapscript;
	public KSimpleButton ExitOnInfoButton;
	
	
	public ShowSign lowDaimondSignt;
	
	
	private bool Sett;
	
	private int open = -1;
	
	void Start () 
	{
		
	}
	
	void OnEnable () 
	{
		mapMovment.enabled = false;
		
		// The loop stops before the last PowerUps element, so that entry is never shown or filled
		// here.
		for(int a = 0;a < GH.centerScore.PowerUps.Length - 1;a += 1)
		{
			if(GH.centerScore.PowerUps[a].Actived)
			{
				InfoScreenData[a].gameObject.SetActive(true);;
				InfoScreenData[a].TotalNumbers.CurrentInt = GH.centerScore.PowerUps[a].Counter;
			}
		}
		
		// Makes the first Update write the counters again.
		Sett = true;
		
		
		Debug.Log("Shop_Open");
	}
	
	void Update () 
	{
		if(Sett)
		{
			Sett = false;
			for(int a = 0;a < GH.centerScore.PowerUps.Length - 1;a += 1)
			{
				if(GH.centerScore.PowerUps[a].Actived)
				{
					InfoScreenData[a].TotalNumbers.CurrentInt = GH.centerScore.PowerUps[a].Counter;
				}
			}
		}
		
		
		CheckMouseHold();
		CheckMouseUp();
	}
	
	private void CheckMouseHold()
	{
		if(Input.GetMouseButton(0))
		{
			m_mousePos = KHelper.GetMousePos(Input.mousePosition);
			
			if(ExitOnInfoButton.CheckButton(m_mousePos,false))
			{
				ExitOnInfoButton.Holding();
			}
			
			
			for(int a = 0;a < InfoScreenData.Count;a += 1)
			{
				if(InfoScreenData[a].BuyButton.CheckButton(m_mousePos,false))
				{
					InfoScreenData[a].BuyButton.Holding();
				}
			}
			
		
		}	
	}
	
	private void CheckMouseUp()
	{
		if(Input.GetMouseButtonUp(0))
		{
			m_mousePos = KHelper.GetMousePos(Input.mousePosition);
			
			if(ExitOnInfoButton.CheckButton(m_mousePos,true))
			{
				gameObject.SetActive(false);
				mapMovment.enabled = true;
				Mapscript.enabled = true;
				KHelper.ButtonLayer = 0;
				return;
			}
			
			if(ExitButton.CheckButton(m_mousePos,true))
			{
				gameObject.SetActive(false);
				mapMovment.enabled = true;
				Mapscript.enabled = true;
				
				KHelper.ButtonLayer = 0;
				return;
			}
			
			
			// Tapping the open entry closes it. Tapping another entry closes the previous one
			// first, so at most one is open; -1 means none is open.
			for(int a = 0;a < InfoScreenData.Count;a += 1)
			{
				if(InfoScreenData[a].button.CheckButton(m_mousePos,true))
				{
					if(open == a)
					{
						InfoScreenData[open].Hide();
						open = -1;
						break;
					}
					
					if(open != -1)
					{
						InfoScreenData[open].Hide();
					}
					open = a;
					
					InfoScreenData[a].Show();
				}
				
				
				if(InfoScreenData[a].BuyButton.CheckButton(m_mousePos,true))
				{
					// The affordability check uses the entry's Cost field, while Shop charges
					// PowerUps[index].Cost.
					if(GH.centerScore.diamanter - InfoScreenData[a].Cost >= 0)
					{
						Shop(a);
						Debug.Log("Shop_Buy_"+a);
					}
					else
					{
						NeedMoreDaimonds();
						
						Debug.Log("Shop_Fail_"+a+"_"+GH.centerScore.diamanter);
					}
				}
				
				
			}

		}
		
	}
	
	/// <summary>
	/// Indexes below 4 add one to a stored counter and save it. Higher indexes buy one heart, and
	/// only while Harts is below 10. Nothing changes unless CostaDaimonds, called with the negated
	/// cost, returns true.
	/// </summary>
	private void Shop(int index)
	{
		if(index < 4)
		{
			
			if(GH.centerScore.CostaDaimonds(-GH.centerScore.PowerUps[index].Cost))
			{
				GH.centerScore.PowerUps[index].Counter +=1;
				GH.centerScore.Save(index);
				InfoScreenData[index].TotalNumbers.CurrentInt = GH.centerScore.PowerUps[index].Counter;
			}
		}
		else if( GH.centerScore.Harts < 10)
		{
			if(GH.centerScore.CostaDaimonds(-GH.centerScore.PowerUps[index].Cost))
			{
				GH.centerScore.GetHarts(1);
		
			}
		}
		else
		{
			Debug.Log("färmånga");
		}
	}
	
	private void NeedMoreDaimonds()
	{
		lowDaimondSignt.Begin(1);
	}
}
