using UnityEngine;
using System.Collections.Generic;

public class TriggerEventButton : RestartObject {

	public List<EventTriggerd> events;
	int i;
	public TriggerEventButton(){

	}
	// Use this for initialization
	void Start () {
		Run();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(){
		for(i=0;i<events.Count;i++)
			events[i].Triggerd=true;
	}

	public override void Restart()
	{
		for(i=0;i<events.Count;i++)
			events[i].Restart();
		base.Restart();
	}
}
