/*
 * Turns mouse input into dragging the player. A press opens a PressTimer window in which the
 * pointer is tested each frame against a box around the body. A hit starts holding, shows dragImg
 * and counts a throw. While holding, Char.Follow is called each frame and the drag graphic is
 * aimed and stretched. Release calls Throw or ThrowWhitForce depending on CantDrag.
 */
using UnityEngine;

public class DragPlayer : MonoBehaviour
{
    bool m_holding = false;
    Char m_char;
    public float HoldingDisX = 75;
    public float HoldingDisY = 50;
    Vector3 m_offcet;
    public float PressTimer;
    float m_pressedTimer;
    public bool CantDrag = true;

    public Camera cam;
    
    void Start()
    {
        m_holding = false;
        m_char = GetComponent<Char>();
    }

    float TempCheck;
    Vector3 m_mousePressPos;

    /// <summary>
    /// Box test: true only when |dx| ≤ HoldingDisX and |dy| ≤ HoldingDisY. With the defaults 75 and
    /// 50 and the body at the origin, (60,40) hits and (80,0) misses.
    /// </summary>
    bool CheckDisToChar(Vector3 posChar, Vector3 mousePos)
    {
        TempCheck = posChar.x - mousePos.x;
        if (TempCheck < 0)
        {
            TempCheck = -TempCheck;
        }
        if (TempCheck > HoldingDisX)
        {
            return false;
        }
        TempCheck = posChar.y - mousePos.y;
        if (TempCheck < 0)
        {
            TempCheck = -TempCheck;
        }
        if (TempCheck > HoldingDisY)
        {
            return false;
        }
        return true;
    }

    public GameObject TempDrag;
    public tk2dSprite dragImg;

    Vector3 temp;
    public bool NoOffcet;
    float Dis;
    public float MaxDis;
    void Update()
    {
        if (WorldHelper.GamePaused)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            m_pressedTimer = PressTimer;
        }
        if (!m_holding && !m_char.CantHold && m_pressedTimer > 0)
        {
            
            
            m_mousePressPos = KHelper.GetMousePos(Input.mousePosition) + cam.transform.position;
            m_pressedTimer -= Time.deltaTime;
            if (CheckDisToChar(transform.position, m_mousePressPos))
            {                
                m_holding = true;
                // Keeps the grab point's offset from the body so the body does not jump to the
                // pointer; NoOffcet zeroes it.
                m_offcet = transform.position - m_mousePressPos;
                m_pressedTimer = 0;
                dragImg.renderer.enabled = true;
                WorldHelper.LoadLevel.Throws++;
            }
            // Releasing before a hit closes the grab window.
            if (Input.GetMouseButtonUp(0))
            {
                m_pressedTimer = 0;
            }
        }

        if (m_holding)
        {
            if (NoOffcet)
            {
                m_offcet = Vector3.zero;
            }
            if (rigidbody.IsSleeping())
            {
                rigidbody.WakeUp();
            }
            m_mousePressPos = KHelper.GetMousePos(Input.mousePosition + m_offcet) + cam.transform.position;

            temp = transform.position - m_mousePressPos;
            Dis = KHelper.K2DDist(transform.position, m_mousePressPos);
            if (Dis > MaxDis)
            {
                Dis = MaxDis;
            }

            temp.Normalize();
            temp.z = 0;
            TempDrag.transform.rotation = Quaternion.LookRotation(temp);
            // forward points from the pointer toward the body, so this puts the drag graphic
            // halfway between them, at depth 20.
            temp = transform.position - TempDrag.transform.forward * Dis * 0.5f;
            temp.z = 20;


            TempDrag.transform.position = temp;
            temp.x = 1;
            temp.z = 1;
            // Stretch grows with distance; Dis 200 gives a y scale of 5.
            temp.y = Dis * 0.025f;

            dragImg.scale = temp;


            if (m_char.Follow(m_mousePressPos, CantDrag) == false)
            {
                m_holding = false;
            }
            if (Input.GetMouseButtonUp(0))
            {
                // With CantDrag false the current velocity is scaled; with it true the body
                // launches from the pointer vector.
                if (CantDrag == false)
                {
                    m_char.Throw();
                }
                else
                {
                    m_char.ThrowWhitForce(m_mousePressPos);
                }
                m_holding = false;
                m_pressedTimer = 0;
                dragImg.renderer.enabled = false;
            }
        }
    }

    public bool Holding
    {
        get { return m_holding; }
        set { m_holding = value; }
    }
    /// <summary>
    /// Unlike Restart, this also hides dragImg.
    /// </summary>
    public void Dropp()
    {
        m_holding = false;
        m_pressedTimer = 0;
        dragImg.renderer.enabled = false;
    }
    public void Restart()
    {
        m_holding = false;
        m_pressedTimer = 0;
    }

    public Vector3 MousePressPos
    {
        get
        {
            return m_mousePressPos;
        }
        set
        {
            m_mousePressPos = value;
        }
    }
}
