/*
 * Runs a tutorial as a state machine. Three taps step through text panels and arrow animations,
 * and the third tap enables player dragging and shows a pulsing hand. In state 3 it waits for the
 * player to start following, then spawns line objects every SpawnTimer seconds while the hand
 * animation plays. When following stops, it hides the hand and destroys every spawned line.
 */
using UnityEngine;
using System.Collections.Generic;

public class HelpHandler : MonoBehaviour {
	
	public GameObject SpawnLine;
	public List<GameObject> lineObjekts;
	public List<tk2dTextMesh> Texts;
	public tk2dSprite Arrow;
	
	public HandEffect Hand;
	public GameObject SpawnPoint;
	
	private bool Runing;
	public float SpawnTimer;
	private float Timer;
	private int State = 0;
	// Use this for initialization
	void Start () {
		lineObjekts = new List<GameObject>();
		Hand.gameObject.SetActive(false);
		// Dragging stays off during the text steps, so taps only advance the tutorial.
		WorldHelper.Player.GetComponent<DragPlayer>().enabled = false;
		Texts[0].gameObject.SetActive(true);
		Arrow.animation.Play("StevePoint");
	}
	
	// Update is called once per frame
	void Update () {
		if(State == 0)
		{
			if(Input.GetMouseButtonUp(0))
			{
				State ++;
				Arrow.animation.Play("HousePoint");
				Texts[0].gameObject.SetActive(false);
				Texts[1].gameObject.SetActive(true);
			}
		}else if(State == 1)
		{
			if(Input.GetMouseButtonUp(0))
			{
				State ++;
				Texts[1].gameObject.SetActive(false);
				Texts[2].gameObject.SetActive(true);
			}
		}else if(State == 2)
		{
			if(Input.GetMouseButtonUp(0))
			{
				State++;
				Texts[2].gameObject.SetActive(false);
				Hand.gameObject.SetActive(true);
				WorldHelper.Player.GetComponent<DragPlayer>().enabled = true;
				Arrow.gameObject.SetActive(false);
				Hand.Pulse(true);
			}
		}else if(State == 3){
			Playing();
		}
	}
	
	void Playing()
	{
		// Runing is set only once, so after the first follow this branch handles both spawning and
		// stopping every frame.
		if(!Runing)
		{
			if(WorldHelper.Player.Following)
			{
				Run();
			}
		}else{
			if(Hand.animation.isPlaying)
			{
				Timer -= Time.deltaTime;
				if(Timer <= 0)
				{
					Timer = SpawnTimer;
					// Each spawned line is tracked so it can be destroyed when following stops,
					// and its renderer is switched on explicitly.
					lineObjekts.Add( (GameObject)  Instantiate(SpawnLine, SpawnPoint.transform.position, SpawnLine.transform.rotation));
					lineObjekts[lineObjekts.Count - 1].renderer.enabled = true;
				}
			}
			else
			{
				// While the hand animation is not playing, the hand goes back to pulsing and no
				// lines spawn.
				Hand.Pulse(true);
			}
			
			if(!WorldHelper.Player.Following)
			{
				
				Hand.renderer.enabled = false;
				// The a-- after RemoveAt keeps the index on the element that shifted into the
				// removed slot, so the loop empties the whole list.
				for(int a = 0; a < lineObjekts.Count; a++)
				{
					Destroy(lineObjekts[a]);
					lineObjekts.RemoveAt(a);
					a--;
				}
			}
		}
	}
	
	public void Run()
	{
		Runing = true;
		Timer = SpawnTimer;
		Hand.animation.Play();
		Hand.Pulse(false);
	}
}
