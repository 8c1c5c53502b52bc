using UnityEngine;

//This class handlse the Pulseing Text Item
//When it comes in
public class TextGoIn : MonoBehaviour 
{
	//Default Functions
	private void Start () 
	{
		textmesh = GetComponent<tk2dTextMesh>();
		m_StartScale = textmesh.scale.x;
		C = Color.white;
	}

	//Does the magic bassicly
	//Check if animation is done and pass stuff
	private void Update () 
	{
		if (Done) { return;}
		if (m_running)
		{
			textmesh.scale = Vector3.one * m_StartScale * CurrentScale;
			C.a = CurrentA;
			textmesh.color = C;
			if (!animation.isPlaying)
			{
				Done = true;
				if (pk)
				pk.RunPulse();
			}
			textmesh.Commit();
		}
	}

	//Public function to Start stuff
	public void Run()
	{
		m_running = true;
		animation.Play();
	}
	private bool Done;
	private float m_StartScale;
	private tk2dTextMesh textmesh;
	private bool m_running;
	public float CurrentScale;
	public float CurrentA;
	private Color C;
	public PulseKnapp pk; //Reference to the Pulse THing
}
