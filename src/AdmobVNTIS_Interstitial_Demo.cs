/*
 * On a click, shows an interstitial only when one is loaded, then requests the next one for later
 * clicks.
 */
using UnityEngine;

public class AdmobVNTIS_Interstitial_Demo : MonoBehaviour {
	void OnMouseDown() {
		AdmobVNTIS_Interstitial admobVNTIS = (AdmobVNTIS_Interstitial)GameObject.Find("AdmobVNTISInterstitialObject").GetComponent("AdmobVNTIS_Interstitial");
		if (admobVNTIS) {
			if(admobVNTIS.isInterstitialLoaded())
			{
				admobVNTIS.displayInterstitial();
				admobVNTIS.loadInterstitial();
			}
		}
	}
}
