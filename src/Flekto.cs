/*
 * Pushes any Char inside this trigger along this object's up axis, harder the closer it is to
 * StartPos.
 */
using UnityEngine;

public class Flekto : MonoBehaviour {

    public float Power;
    public float MaxDis;

    private Char c;
    public float Value;
    public GameObject StartPos;
    
    private bool temp;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerStay(Collider other)
    {
        if (WorldHelper.GamePaused)
        {
            temp = false;
            return;
        }
        c = other.GetComponent<Char>();
        if (c == null)
        {
            return;
        }
        Value = KHelper.K2DDist(c.transform.position, StartPos.transform.position);
        if (Value > 0)
        {
            // For example, MaxDis 4 at distance 2 gives 2; at distance zero Value stays 0.
            Value = MaxDis / Value;
        }
        c.WorldEffecting += transform.up * Value * Power;
        // temp is false on the first stay call and after any paused call, so no force is added on
        // that call.
        if (!c.Following && temp)
        {
            Debug.Log("fix");
            c.rigidbody.AddForce(transform.up * Value* 333 * Power);
        }
        temp = true;
    }
}
