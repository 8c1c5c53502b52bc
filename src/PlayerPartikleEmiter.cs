/*
 * Emits a trail of pooled particles around the player while the player is not following. Start
 * creates 80 particles parented to WorldHelper.PartikleHandler, which LoadLevelUp sets in Awake.
 * Each burst places particles at the Circkles points, taken in turn, plus a random offset. Bursts
 * shrink as m_stillAddTimer drains, and every particle in use runs each frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerPartikleEmiter : MonoBehaviour {

    public Char player;
    public List<GameObject> Circkles;
    public GameObject Img;
    List<Partikel> m_partikels;

    public float Speed;
    public float AddTimer = 0.01f;

    DragPlayer m_dragPlayer;

    int i = 0;

    public int Antal = 5;
    int CirckleOrder = 0;
    int PartikelOrder = 0;

    float m_timer;
    float m_stillAddTimer;
    public float MaxAddTimer = 15.0f;

    public float LifeTimer;
    Vector3 offcet;

    public Vector2 Offcet;

    public bool ThrowNowAdd;

    public Quaternion CurrentRotation;

	// Use this for initialization
	void Start () {

        m_dragPlayer = player.GetComponent<DragPlayer>();
        m_partikels = new List<Partikel>();
        for (i = 0; i < 80; i++) 
        {
            CreatePartikel();
        }

	}
	

    void CreatePartikel()
    {
        m_partikels.Add(new Partikel((GameObject)Instantiate(Img), WorldHelper.PartikleHandler));
    }

	// Update is called once per frame
    void Update() {

        // The emitter follows the player sprite's scale, enlarged 2.5 times.
        transform.localScale = player.PlayerImg.scale * 2.5f;

        if (!player.Following)
        {
            ThrowNowAdd = true;
            if (m_stillAddTimer > 0.0f)
            {
                // Drains at 20 per second, so with a MaxAddTimer of 15 emission stops after 0.75 s
                // of not following.
                m_stillAddTimer -= Time.deltaTime * 20.0f;
            }
        }
        else
        {
            ThrowNowAdd = false;
            m_stillAddTimer = MaxAddTimer;
        }

        transform.Rotate(Vector3.forward * Speed * Time.deltaTime);

        if (ThrowNowAdd && m_stillAddTimer > 0.0f)
        {
            if (m_timer <= 0.0f)
            {
                // Burst size scales with the remaining timer. With Antal at 5 and 7.5 of 15 left,
                // the count is (int)2.5, so 2 particles.
                for (i = 0; i < (int)(Antal * (m_stillAddTimer / MaxAddTimer)); i++)
                {
                    offcet.x = Random.Range(-Offcet.x, Offcet.x);
                    offcet.y = Random.Range(-Offcet.y, Offcet.y);

                    // Pool indices wrap, so once all 80 particles are taken, the oldest one is
                    // restarted.
                    m_partikels[PartikelOrder].Begin(Circkles[CirckleOrder].transform.position + offcet, LifeTimer);
                    CirckleOrder++;
                    PartikelOrder++;
                    if (CirckleOrder >= Circkles.Count)
                    {
                        CirckleOrder = 0;
                    }
                    if (PartikelOrder >= m_partikels.Count)
                    {
                        PartikelOrder = 0;
                    }
                }

                // A burst happens only while m_timer is at or below zero, so AddTimer sets the
                // time between bursts.
                m_timer += AddTimer;
            }
        }

        for (i = 0; i < m_partikels.Count; i++) 
        {
            if (m_partikels[i].Using)
            {
                m_partikels[i].Run();
            }
        }
        m_timer -= Time.deltaTime;
	}
}
