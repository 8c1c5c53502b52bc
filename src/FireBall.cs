/*
 * A one-shot aimed fire power. Run pauses the game and shows PowerSkylt. The first Update after
 * Run returns early, so input is read from the next frame on. Holding the mouse aims the sprite;
 * release spawns FireImg by the head, moving from the body toward the pointer, and unpauses. The
 * shot keeps its velocity until FireImg reports a collision.
 */
using UnityEngine;

public class FireBall : MonoBehaviour
{
    public OnCollisionEnters FireImg;

    Vector3 m_dir;
    bool m_fireActive;
    public float Speed;

    public AnimationPlay headPlay;

    public bool PowerActive;
    public GameObject PowerSkylt;

    bool JustActiveted;
    void Start()
    {
        FireImg = ((GameObject)Instantiate(FireImg.gameObject, Vector3.zero, Quaternion.identity)).GetComponent<OnCollisionEnters>();
        FireImg.gameObject.SetActive(false);
        PowerSkylt.SetActive(false);
    }

    public void Run()
    {
        PowerActive = true;
        WorldHelper.GamePaused = true;
        PowerSkylt.SetActive(true);
        JustActiveted = true;
    }

	void Update () 
    {
        if (PowerActive)
        {
            if (JustActiveted)
            {
                JustActiveted = false;
                return;
            }
            if (Input.GetMouseButton(0))
            {

                GetComponent<Char>().Rotate(KHelper.GetMousePos(Input.mousePosition));
                PowerSkylt.SetActive(false);
            }

            if (Input.GetMouseButtonUp(0))
            {
                if (headPlay == null)
                {
                    headPlay = GetComponent<Char>().PlayerImg.GetComponentInChildren<AnimationPlay>();
                }
                FireImg.gameObject.SetActive(true);
                // Subtracting Vector3.down places the shot one unit above the head.
                FireImg.transform.position = headPlay.transform.position - Vector3.down;
                m_dir = KHelper.GetMousePos(Input.mousePosition) - transform.position;
                m_dir.z = 0;
                m_dir.Normalize();
                m_fireActive = true;
                // Clears any latch left from an earlier shot, so the check below does not end the
                // new one at once.
                FireImg.Triggerd = false;
                FireImg.TriggerTimer = 0;

                headPlay.PlayID(4);

                PowerActive = false;
                WorldHelper.GamePaused = false;
            }
        }

        if (m_fireActive)
        {
            FireImg.rigidbody.velocity = m_dir * Speed;
        }
        if (FireImg.Triggerd)
        {
            m_fireActive = false;
            FireImg.gameObject.SetActive(false);
        }
	}
}
