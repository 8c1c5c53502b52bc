/*
 * Shows an edge arrow pointing to the player character while the character is outside a rectangle
 * around the map centre. Each frame it casts a ray from the centre toward the character and
 * targets the hit point plus offcetValue along the arrow's facing; if nothing is hit, the target
 * stays at the centre. When the character comes back inside, the arrow slides out and is
 * deactivated. Tapping the arrow's button sets move.CenterOnSteve.
 */
using UnityEngine;

public class MapSteveOutside : MonoBehaviour {
	
	public GameObject Steve;
	public GameObject Center;
	public GameObject Arrow;
	
	private Vector3 dir;
	private Vector3 pos;
	
	public Vector2 Bounds;
	
	public MapMovment move;
	
	public KSimpleButton Button;
	
	public float offcetValue;
	
	private bool m_active;
	// Use this for initialization
	void Start () {
		m_active = false;
		Arrow.SetActive(false);
	}
	
	private Ray ray;
	private RaycastHit info;
	
	private bool m_moving;
	
	void Update () {
		
		if(!CheckDist(Steve.transform.position, Bounds))
		{
			// Only on the first inside frame after being shown: the exit target is set 600 units
			// along the arrow's facing.
			if(m_active)
			{
				m_moving = true;
				m_active = false;
				
				pos = Arrow.transform.position + Arrow.transform.forward * 600;
			}
			Hide();
			return;
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			
			if(Button.CheckButton(KHelper.GetMousePos(Input.mousePosition), true))
			{
				move.CenterOnSteve = true;
			}
		}
	
		pos = Center.transform.position;
		pos.z = transform.position.z;
		ray.origin = pos;
		dir = Steve.transform.position - Center.transform.position;
		// Zeroing z keeps the arrow facing within the screen plane.
		dir.z = 0;
		dir.Normalize();
		Arrow.transform.rotation = Quaternion.LookRotation(dir);
		ray.direction = dir;
		if(Physics.Raycast(ray, out info))
		{
			pos = info.point + Arrow.transform.forward * offcetValue;
		}
		MoveIn();
	}
	
	void Hide()
	{
		if(m_moving)
		{
			// Slides out at 400 units per second. The arrow is deactivated only once it sits
			// exactly on the target, which MoveTowards reaches when the remaining gap fits in one
			// step.
			Arrow.transform.position = Vector3.MoveTowards(Arrow.transform.position, pos, Time.deltaTime * 400);
			
			if(Arrow.transform.position == pos)
			{
				Arrow.SetActive(false);
				m_moving = false;
			}
		}
	}
	
	void MoveIn()
	{
		// On appearing, the arrow starts 120 units beyond its target and moves in at 240 units per
		// second. After that it snaps to the moving target every frame.
		if(!m_active)
		{
			m_active = true;
			Arrow.SetActive(true);
			Arrow.transform.position = pos + Arrow.transform.forward * 120;
			m_moving = true;
		}
		
		if(m_moving)
		{
			Arrow.transform.position = Vector3.MoveTowards(Arrow.transform.position, pos, Time.deltaTime * 240);
			
			if(Arrow.transform.position == pos)
			{
				m_moving = false;
			}
		}else{
			Arrow.transform.position = pos;
		}
	}
	
	/// <summary>
	/// Returns true when pos is farther than bounds from the centre on either axis, which means
	/// outside. Checking each axis separately makes the area a rectangle with half-sizes bounds.
	/// </summary>
	private bool CheckDist(Vector3 pos, Vector2 bounds)
	{
		if(Mathf.Abs(pos.x - Center.transform.position.x) > bounds.x)
		{
			return true;
		}
		
		if(Mathf.Abs(pos.y - Center.transform.position.y) > bounds.y)
		{
			return true;
		}
		
		return false;
	}
}
