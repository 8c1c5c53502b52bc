/*
 * When Done is false, spawns the level's goal prefab in its place and destroys itself. When Done
 * is true, it hides the body image until a 0.5 countdown ends after the layer-8 object enters, and
 * then reports the win.
 */
using UnityEngine;

public class Goal : RestartObject {
	public bool Won;
	public tk2dSprite imgKropp;
	public tk2dSprite imgHead;
	public CountDown timer;
	public GameObject House;
	private bool SizeUp=false;
	public bool Done=false;

	// Use this for initialization
	void Start () {
		if(Done){
			imgKropp.gameObject.SetActive(false);
			timer = new CountDown();
			Run();
		}else{
			House = (GameObject)Instantiate(WorldHelper.LoadLevel.goal.gameObject);
			House.transform.position = transform.position;
			House.transform.parent = transform.parent;
			// The spawned copy sits 18 units below this object, under the same parent.
			House.transform.position += Vector3.down*18;
			Destroy(gameObject);
		}
	}

	private bool Show = false;
	// Update is called once per frame
	void Update () {
		if(timer.Count()==true)
		{
			imgKropp.gameObject.SetActive(true);
		}

		// Show lets Win fire only once per win. Restart clears Won so that the goal can be reached
		// again.
		if(Won == true)
		{
			if(Show ==true)
			WorldHelper.LoadLevel.Win();
			Show=false;
		}
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.layer==8 && Won ==false)
		{
			Won = true;
			timer.Start(0.5f);
			Show=true;
		}
	}

	public override void Restart()
	{
		timer.Active = false;
		imgKropp.gameObject.SetActive(false);
		Won = false;
		base.Restart ();
	}
}
