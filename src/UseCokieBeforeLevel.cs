/*
 * Power-up dialog shown before a level starts. Run picks one of two modes. When a specific power
 * is required, a single panel shows it with its remaining count. Otherwise the player may pick any
 * activated power-up. Update handles clicks only while Open. It reports the outcome through IsDone
 * or GoBack and writes the chosen power to GH.PowerInUse. A count is decremented and saved only
 * when the player confirms, never when they back out.
 */
using UnityEngine;
using System.Collections.Generic;

public class UseCokieBeforeLevel : MonoBehaviour {
	

	public List<KSimpleButton>	kakors;
	public List<UpperDiamants> 	counter;

	public GameObject		all;
	public tk2dTextMesh 	kakText;
	public KSimpleButton	doneButton;
	public KSimpleButton 	BackButton;
	public bool				GoBack;
	


	bool				m_needpower;

	int					ActiveInt = -1;

	public bool 		m_cantPlay;
	public GameObject	NeedToUse;
	public KSimpleButton	Play2;
	public KSimpleButton	Back2;
	public tk2dTextMesh		GetMoreText;
	public UpperDiamants	diamanter;
	public tk2dTextMesh 	power;
	public List<tk2dSprite>	sprites;

	bool Open;
	public bool IsDone;

	void Start() {
	
		ShowText(ActiveInt);

		all.SetActive(false);
	}

	public void Run(int Needpower) {
		ActiveInt = -1;
		m_cantPlay = false;
		m_needpower = false;

		if(Needpower != -1) {
			// The power's name text sits at index 5 + power in the PowerUp text list, the same
			// offset ShowText uses.
			power.text = Languish.SprakList.texts[(int)TextIndex.PowerUp].texts[5+Needpower];
			power.Commit();
			sprites[Needpower].gameObject.SetActive(true);
			NeedToUse.SetActive(true);

			ActiveInt = Needpower;
			m_needpower = true;
			diamanter.CurrentInt = GH.centerScore.PowerUps[Needpower].Counter;
			// With none left, the play button is removed and m_cantPlay also blocks it in Update,
			// leaving only Back2.
			if(GH.centerScore.PowerUps[Needpower].Counter <= 0) {
				Play2.gameObject.SetActive(false);
				m_cantPlay = true;
				GetMoreText.gameObject.SetActive(true);
			}
			else {
				GetMoreText.gameObject.SetActive(false);
				Play2.gameObject.SetActive(true);
			}
			Open = true;


			return;
		}
		// IsDone starts true and flips only if some power-up is activated. With none activated the
		// dialog never opens, and the caller sees IsDone at once.
		IsDone = true;
		// counter, kakors and PowerUps are all indexed by the same power-up number.
		for (int i = 0; i < counter.Count; i++) {
			if(GH.centerScore.PowerUps[i].Actived) {
				counter[i].CurrentInt = GH.centerScore.PowerUps[i].Counter;
				kakors[i].gameObject.SetActive(true);
				IsDone = false;
			} else {
				kakors[i].gameObject.SetActive(false);
			}

		}
		if(!IsDone) {
			Open = true;
			all.SetActive(true);
		}
	}
	void Update() {
		if(!Open)
			return;
		if(m_needpower) {
			if(Input.GetMouseButtonUp(0)) {
				if(!m_cantPlay && KHelper.ButtonHelp.CheckButton(Play2, true)) {
					IsDone = true;
					Open = false;
					NeedToUse.SetActive(false);
					// Confirming records the power as in use, spends one and saves it.
					GH.PowerInUse = ActiveInt;
					GH.centerScore.PowerUps[ActiveInt].Counter--;
					GH.centerScore.Save(ActiveInt);
					sprites[ActiveInt].gameObject.SetActive(false);
				}
				if(KHelper.ButtonHelp.CheckButton(Back2, true)) {
					GoBack = true;
					NeedToUse.SetActive(false);
					Open = false;
					sprites[ActiveInt].gameObject.SetActive(false);
				}
			}
		}
		else {
			if(Input.GetMouseButtonUp(0)) {
				for (int i = 0; i < kakors.Count; i++) {
					CheckKokieButton(kakors[i], i);
				}
				if(KHelper.ButtonHelp.CheckButton(doneButton, true)) {
					// If nothing was chosen, ActiveInt is -1 and GH.PowerInUse becomes -1 with no
					// count spent.
					GH.PowerInUse = ActiveInt;
					if(ActiveInt != -1) {
						GH.centerScore.PowerUps[ActiveInt].Counter--;
						GH.centerScore.Save(ActiveInt);
						// The selected button was raised 25 units, so it is lowered back before
						// the selection is cleared.
						kakors[ActiveInt].transform.position -= Vector3.up*25;
						ActiveInt = -1;
						ShowText(ActiveInt);
					}
					IsDone = true;
					all.SetActive(false);
					Open = false;
				}
				if(KHelper.ButtonHelp.CheckButton(BackButton, true)) {
					if(ActiveInt != -1) {
						kakors[ActiveInt].transform.position -= Vector3.up*25;
						ActiveInt = -1;
						ShowText(ActiveInt);
					}
					GoBack = true;
					all.SetActive(false);
					Open = false;
				}
			}
		}
	}
	/// <summary>
	/// Hidden buttons and power-ups with a count of 0 cannot be picked. Clicking the selected one
	/// deselects it. Clicking another lowers the old one and raises the new one.
	/// </summary>
	void CheckKokieButton(KSimpleButton button, int i) {
		if(!button.gameObject.active) {
			return;
		}
		if(GH.centerScore.PowerUps[i].Counter == 0) {
			return;
		}
		if(KHelper.ButtonHelp.CheckButton(button, true)) {
			if(ActiveInt == i) {
				kakors[ActiveInt].transform.position -= Vector3.up*25;
				ActiveInt = -1;
				ShowText(ActiveInt);

			}
			else {
				if(ActiveInt > -1) {
					kakors[ActiveInt].transform.position -= Vector3.up*25;
					ActiveInt = -1;
				}
				button.transform.position += Vector3.up * 25;
				ShowText(i);
				ActiveInt = i;
			}
		}
	}

	/// <summary>
	/// Index -1 shows the generic text at entry 9. Any other index shows that power-up's name.
	/// </summary>
	void ShowText(int index) {
		if(index == -1)
			kakText.text = Languish.SprakList.texts[(int)TextIndex.PowerUp].texts[9];
		else
			kakText.text = Languish.SprakList.texts[(int)TextIndex.PowerUp].texts[5+index];
		kakText.Commit();
	}
}
