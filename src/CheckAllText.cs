/*
 * Mirrors another tk2d text mesh after each frame's updates. It copies the followed mesh's scale,
 * alpha (keeping this mesh's own RGB), text and renderer visibility. Commit runs only when scale,
 * alpha or text changed, because the renderer toggle needs no mesh rebuild.
 */
using UnityEngine;

public class CheckAllText : MonoBehaviour {

	private tk2dTextMesh text;
	public tk2dTextMesh follow;
	
	private Color C;
	
	private bool Change;
	// Use this for initialization
	void Start () {
		text = GetComponent<tk2dTextMesh>();
	}
	
	void LateUpdate () {
		if(follow.scale != text.scale)
		{
			text.scale = follow.scale;
			Change = true;
		}
		if(follow.color.a != text.color.a)
		{
			C = text.color;
			C.a = follow.color.a;
			text.color = C;
			Change = true;
		}
		if(follow.text != text.text)
		{
			text.text = follow.text;
			Change = true;
		}
		if(text.renderer.enabled != follow.renderer.enabled)
		{
			text.renderer.enabled = follow.renderer.enabled;
		}
		
		if(Change)
		{
			Change = false;
			text.Commit();
		}
	}
}
