/*
 * Throws axes along a line from StartPoint toward EndPoint, reusing a pool of TotalAxe hidden axes
 * in which an enabled renderer marks an axe in flight. A countdown drawn from SpawnTimer starts
 * the YxaAnimation, and an axe is launched only when that animation raises Throw. Flying axes ease
 * toward TargetSpeed and spin, and are hidden once past EndPoint's distance or when the player's
 * AxeHitt returns false.
 */
using UnityEngine;
using System.Collections.Generic;

public class AxeThrower : RestartObject {
	
	public GameObject StartPoint;
	public GameObject EndPoint;
	public float AxeSize = 50;
	public List<GameObject> AxeObjects;
	public List<float> SpawnTimer;
	public float StartSpeed;
	public float Acceleration;
	public float TargetSpeed;
	public float RotationSpeed;
	public float StartRotationSpeed = 250;
	public float RotationAcce = 50;
	public int PreStart;
	
	private List<GameObject> m_Axes;
	private List<float> m_AxesSpeed;
	private List<float> m_RoationSpeed;
	private float m_StartYxa;
	private int i;
	private int p;
	private Vector3 m_dir;
	private float m_timer;
	private int m_orderTime;
	private float m_disFromGoal;
	public Quaternion StartRotation;
	private YxaAnimation Yxanimation;
	
	public int TotalAxe;
	
	private CountDown HittTimer;
	
	private bool WantSpawn;
	
	private bool Jump;
		
	
	
	
	// Use this for initialization
	void Start () {
		
		HittTimer = new CountDown();
		
		Yxanimation = GetComponent<YxaAnimation>();
		
		m_Axes = new List<GameObject>();
		m_AxesSpeed = new List<float>();
		m_RoationSpeed = new List<float>();
		// Direction is flattened to the xy plane; m_disFromGoal keeps the full distance and serves
		// as the despawn radius.
		m_dir = EndPoint.transform.position - StartPoint.transform.position;
		m_dir.z = 0;
		m_dir.Normalize();
		m_disFromGoal = Vector3.Distance(EndPoint.transform.position,StartPoint.transform.position);
		for(i = 0; i < TotalAxe; i++) {
			GameObject axe = (GameObject)Instantiate(AxeObjects[Random.Range(0,AxeObjects.Count)]);
			axe.renderer.enabled = false;
			axe.transform.parent = transform;
			m_Axes.Add(axe);
			m_AxesSpeed.Add(StartSpeed);
			m_RoationSpeed.Add(StartRotationSpeed);
		}
		
		StartRotation = AxeObjects[0].transform.rotation;
		StartSpawnAxe();
		Run();
	}
	
	private void StartSpawnAxe() {
		m_timer = 0;
		WantSpawn = false;
		// Each pass moves the visible axes by the distance covered at TargetSpeed over the
		// interval just chosen, then spawns one. With 2 s intervals and speed 100, three passes
		// leave axes 400, 200 and 0 units along.
		for(i = 0; i < PreStart; i++) {
			for(p = 0; p < m_Axes.Count;p++) {
				if(m_Axes[p].renderer.enabled) {
					m_Axes[p].transform.position += m_dir * m_timer * TargetSpeed;
				}
			}
			SpawnAxe();
		}
		
	}
	
	/// <summary>
	/// Takes the first hidden axe; if all are flying, none appears but the interval still advances.
	/// The index is incremented before it is read, so with SpawnTimer {2,3} the first wait is 3 s.
	/// SpawnTimer needs at least one entry.
	/// </summary>
	private void SpawnAxe() {
		for(p = 0; p < m_Axes.Count;p++) {
			if(!m_Axes[p].renderer.enabled) {
				m_Axes[p].renderer.enabled = true;
				m_Axes[p].transform.position = StartPoint.transform.position;
				m_Axes[p].transform.rotation = StartRotation;
				m_AxesSpeed[p] = StartSpeed;
				m_RoationSpeed[p] = StartRotationSpeed;
				break;
			}
		}
		m_orderTime ++;
		if(m_orderTime >= SpawnTimer.Count) {
			m_orderTime = 0;
		}
		m_timer = SpawnTimer[m_orderTime];
		
	}
	
	// Update is called once per frame
	void Update () {
		if(WorldHelper.GamePaused) {
			return;
		}
		if(m_timer > 0) {
			m_timer -= Time.deltaTime;
			if(m_timer <= 0) {
				WantSpawn = true;
				Yxanimation.RunAnimation();
			}
		}
		// The spawn is deferred until YxaAnimation reaches its release state and sets Throw, which
		// is cleared here.
		if(WantSpawn) {
			if(Yxanimation.Throw) {
				WantSpawn = false;
				Yxanimation.Throw = false;
				SpawnAxe();	
			}
		}
		HittTimer.Count();
		for(i = 0; i < m_Axes.Count;i++) {
			if(m_Axes[i].renderer.enabled) {
				if(m_AxesSpeed[i] < TargetSpeed) {
					m_AxesSpeed[i] += Acceleration * Time.deltaTime;
				} else if(m_AxesSpeed[i] > TargetSpeed) {
					m_AxesSpeed[i] -= Acceleration * Time.deltaTime;
				}
				Checkrotation(i);
				m_Axes[i].transform.position += m_dir * Time.deltaTime * (m_AxesSpeed[i]);
				m_Axes[i].transform.Rotate(Vector3.forward * m_RoationSpeed[i] * Time.deltaTime);
				if(!HittTimer.Active) {
					CheckAxe(m_Axes[i]);
				}
			}
		}
	}
	
	private void Checkrotation(int i) {
		m_RoationSpeed[i] -= Time.deltaTime * RotationAcce;
		if(RotationAcce > 0) {
			// Spin slows by RotationAcce per second to a floor of 200, so 250 at a rate of 50
			// reaches 200 after one second. A zero or negative rate clamps spin to at most -200.
			if(m_RoationSpeed[i] < 200) {
				m_RoationSpeed[i] = 200;
			}
		} else {
			if(m_RoationSpeed[i] > -200) {
				m_RoationSpeed[i] = -200;
			}
		}
	}
	
	private Vector3 pos;
	
	private void CheckAxe(GameObject Axe) {
		
		pos = Axe.transform.position;
		
		if(Vector3.Distance(pos,StartPoint.transform.position) > m_disFromGoal) {
			Axe.renderer.enabled = false;
			return;	
		}
		
		pos.z = WorldHelper.Player.transform.position.z;
		if(Vector3.Distance(pos, WorldHelper.Player.transform.position) < AxeSize) {
		
			// Collision checks pause for 0.6 s after a hit, and an axe keeps flying only when
			// AxeHitt returns true.
			HittTimer.Start(0.6f);
			if(!WorldHelper.Player.AxeHitt(pos)) {
				Axe.renderer.enabled = false;
				return;	
			}
		}
		
	}
	
	public override void Restart ()
	{
		
		for(i = 0; i < m_Axes.Count;i++) {
			m_Axes[i].renderer.enabled = false;
		}
		StartSpawnAxe();
		
	}
	
}
