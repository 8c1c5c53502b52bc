using UnityEngine;

//this basicly handles the eyes blinking
//and noseflips
public class VaggaChar : MonoBehaviour 
{
	CountDown			timer; //will be use to atchive the delay until something happens

	public Vector3		StartPos;
	private bool		Hide;
	// Use this for initialization
	void Start () 
	{
		timer = new CountDown();
		timer.Start(Random.Range(0.1f,2.5f)); //random delay
		StartPos = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () 
	{	
		if (timer.Count()) //check if time has come
		{
			animation.Play();
			timer.Start(Random.Range(0.1f,2.5f)); //new random delay
			if (Random.Range(0,100) < 20)
			{
				if (Hide)
				{
					transform.localPosition = StartPos;
					Hide = false;
				}
				else
				{
					transform.localPosition += Vector3.up * 1000;
					Hide = true;
				}
			}
		}
	}
}
