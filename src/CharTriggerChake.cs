/*
 * Reacts to player collisions by total impact force. Above 600 the camera shakes by force·0.008.
 * Above 1000 a hard bump plays at volume force/4000·0.5, so 2000 gives 0.25. From 300 to 1000 a
 * soft bump plays at force/1000·0.5. Every collision also calls Bounce.
 */
using UnityEngine;

public class CharTriggerChake : MonoBehaviour 
{
    public float PrevSumForce;
    public float CurrentSumForce;
    public float Total;
    DragPlayer p;
    Char m_Char;
    float SoundValue = 0.5f;
	// Use this for initialization
	void Start () 
    {
        p = GetComponent<DragPlayer>();
        m_Char = GetComponent<Char>();
	}
	void Update () 
    {
        
	}

    void OnCollisionEnter(Collision collision)
    {
        
        if (collision.impactForceSum.magnitude > 600)
        {
            Camera.mainCamera.GetComponent<KSkaka>().SkakaNow(collision.impactForceSum * 0.008f);
        }
        
        if (collision.impactForceSum.magnitude > 1000)
        {
            WorldHelper.LoadLevel.SFP.PlayEffect("BumpHard", collision.impactForceSum.magnitude / 4000.0f * SoundValue);
        }
        else if (collision.impactForceSum.magnitude > 300)
        {
            WorldHelper.LoadLevel.SFP.PlayEffect("Bump", collision.impactForceSum.magnitude / 1000.0f * SoundValue);
        }
        m_Char.Bounce();
    }
}
