/*
 * Shows up to ten hearts as animated copies of a template. Start clones the template ten times, 32
 * units apart, and shows the hearts within the current count without animating them. Each frame
 * after that, an animated count moves toward CenterScore's heart count at 20 per second. Each
 * heart whose index is below the rounded-up count blobs in, and the others blob out. HartHandler
 * wraps one heart and plays its InBlob clip forward or backward.
 */
using UnityEngine;
using System.Collections.Generic;

public class HartLine : MonoBehaviour {

	public List<HartHandler> Harts;
	public GameObject Hart;
	
	private GameObject tempHart;
	private Vector3 pos;
	
	private float m_currentTimerHarts = 0f;
	private int m_target;
	private CenterScore CS;
	
	private int ChangeNr;
	
	private int i;
	private int m_prevTarget;
	
	
	
	void Awake () {
		//fetch current hart count from playerprefs
		m_currentTimerHarts = PlayerPrefs.GetInt("ScoreHarts", 10);
		if(m_currentTimerHarts > 10)
		{
			m_currentTimerHarts = 10;
		}
	}
	
	void Start () {
		CS = GH.centerScore;
		
		//position to start instatntiate color from
		pos = Hart.transform.position;
		
		Harts = new List<HartHandler>();
		
		//target foc color animation
		m_target = CS.Harts;
		
		//spawn hart ui items
		for(i = 0; i < 10; i++)
		{
			tempHart = (GameObject) Instantiate(Hart);
			tempHart.transform.position = pos;
			tempHart.transform.parent = Hart.transform.parent;
			
			Harts.Add(new HartHandler(tempHart));
			//"100% width" -32x
			pos.x += 32;
		}
		//disable the "prefab"
		Hart.SetActive(false);
		//hardcode enable & disabel harts
		//needed if not the last target == 0 
		for(i = 0; i < 10; i++)
		{
			// Hearts below the current count are shown in place. The rest are marked inactive
			// first, so their Active flag matches what Update compares against, and then
			// deactivated.
			if(m_target > i)
			{
				//sett as active
				Harts[i].obj.SetActive(true);
				Harts[i].obj.transform.localPosition = Vector3.zero;
			}else{
				//sett as not active
				Harts[i].SetActive(false);
				Harts[i].obj.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Plays HartDownShow forward from its start to show the row, or backward from its end to hide
	/// it.
	/// </summary>
	public void PlayAnimation(bool Show)
	{
		if(Show)
		{
			animation["HartDownShow"].time = 0;
			animation["HartDownShow"].speed = 1;
		}else{
			animation["HartDownShow"].time = animation["HartDownShow"].length;
			animation["HartDownShow"].speed = -1;
		}
		
		animation.Play();
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		m_target = CS.Harts;
		
		// Adding 0.9 before truncating rounds the animated count up unless its fraction is under
		// 0.1: 2.3 shows 3 hearts and 2.05 shows 2. Once this rounded count equals the target,
		// Update does no work.
		if((int)(m_currentTimerHarts + 0.9f) != m_target)
		{
			m_currentTimerHarts = Mathf.MoveTowards(m_currentTimerHarts, m_target, Time.deltaTime * 20);
			
			for(i = 0; i < Harts.Count; i++)
			{
				if((int)(m_currentTimerHarts + 0.9f) > i)
				{
					if(!Harts[i].Active)
					{
						Harts[i].SetActive(true);
					}
				}else{
					if(Harts[i].Active)
					{
						Harts[i].SetActive(false);
					}
				}
			}
		}
	}
}

/// <summary>
/// Holds one heart's animated object. Active starts true and records the last state asked for, so
/// callers toggle only on a change.
/// </summary>
public class HartHandler
{
	public GameObject obj;
	public bool Active = true;
	
	public HartHandler(GameObject Obj)
	{
		// Takes the first object with an Animation in this hierarchy, which can be the clone
		// itself.
		obj = Obj.GetComponentInChildren<Animation>().gameObject;
	}
	
	public void SetActive(bool on)
	{
		Active = on;
		// Showing activates the object and plays InBlob forward from 0. Hiding plays InBlob
		// backward from its end and leaves the object active.
		if(on)
		{
			obj.SetActive(true);
			obj.animation["InBlob"].speed = 1.0f;
			obj.animation["InBlob"].time = 0f;
		}else{
			obj.animation["InBlob"].speed = -1.0f;
			obj.animation["InBlob"].time = obj.animation["InBlob"].length;
		}
		
		obj.animation.Play();
	}
}
