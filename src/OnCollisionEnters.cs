/*
 * Latches Triggerd on collision and clears it 0.1 s after the last contact. TriggerdObj keeps the
 * latest collision, and FireBall resets both fields before reuse.
 */
using UnityEngine;

public class OnCollisionEnters : MonoBehaviour
{
    public bool Triggerd;
    public float TriggerTimer;

    public Collision TriggerdObj;
	void Start () 
    {
	
	}
    void Update()
    {
        if (TriggerTimer > 0)
        {
            TriggerTimer -= Time.deltaTime;
            if (TriggerTimer <= 0)
            {
                Triggerd = false;
            }
        }
    }

    void OnCollisionEnter(Collision other)
    {        
        Triggerd = true;
        TriggerTimer = 0.1f;

        TriggerdObj = other;
    }
}
