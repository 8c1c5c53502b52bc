/*
 * Continue-or-return prompt on the map. Continue hides it, resumes the previous level through
 * mapScript and costs one heart. Return, available once in the big form, plays the panel
 * animation, hides its own button, shows OutSideCheck and sets the button layer to 0.
 */
using UnityEngine;

public class ContinueLevelObj : MonoBehaviour {

	public GameObject Obj;
	
	public KSimpleButton ContinueButton;
	public KSimpleButton ReturnButton;
	
	private Vector3 mousePos;
	
	public MapScript mapScript;
	
	private bool m_Active = true;
	
	private bool InSide;
	
	public GameObject OutSideCheck;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(m_Active && Input.GetMouseButtonUp(0))
		{
			if(KHelper.ButtonHelp.CheckButton(ContinueButton, true))
			{
				Obj.SetActive(false);
				mapScript.RunOldLevel();
				OutSideCheck.SetActive(false);
				GH.centerScore.LoseHarts(1);
			}
			
			if(!InSide && KHelper.ButtonHelp.CheckButton(ReturnButton, true))
			{
				InSide = true;
				ReturnButton.gameObject.SetActive(false);
				Obj.animation.Play();
				OutSideCheck.SetActive(true);
				KHelper.ButtonLayer = 0;
			}
		}
	}
	
	public void Hide()
	{
		Obj.SetActive(false);
		m_Active = false;
	}
	
	/// <summary>
	/// The big form sets button layer 2 and keeps the return path open. The small form plays the
	/// animation at once and hides the return button. InSide and OutSideCheck both follow !Big.
	/// </summary>
	public void Show(bool Big)
	{
		Obj.SetActive(true);
		m_Active = true;
		if(Big)
		{
			KHelper.ButtonLayer = 2;
			ReturnButton.gameObject.SetActive(true);
		}else{
			Obj.animation.Play();
			ReturnButton.gameObject.SetActive(false);
		}
		
		
		InSide = !Big;
		OutSideCheck.SetActive(!Big);
	}
}
