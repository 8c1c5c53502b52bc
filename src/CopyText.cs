using UnityEngine;

public class CopyText : MonoBehaviour {
	public tk2dTextMesh text;
	// Use this for initialization
	void Start () {
		text.maxChars = 25;
		GetComponent<tk2dTextMesh>().maxChars = 25;
		text.text=GetComponent<tk2dTextMesh>().text;
		text.scale=GetComponent<tk2dTextMesh>().scale;
		text.Commit();
	}

	public void Sett(string texto){
		GetComponent<tk2dTextMesh>().text = texto;
		GetComponent<tk2dTextMesh>().Commit();
		Start ();
	}
	// Update is called once per frame
	void Update () {
	}
}
