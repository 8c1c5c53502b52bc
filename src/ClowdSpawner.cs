/*
 * Keeps a fixed pool of hidden cloud sprites under this object and reuses them as drifting clouds.
 * Start builds the pool and launches StartClowds of them at random points across the span. Update
 * moves each active cloud and hides it once it passes StartEndPos.y, and a countdown lets one
 * hidden cloud at a time be relaunched from StartEndPos.x.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClowdSpawner : MonoBehaviour {

    public List<tk2dSprite> ClowdImgs;

    public float MaxClowds;
    public float StartClowds;
    public Vector2 RangeRandomSpawn;
    public Vector2 StartEndPos;
    public Vector2 RandomYValue;
    public Vector2 RandomSpeedValue;
    public float ZValue;

    private List<Cloud> m_clowds;

    private bool m_needNewCloud;
    private float m_newCloudTimer;

    private int i;

    private Vector3 tempPos;
	// Use this for initialization
	void Start () {
        m_clowds = new List<Cloud>();
        // MaxClowds is a float counted down to zero, so a fractional value rounds up: 2.5 runs the
        // loop at 2.5, 1.5 and 0.5 and makes three clouds.
        while(MaxClowds > 0)
        {
            CreateClowds();
            MaxClowds--;
        }
        StartIngClowds();
	}
    void StartIngClowds()
    {
        float speed = 0;
        // Clouds are taken from the front of the pool in order, and each gets a random x between
        // the start and end positions rather than the start edge used by StartCloud.
        i = 0;
        while (StartClowds > 0)
        {
            speed = Random.Range(RandomSpeedValue.x, RandomSpeedValue.y);
            tempPos.x = Random.Range(StartEndPos.x,StartEndPos.y);
            tempPos.y = Random.Range(RandomYValue.x, RandomYValue.y);
            tempPos.z = ZValue;
            m_clowds[i].Run(tempPos, speed);
            i++;
            StartClowds--;
        }
    }

    void CreateClowds()
    {
        m_clowds.Add(new Cloud());
        m_clowds[m_clowds.Count - 1].Sett((GameObject)Instantiate(ClowdImgs[Random.Range(0,ClowdImgs.Count)].gameObject),transform);
    }

	// Update is called once per frame
	void Update () {
        for (i = 0; i < m_clowds.Count; i++)
        {
            if (m_clowds[i].Active)
            {
                m_clowds[i].Update();
                if (m_clowds[i].obj.transform.localPosition.x > StartEndPos.y)
                {
                    m_clowds[i].End();
                }
            }
            else
            {
                // The first hidden cloud found consumes the flag, so each timer expiry relaunches
                // at most one cloud; if none is hidden, the flag stays set until one ends.
                if (m_needNewCloud)
                {
                    StartCloud(i);
                    m_needNewCloud = false;
                }
            }
        }
        // The timer starts at zero, so the first frame already sets the flag and draws the first
        // interval from RangeRandomSpawn.
        if (m_newCloudTimer >= 0)
        {
            m_newCloudTimer -= Time.deltaTime;
            if (m_newCloudTimer < 0)
            {
                    m_needNewCloud = true;
                    m_newCloudTimer = Random.Range(RangeRandomSpawn.x, RangeRandomSpawn.y);
            }

        }
	}
    void StartCloud(int p)
    {
        
        tempPos.x = StartEndPos.x;
        tempPos.y = Random.Range(RandomYValue.x, RandomYValue.y);
        tempPos.z = ZValue;
        m_clowds[p].Run(tempPos , Random.Range(RandomSpeedValue.x, RandomSpeedValue.y));

    }
}
public class Cloud
{
    public GameObject obj;
    public bool Active;
    public float Speed;
    public Cloud()
    {

    }
    public void Sett(GameObject O,Transform parent)
    {
        obj = O;
        obj.transform.parent = parent;
        Active = false;
        obj.renderer.enabled = false;
    }

    public void Run(Vector3 StartPos,float speed)
    {
        Speed = speed;
        obj.transform.localPosition = StartPos;
        Active = true;
        obj.renderer.enabled = true;
    }
    public void Update()
    {
        // Subtracting Vector3.left moves the cloud toward +x at Speed units per second in world
        // space, while the end check in ClowdSpawner reads the local x.
        obj.transform.position -= Vector3.left * Time.deltaTime * Speed;

    }
    public void End()
    {
        Active = false;
        obj.renderer.enabled = false;
    }
}
