/*
 * Makes a breakable obstacle. Each hit by a Char that is not Following costs one of
 * StartLifeHitts. The last hit deactivates the parent object and sets the hitter's velocity to 0.3
 * times its impulse sum. Restart reactivates the parent and refills the hits.
 */
using UnityEngine;

public class DestroyObject : RestartObject
{

    private bool m_Active;
    public int StartLifeHitts;
    private int m_LifeHitts;
    private Char m_tempChar;


    void Start()
    {
        Begin();
        Run();
    }

    void Begin()
    {
        m_LifeHitts = StartLifeHitts;
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnCollisionEnter(Collision C)
    {
        // The assignment inside the condition relies on Unity's object-to-bool check, so
        // collisions without a Char fall through.
        if (m_tempChar = C.gameObject.GetComponent<Char>())
        {
            if (!m_tempChar.Following)
            {
                m_LifeHitts--;
                if (m_LifeHitts <= 0)
                {
                    ChangeActive(false);
                    C.rigidbody.velocity = C.impactForceSum * 0.3f;
                }

                else
                {
                    AnimationHandler();
                }
            }
        }
        else
        {

        }
    }
    void AnimationHandler()
    {
    }
    void ChangeActive(bool activeState)
    {
        gameObject.transform.parent.gameObject.SetActive(activeState);
        m_Active = activeState;
        m_LifeHitts = StartLifeHitts;
    }


    public override void Restart()
    {
        ChangeActive(true);
    }


}
