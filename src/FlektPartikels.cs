/*
 * Emits pooled particles from randomly chosen circle objects while On is set, and keeps emitting
 * at a fading rate for a short time after it clears. Start fills a pool of 60 particles. Update
 * decides how many to start this frame, reuses pool slots in turn so the oldest are overwritten,
 * and advances every particle in use.
 */
using System.Collections.Generic;
using UnityEngine;

public class FlektPartikels : MonoBehaviour
{

    public List<GameObject> Circkles;
    public float AddTimer = 0.01f;
    public int Antal = 5;

    public GameObject Img;

    private List<Partikel> m_partikels;

    public float Speed;

    private int i;
    // Use this for initialization
    void Start()
    {
        m_partikels = new List<Partikel>();
        for (i = 0; i < 60; i++)
        {
            CreatePartikel();
        }
        m_dir = transform.up;
    }
    public bool On;

    private int CirckleOrder;
    private int PartikelOrder;
    private float m_timer;

    private float m_stillAddTimer;
    public float MaxAddTimer = 15;
    public float LifeTimer;

    private Vector3 offcet;
    public Vector2 Offcet;

    public bool ThrowNowAdd;

    private void CreatePartikel()
    {
        m_partikels.Add(new Partikel((GameObject)Instantiate(Img), transform.parent.gameObject));
    }

    public Quaternion CurrentRotation;
    private Vector3 m_dir;

    // Update is called once per frame
    void Update()
    {
        if (On)
        {
            m_stillAddTimer = MaxAddTimer;
        }
        else
        {
            if (m_stillAddTimer > 0)
            {
                // This decays at 20 per second, so with MaxAddTimer at 15 emission tapers off over
                // 0.75 seconds.
                m_stillAddTimer -= Time.deltaTime*20;
            }
        }

        if (m_stillAddTimer > 0 && m_timer <= 0)
        {
            // The count scales with the remaining fade: Antal 5 at half the fade gives (int)2.5,
            // so 2 particles.
            for (i = 0; i < (int)(Antal * (m_stillAddTimer / MaxAddTimer)); i++)
            {
                offcet.x = Random.Range(-Offcet.x, Offcet.x);
                offcet.y = Random.Range(-Offcet.y, Offcet.y);

                m_partikels[PartikelOrder].Begin((Circkles[Random.Range(0, Circkles.Count)].transform.position + offcet), LifeTimer, Speed, m_dir);
                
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
            // m_timer works as an accumulator: each burst adds AddTimer and every frame subtracts
            // deltaTime, so there is at most one burst per frame.
            m_timer += AddTimer;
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
