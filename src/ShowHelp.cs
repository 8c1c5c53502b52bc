using UnityEngine;

//Shows the help object while the game goes back to the map, and hides it after
public class ShowHelp : MonoBehaviour {

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
