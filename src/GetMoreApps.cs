using UnityEngine;

public class GetMoreApps : MonoBehaviour {
	
	KSimpleButton button;
	
	// Use this for initialization
	void Start () {
		
		button = GetComponent<KSimpleButton>();
		
        Chartboost.CBBinding.cacheMoreApps();
        
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetMouseButtonUp(0) && button.CheckButton(KHelper.GetMousePos(Input.mousePosition),true))
		{
			Chartboost.CBBinding.showMoreApps();
		}
		
	}
}
