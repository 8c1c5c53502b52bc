/*
 * Applies two player power-ups by keeping the applied state in step with the public flags Bounsy
 * and CollectorCoins. A change to a flag, for example from PowerUpGameM, takes effect on the next
 * Update. Start registers this component on WorldHelper.Player.
 */
using UnityEngine;

public class PlayerPower : MonoBehaviour {

    public bool Bounsy;
    bool m_BounsyActive;
    public Collider collider;

    public bool CollectorCoins;
    bool m_collectCoinsActive;

    public CharHandler charHandler;

	void Start () 
    {
        WorldHelper.Player.playerPower = this;
	}
	
	// Update is called once per frame
	void Update () 
    {
        // bounce block
        if (Bounsy != m_BounsyActive)
        {
            if (m_BounsyActive)
            {
                SettDeActiveBounsy();
            }
            else
            {
                 SettActiveBounsy();
            }
        }

        // collect block
        if (CollectorCoins != m_collectCoinsActive)
        {
            if (m_collectCoinsActive)
            {
                SettDeActiveCoins();
            }
            else
            {
                SettActiveCoins();
            }
        }
	}

    public void SettActiveBounsy()
    {
        // On: full bounce and minimum friction combine. Off: bounciness 0.6 and average combine.
        collider.material.bounciness = 1.0f;
        collider.material.frictionCombine = PhysicMaterialCombine.Minimum;
        m_BounsyActive = true;
    }
    public void SettDeActiveBounsy()
    {
        collider.material.bounciness = 0.6f;
        collider.material.frictionCombine = PhysicMaterialCombine.Average;
        m_BounsyActive = false;
    }

    public void SettActiveCoins()
    {
        // On: coin pull distance 145. Off: 0.
        charHandler.MoveTowardDist = 145.0f;
        m_collectCoinsActive = true;
    }
    public void SettDeActiveCoins()
    {
        charHandler.MoveTowardDist = 0.0f;
        m_collectCoinsActive = false;
    }

    public void Restart()
    {
        // These calls reset only the applied state, not the public flags; if Bounsy or
        // CollectorCoins is still true, the next Update turns that power back on.
        SettDeActiveBounsy();
        SettDeActiveCoins();
        WorldHelper.Player.AxeCheld = false;
        if (WorldHelper.PowerMeny != null)
        {
            WorldHelper.PowerMeny.Restart();
        }
    }

}
