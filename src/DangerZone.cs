/*
 * Every 0.1 seconds emits a bubble through GH.helper at a random x along the bottom edge of its
 * collider. It also sets CantUseZone on the Player of any collider staying inside.
 */
using UnityEngine;

public class DangerZone : MonoBehaviour {

    private Vector3 Size;
    private Vector3 tempPos;
    private float Timer;
	void Start () {

        Size = collider.bounds.size * 0.5f;
	}
	
	// Update is called once per frame
	void Update () {
        Timer -= Time.deltaTime;

        if (Timer <= 0)
        {
            tempPos = transform.position;
            
            
            
            tempPos.x += Random.Range(-Size.x, Size.x);
            tempPos.y -= Size.y;
            GH.helper.CreateBubble(tempPos, 3.0f);
            Timer += 0.1f;
        }
	}

    void OnTriggerStay(Collider other)
    {
        other.GetComponent<Player>().CantUseZone = true;
    }
}
