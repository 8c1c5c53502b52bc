/*
 * Pans the map camera. Update calls MoveDir, which does nothing while KHelper.ButtonLayer is 25 or
 * 6. Pressing E eases the camera toward Steve. A press begun at ButtonLayer 0 drags the map, and
 * after release the camera glides a bit further. A hold longer than 0.35 s sets ButtonLayer to 30,
 * and releasing sets it back to 0. Every move is clamped to Bounds.
 */
using UnityEngine;

public class MapMovment : MonoBehaviour {

    public float MoveSpeed = 1.0f;
    public float LowSpeed = 1.0f;
    public float MaxDist = 2.0f;
    public float Multiplayer = 1.5f;

    public int MaxMagnitude;

    Vector3 m_mouseStartPos;
    Vector3 m_direction;
    float m_dist;
    Vector3 m_tempDirection;

    Vector3 m_pos;

    /// <summary>
    /// Bounds holds x min, x max, y min, y max in its x, y, z and w fields.
    /// </summary>
    public Vector4 Bounds;
    bool m_centerOnSteve = false;

    Vector3 m_targetPos;
    public GameObject Steve;

    Vector3 m_startPos;
    private Vector2 m_Size = new Vector2(900, 675);

    bool m_pressed = false;
    float m_timer = 0.0f;

    private Vector3 m_camStartPos;

	// Use this for initialization
    void Start()
    {
        m_camStartPos = this.transform.position;

        m_pos = transform.position;
        KHelper.CalcScreen(GetComponent<tk2dCamera>());
        m_targetPos = Steve.transform.position;
        // Subtracting half of the 900 by 675 view places Steve at its centre, so the camera
        // position is the view's lower-left corner. For example, Steve at (1000, 800) gives a
        // target of (550, 462.5).
        m_targetPos.x -= m_Size.x * 0.5f;
        m_targetPos.y -= m_Size.y * 0.5f;
        m_targetPos.z = m_pos.z;
        transform.position = m_pos = m_targetPos;

        m_pos.x = Mathf.Clamp(m_pos.x, Bounds.x, Bounds.y);
        m_pos.y = Mathf.Clamp(m_pos.y, Bounds.z, Bounds.w);
        transform.position = m_pos;
        
        // After the clamped centring, the camera is put back at its scene start position, which
        // also becomes the drag origin.
        this.transform.position = m_pos = m_camStartPos;

        m_startPos = this.transform.position;
    }
	
	// Update is called once per frame
    void Update()
    {
            MoveDir();
	}

    void MoveDir()
    {
        if (KHelper.ButtonLayer == 25 || KHelper.ButtonLayer == 6)
        {
            m_pressed = false;
            return;
        }

        if (Input.GetKeyDown(KeyCode.E))
        {
            m_centerOnSteve = true;
        }

        if (m_centerOnSteve)
        {
            m_targetPos = Steve.transform.position;
            m_targetPos.x -= m_Size.x * 0.5f;
            m_targetPos.y -= m_Size.y * 0.5f;
            m_targetPos.z = m_pos.z;

            // Using deltaTime as the Lerp factor covers a fixed fraction of the remaining gap each
            // frame, so the camera eases in and keeps following until a drag cancels it.
            m_pos = Vector3.Lerp(m_pos, m_targetPos, Time.deltaTime);
            m_pos.x = Mathf.Clamp(m_pos.x, Bounds.x, Bounds.y);
            m_pos.y = Mathf.Clamp(m_pos.y, Bounds.z, Bounds.w);
            transform.position = m_pos;

        }

        if (KHelper.ButtonLayer == 0)
        {
            if (Input.GetMouseButtonDown(0))
            {
                m_mouseStartPos = Input.mousePosition;

                m_startPos = this.transform.position;
                m_pos = transform.position;
                m_pressed = true;
            }
        }

        if (m_pressed && Input.GetMouseButton(0))
        {
            m_timer += Time.deltaTime;
            // A hold past 0.35 s claims ButtonLayer 30 for the drag; the release branch below
            // resets it to 0 whenever the timer had run.
            if (m_timer > 0.35f)
            {
                KHelper.ButtonLayer = 30;
            }
            // The offset is start minus current, so the map moves opposite the finger. With
            // Multiplayer at 1.5, a 100 px move to the right targets startPos.x minus 150.
            m_tempDirection = m_mouseStartPos - Input.mousePosition;
            m_tempDirection.z = 0.0f;
            if (m_centerOnSteve)
            {
                // While centring, drags up to 25 px are ignored; a longer drag cancels the
                // centring and pans.
                if (Vector3.Distance(m_mouseStartPos, Input.mousePosition) > 25.0f)
                {
                    m_centerOnSteve = false;
                }
                else
                {
                    return;
                }
            }

            m_pos = Vector3.Lerp(m_pos, m_startPos + m_tempDirection * Multiplayer, Time.deltaTime * 5.0f);
            m_pos.x = Mathf.Clamp(m_pos.x, Bounds.x, Bounds.y);
            m_pos.y = Mathf.Clamp(m_pos.y, Bounds.z, Bounds.w);
            transform.position = m_pos;
        }
        else
        {
            if (m_timer > 0.0f)
            {
                KHelper.ButtonLayer = 0;
            }
            m_timer = 0.0f;
            if (!m_centerOnSteve)
            {
                if (m_pressed)
                {
                    // After release, the camera keeps easing toward a target pushed further
                    // (Multiplayer + 0.2) at a slower rate, which gives the glide.
                    m_pos = Vector3.Lerp(m_pos, m_startPos + m_tempDirection * (Multiplayer + 0.2f), Time.deltaTime * 3.0f);
                    m_pos.x = Mathf.Clamp(m_pos.x, Bounds.x, Bounds.y);
                    m_pos.y = Mathf.Clamp(m_pos.y, Bounds.z, Bounds.w);
                    // The glide ends once the camera stops, also at a bound the target lies past.
                    if (m_pos == transform.position)
                    {
                        m_pressed = false;
                    }
                    transform.position = m_pos;
                }
            }
        }
    }

    void DragMovment()
    {
        if (Input.GetMouseButtonDown(0))
        {
            m_mouseStartPos = Input.mousePosition;
            m_centerOnSteve = false;
        }

        if (Input.GetMouseButton(0))
        {
            m_tempDirection = m_mouseStartPos - Input.mousePosition;

            // Drag speed grows with drag length up to MaxDist, and MoveTowards then decays it by
            // LowSpeed per second. Time.deltaTime enters both when the direction is built and when
            // it is applied.
            m_dist = Vector3.Distance(m_tempDirection, Vector3.zero);

            if (m_dist > MaxDist)
            {
                m_dist = MaxDist;
            }

            m_tempDirection.Normalize();
            m_direction = m_tempDirection * Time.deltaTime * m_dist * MoveSpeed;
            m_direction.z = 0.0f;
        }

        if (m_direction.magnitude > 0.0f)
        {
            m_direction = Vector3.MoveTowards(m_direction, Vector3.zero, Time.deltaTime * LowSpeed);
            m_pos += m_direction * Time.deltaTime;
            m_pos.x = Mathf.Clamp(m_pos.x, Bounds.x, Bounds.y);
            m_pos.y = Mathf.Clamp(m_pos.y, Bounds.z, Bounds.w);
            transform.position = m_pos;
        }
    }

    public bool CenterOnSteve
    {
        get
        {
            return m_centerOnSteve;
        }
        set
        {
            m_centerOnSteve = value;
        }
    }
}
