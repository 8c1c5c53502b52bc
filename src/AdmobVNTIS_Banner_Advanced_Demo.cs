/*
 * On a click on this object's collider, finds the banner component by object name and toggles
 * whether the banner is shown.
 */
using UnityEngine;

public class AdmobVNTIS_Banner_Advanced_Demo : MonoBehaviour {

	void OnMouseDown() {		 
		AdmobVNTIS_Banner_Advanced admobVNTIS = (AdmobVNTIS_Banner_Advanced)GameObject.Find("AdmobVNTISBannerAdvancedObject").GetComponent("AdmobVNTIS_Banner_Advanced");
		if (admobVNTIS) {
			if(admobVNTIS.isBannerVisible())
			{			
				admobVNTIS.hideAdview();				
			}
			else
			{
				admobVNTIS.showAdview();				
			}			
		}
	}
}
