using UnityEngine;

public class EventTriggerd : MonoBehaviour {

	private bool m_triggerd;
	public bool Triggerd{
		get{
			return m_triggerd;
		}
		set{
			if( m_triggerd == false && value == true ) GotTriggerd();
			m_triggerd = value;
		}
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public virtual void GotTriggerd(){}

	public virtual void Restart(){
		
		m_triggerd = false;
		
	}
}
