/*
 * Each frame, scans WorldHelper.Coins and skips inactive ones. A coin within DistCoinCollector is
 * ended and plays a sound; a coin within MoveTowardDist is pulled toward this object at MoveSpeed.
 * A MoveTowardDist of 0 turns the pull off.
 */
using UnityEngine;

public class CharHandler : MonoBehaviour 
{
    public float DistCoinCollector;


	void Start () 
    {
        
	}
    int i;
    public float MoveTowardDist;
    public float MoveSpeed;
    float Dist;
    CointScript m_coin;
	void Update () 
    {
       

        for (i = 0; i < WorldHelper.Coins.Count; i++)
        {
            m_coin = WorldHelper.Coins[i];
            if (m_coin.Active == false)
            {
                continue;
            }
            // Vector2 conversion drops z, so the distance is measured in the x-y plane.
            Dist = Vector2.Distance(m_coin.transform.position, transform.position);
            if (Dist < DistCoinCollector)
            {

                m_coin.End();
                WorldHelper.LoadLevel.SFP.PlayEffect("Coin", 1);
            }
            else if (MoveTowardDist != 0.0f)
            {
                if (Dist < MoveTowardDist)
                {
                    m_coin.transform.position = Vector3.MoveTowards(m_coin.transform.position, transform.position, Time.deltaTime * MoveSpeed);
                }
            }
        }
	}
}
