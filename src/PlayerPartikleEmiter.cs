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
    int OrderTimer = 0;
    int KarinOrder = 0;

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
        GameObject OldImg = (GameObject)Instantiate(Img);
        m_partikels.Add(new Partikel(OldImg, WorldHelper.PartikleHandler));
    }

	// Update is called once per frame
    void Update() {

        transform.localScale = player.PlayerImg.scale * 2.5f;

        if (!player.Following)
        {
            ThrowNowAdd = true;
            if (m_stillAddTimer > 0.0f)
            {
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
                for (i = 0; i < (int)(Antal * (m_stillAddTimer / MaxAddTimer)); i++)
                {
                    offcet.x = Random.Range(-Offcet.x, Offcet.x);
                    offcet.y = Random.Range(-Offcet.y, Offcet.y);

                    m_partikels[KarinOrder].Begin(Circkles[OrderTimer].transform.position + offcet, LifeTimer);
                    OrderTimer++;
                    KarinOrder++;
                    if (OrderTimer >= Circkles.Count)
                    {
                        OrderTimer = 0;
                    }
                    if (KarinOrder >= m_partikels.Count)
                    {
                        KarinOrder = 0;
                    }
                }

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
