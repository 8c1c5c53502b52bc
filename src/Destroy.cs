/*
 * Lowers Life on heavy collisions and sets leaf effects under the parent flying in proportion to
 * the Life that remains. At zero it disables the collider and runs every leaf.
 */
using UnityEngine;

public class Destroy : MonoBehaviour {

	public float Life;
	private bool m_destroy;
	public LeafEffect[] leafs;
	public int Total;
	private float StartLife;


	// Use this for initialization
	void Start () {
		leafs = transform.parent.GetComponentsInChildren<LeafEffect>();
		StartLife = Life;
		Total = leafs.Length;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private int i;
	private float Hp;
	void OnCollisionEnter(Collision collision) {
		if(collision.collider.rigidbody.mass<1)return;
		Hp=(collision.impactForceSum.x + collision.impactForceSum.y)*0.1f;
		// The change is never positive. For example, an impact sum of (5, 15) gives 2, which is
		// subtracted as -2.
		if(Hp>0)Hp=-Hp;
		Life += Hp;
		if(Life <= 0){
			Life = 0;
			collider.enabled = false;
			m_destroy=true;
			for(i =0;i<Total;i++)leafs[i].Run(new Vector3(collision.impactForceSum.x,collision.impactForceSum.y,0));
		}else{
			// For example, with Life 50 of StartLife 100 and Total 10, leaves 0 to 4 are run.
			for(i =0;i<(int)(Total*(Life/StartLife));i++)leafs[i].Run(new Vector3(collision.impactForceSum.x,collision.impactForceSum.y,0));
		}
	}
}
