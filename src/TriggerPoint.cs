/*
 * A flag that stays true while another collider remains in this trigger and clears 0.1 s after
 * contact ends. Char reads four of these to find ground and blocked sides.
 */
using UnityEngine;

public class TriggerPoint : MonoBehaviour {

    public bool Triggerd;
    public float TriggerTimer;
    public Collider TriggerdObj;

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        if(TriggerTimer > 0)
        {
            TriggerTimer -= Time.deltaTime;
            if (TriggerTimer <= 0)
            {
                Triggerd = false;
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        Triggerd = true;
        TriggerTimer = 0.1f;
        TriggerdObj = other;
    }
}
