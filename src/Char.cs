/*
 * Moves and draws the player body. Each frame the separately spawned sprite is moved to the body's
 * position and the game pause is handled by freezing the rigidbody. After that the body runs in
 * one of two modes: it steers toward a drag target, or it falls under its own gravity, which grows
 * over time, with its speed clamped. While the body is held, DragPlayer calls Follow every frame,
 * and on release it calls Throw or ThrowWhitForce. These calls switch the shared flags m_follow
 * and m_DontDrag, change the rigidbody mass and set m_targetScale, which UpdateImg eases the
 * sprite toward. Awake registers the instance in WorldHelper.Player, and Start expects PlayerImg
 * to hold a sprite prefab.
 */
using UnityEngine;


public class Char : MonoBehaviour 
{
    /// <summary>
    /// While true, Follow refuses to grab and FollowUpdate forces a throw; the CantHold setter arms
    /// m_canHoldTimer for 0.05 s, and Update clears the flag when it runs out.
    /// </summary>
    private bool m_cantHold;
    private float m_canHoldTimer;
    public bool AxeCheld;
    public bool Test;

    /// <summary>
    /// Follow stores the world-space drag target here, but FollowUpdate reuses the field, first as
    /// a direction and then as the resulting velocity.
    /// </summary>
    private Vector3 m_followPos;

    public Triggers triggers;
    public tk2dSprite PlayerImg;
    public Vector2 MaxFlyForce;

    private DragPlayer m_dragPlayer;
    public PlayerPower playerPower;
    public KPartikle Fire;

    private bool m_imgdir;
    /// <summary>
    /// Every 0.1 s of free fall, GravSpeed is multiplied by Multiplay.
    /// </summary>
    float gravTimer = 0.1f;
    /// <summary>
    /// Its sign picks the sprite's facing in UpdateImg: negative flips it left, positive flips it
    /// back.
    /// </summary>
    private float DirFly;

    private bool GamePaused;
    private Vector3 savePauseVelocity;
    public Vector3 tempDir;
    void Awake()
    {
        WorldHelper.Player = this;
        Fire = GetComponent<KPartikle>();
        m_dragPlayer = GetComponent<DragPlayer>();
    }
    
	void Start () 
    {
        // Replaces the prefab reference with a new instance under the level, so the sprite is not
        // a child of the body and Update must copy the position every frame.
        PlayerImg = ((GameObject)GameObject.Instantiate(PlayerImg.gameObject)).GetComponent<tk2dSprite>();
        PlayerImg.transform.parent = WorldHelper.LoadLevel.transform;
        // Kept as the rest scale; throws and drags derive m_targetScale from it.
        StartScale = PlayerImg.scale;

        GravSpeed = StartGrav;
        Fire.SpawnPoint = PlayerImg.GetComponentInChildren<GetThisObjekt>().transform;
	}
    /// <summary>
    /// Gravity starts at StartGrav and grows by Multiplay every 0.1 s up to MaxGravSpeed; for
    /// example, StartGrav 1 and Multiplay 1.2 give about 2.49 after 0.5 s.
    /// </summary>
    public float Multiplay;
    public float StartGrav;
    public float GravSpeed;
    public float MaxGravSpeed;
    public float AirRistance = 0.01f;

    public void ResetGrav()
    {
        GravSpeed = StartGrav;
    }

    bool m_follow;
    Vector3 dm_followPos;
    
    float m_dis;

    public PlayerDragSettings DragSettings;
    bool m_DoneRotation;
    /// <summary>
    /// Velocity from the world that is applied while m_DontDrag is set; Update decays it toward
    /// zero.
    /// </summary>
    public Vector3 WorldEffecting;

    bool m_first;
	void Update () 
    {
        // Runs before the pause check, so the sprite keeps tracking the body while paused.
        PlayerImg.transform.position = transform.position;

        UpdateImg();

        if (WorldHelper.GamePaused)
        {
            // The local GamePaused flag makes the save and the kinematic switch happen once per
            // pause, and the restore happen once on resume.
            if (GamePaused == false)
            {
                GamePaused = true;
                savePauseVelocity = rigidbody.velocity;
                rigidbody.isKinematic = true;
            }
            return;
        }
        else if(GamePaused == true)
        {
            GamePaused = false;

            rigidbody.isKinematic = false;
            rigidbody.velocity = savePauseVelocity;
        }


        if (m_canHoldTimer > 0.0f)
        {
            m_canHoldTimer -= Time.deltaTime;
            if (m_canHoldTimer <= 0.0f)
            {
                m_cantHold = false;
            }
        }

        if (WorldEffecting.magnitude > 0)
        {
            WorldEffecting = Vector3.Lerp(WorldEffecting, Vector3.zero, Time.deltaTime * 5);
        }
        // GravUpdate returns early while following, so only FollowUpdate sets velocity in that
        // mode.
        GravUpdate();
        FollowUpdate();
	}
    public Vector3 tempForce;
    public void EndRestart()
    {
        Debug.Log("restart");
        m_dragPlayer.Dropp();
        m_follow = false;
        m_DontDrag = false;
    }
    /// <summary>
    /// Returns false and does nothing while AxeCheld is set. A held body is dropped and flung away
    /// from pos at speed 1000. Otherwise the velocity is reversed: below 250 it becomes -5v (100
    /// gives -500), and at 250 or above it becomes -v (300 gives -300).
    /// </summary>
    public bool AxeHitt(Vector3 pos)
    {
        if (AxeCheld)
        {
            return false;
        }
        WorldHelper.LoadLevel.SFP.PlayEffect("BumpHard", 0.7f);
        Camera.mainCamera.GetComponent<KSkaka>().SkakaNow(25);

        if (m_dragPlayer.Holding)
        {
            pos = transform.position - pos;
            pos.Normalize();
            m_dragPlayer.Dropp();

            rigidbody.velocity = pos * 1000;
            m_follow = false;
            m_DontDrag = false;
            Fire.Active = false;
        }
        else if (rigidbody.velocity.magnitude < 250)
        {
            rigidbody.velocity -= rigidbody.velocity * 6;
        }
        else
        {
            rigidbody.velocity -= rigidbody.velocity * 2;
        }

        return true;
    }
    /// <summary>
    /// Set by Follow when the pointer is within MinDragDis; while set, Rotate() leaves the sprite's
    /// rotation alone.
    /// </summary>
    bool MinDrag;
    public float ForceDegreseSpeed;
    float m_tempLerpValue;

    #region PlayerImgRunForPlayerFollow

    /// <summary>
    /// Aims the sprite at the drag target, turns it 90 degrees about y to face sideways, and tilts
    /// it 25 degrees toward the side of travel. Clearing m_DoneRotation lets FollowUpdate ease it
    /// back upright after the drag ends.
    /// </summary>
    void Rotate()
    {
        if (MinDrag == false)
        {
            tempDir = m_followPos - PlayerImg.transform.position;
            tempDir.Normalize();
            PlayerImg.transform.rotation = Quaternion.LookRotation(tempDir);

            DirFly = m_followPos.x - transform.position.x;
            if (DirFly <= 0)
            {
                PlayerImg.transform.Rotate(Vector3.up * 90);
                PlayerImg.transform.Rotate(Vector3.forward * 25);
            }
            else
            {
                PlayerImg.transform.Rotate(Vector3.down * 90);
                PlayerImg.transform.Rotate(-Vector3.forward * 25);
            }
            m_DoneRotation = false;
        }
    }
    /// <summary>
    /// Aims along the line from pos to the sprite, flattened to the z = 0 plane, with a 10 degree
    /// tilt. It also ends follow mode.
    /// </summary>
    public void Rotate(Vector3 pos)
    {
        m_follow = false;
        tempDir = PlayerImg.transform.position - pos;
        tempDir.z = 0;
        tempDir.Normalize();
        PlayerImg.transform.rotation = Quaternion.LookRotation(tempDir);

        DirFly = tempDir.x;
        if (DirFly >= 0)
        {
            PlayerImg.transform.Rotate(Vector3.up * 90);
            PlayerImg.transform.Rotate(Vector3.forward * -10);
        }
        else
        {
            PlayerImg.transform.Rotate(Vector3.down * 90);
            PlayerImg.transform.Rotate(-Vector3.forward * -10);
        }
    }
    #endregion


    void FollowUpdate()
    {

        #region SpecialPlayerImgForPlayerFollow
        // While following, the sprite re-aims every frame. On the first frame after following ends
        // it aims once more, then lerps toward the identity rotation at rate 3 until it is within
        // 10 degrees.
        if (m_follow)
        {
            Rotate();
            m_first = true;
        }
        else
        {
            if (m_first)
            {
                Rotate();
                m_first = false;
            }
            if (m_DoneRotation == false)
            {
                if (Quaternion.Angle(PlayerImg.transform.rotation, Quaternion.identity) < 10f)
                {
                    m_DoneRotation = true;
                }
                PlayerImg.transform.rotation = Quaternion.Lerp(PlayerImg.transform.rotation, Quaternion.identity, Time.deltaTime * 3f);
            }
        }
        #endregion

        // With m_DontDrag set, even outside follow mode, the body's velocity is replaced by
        // WorldEffecting, so it stays put except for outside pushes.
        if (m_follow == false || m_DontDrag == true)
        {
            if (m_DontDrag)
            {
                DirFly = m_followPos.x - transform.position.x;
                rigidbody.velocity = WorldEffecting;
            }
            return;
        }

        if (m_cantHold)
        {
            Throw();
            return;
        }
        // The velocity is the unit direction times the distance, capped at MaxDragDis, times
        // AddForceSpeed. With a max of 200, AddForceSpeed 5 and a target 300 away, the speed is
        // 1000. Within MinDragDis the velocity is zero.
        m_dis = Vector3.Distance(transform.position, m_followPos);
        if (m_dis > DragSettings.MinDragDis)
        {
            m_followPos = m_followPos - transform.position;
            m_followPos.Normalize();

            if (m_dis > DragSettings.MaxDragDis)
            {
                m_dis = DragSettings.MaxDragDis;
            }
        }
        else
        {
            m_followPos = Vector3.zero;
        }

        rigidbody.velocity = m_followPos * m_dis * DragSettings.AddForceSpeed;
        m_followPos = rigidbody.velocity;


        // Each axis is zeroed when it would push into a side whose trigger is touching something.
        if (m_followPos.y < 0)
        {
            if (triggers.Bottom.Triggerd)
            {
                m_followPos.y = 0;
            }
        }
        else if (m_followPos.y > 0)
        {
            if (triggers.Top.Triggerd)
            {
                m_followPos.y = 0;
            }
        }

        if (m_followPos.x < 0)
        {
            if (triggers.Left.Triggerd)
            {
                m_followPos.x = 0;
            }
        }
        else if (m_followPos.x > 0)
        {
            if (triggers.Right.Triggerd)
            {
                m_followPos.x = 0;
            }
        }
        rigidbody.velocity = m_followPos;
    }
    
    #region Force

    void GravUpdate()
    {
        if (m_follow)
        {
            return;
        }
        // Drag against horizontal motion; multiplying by mass makes the slowdown independent of
        // mass.
        rigidbody.AddForce(Vector3.left * rigidbody.velocity.x * AirRistance * Time.deltaTime * rigidbody.mass);

        CalcForce();

        // Setting Test from outside resets gravity once.
        if (Test)
        {
            ResetGrav();
            Test = false;
        }
        if (gravTimer > 0.0f)
        {
            gravTimer -= Time.deltaTime;
            if (gravTimer <= 0)
            {
                GravSpeed *= Multiplay;
                gravTimer = 0.1f;
            }
        }
        if (GravSpeed > MaxGravSpeed)
        {
            GravSpeed = MaxGravSpeed;
        }

        // Gravity applies only while the bottom sensor is clear; touching ground resets GravSpeed
        // to StartGrav.
        if (triggers.Bottom.Triggerd == false)
        {
            rigidbody.AddForce(Vector3.down * GravSpeed * Time.deltaTime * 10000 * rigidbody.mass);
        }
        else
        {
            GravSpeed = StartGrav;
        }
        temp = rigidbody.velocity;
        DirFly = temp.x;
    }

    /// <summary>
    /// Eases any velocity axis beyond MaxFlyForce back toward the limit by a lerp factor of
    /// ForceDegreseSpeed times deltaTime. Example: vx 1000, limit 600, factor 0.1 gives a lerp of
    /// 960 and a change of -40, so vx becomes 960; if vy is above 300, vy also drops by 12. The
    /// negative side reduces vy the same way.
    /// </summary>
    void CalcForce()
    {
        tempForce = rigidbody.velocity;

        if (tempForce.x > MaxFlyForce.x)
        {
            m_tempLerpValue = Mathf.Lerp(tempForce.x, MaxFlyForce.x, ForceDegreseSpeed * Time.deltaTime);
            m_tempLerpValue = m_tempLerpValue - tempForce.x;
            tempForce.x += m_tempLerpValue;
            if (tempForce.y > 300)
            {
                tempForce.y += m_tempLerpValue * 0.3f;
            }
        }
        else if (tempForce.x < -MaxFlyForce.x)
        {
            m_tempLerpValue = Mathf.Lerp(tempForce.x, -MaxFlyForce.x, ForceDegreseSpeed * Time.deltaTime);
            m_tempLerpValue = m_tempLerpValue - tempForce.x;
            tempForce.x += m_tempLerpValue;
            if (tempForce.y > 300)
            {
                tempForce.y -= m_tempLerpValue * 0.3f;
            }
        }
        if (tempForce.y > MaxFlyForce.y)
        {
            m_tempLerpValue = Mathf.Lerp(tempForce.y, MaxFlyForce.y, ForceDegreseSpeed * Time.deltaTime);
            m_tempLerpValue = m_tempLerpValue - tempForce.y;
            tempForce.y += m_tempLerpValue;
        }
        else if (tempForce.y < -MaxFlyForce.y)
        {
            m_tempLerpValue = Mathf.Lerp(tempForce.y, -MaxFlyForce.y, ForceDegreseSpeed * Time.deltaTime);
            m_tempLerpValue = m_tempLerpValue - tempForce.y;
            tempForce.y += m_tempLerpValue;
        }
        // The velocity is not written while the body is kinematic, such as during a pause.
        if (rigidbody.isKinematic == false)
        {
            rigidbody.velocity = tempForce;
        }
    }
    #endregion
    /// <summary>
    /// Scales the current velocity by ThrowPower and restores mass 1 after Follow's tiny mass.
    /// StartScale's x sign is matched to the sprite's current facing so the scale lerp does not
    /// cross zero.
    /// </summary>
    public void Throw()
    {
        m_follow = false;
        Fire.Active = false;
        rigidbody.velocity = rigidbody.velocity * DragSettings.ThrowPower;
        rigidbody.mass = 1;

        if (PlayerImg.scale.x < 0)
        {
            if (StartScale.x > 0)
            {
                StartScale.x = -StartScale.x;
            }
        }
        else
        {
            if (StartScale.x < 0)
            {
                StartScale.x = -StartScale.x;
            }
        }

        m_updateimg = true;
        m_targetScale = StartScale;
    }
    #region ForExitLevel
    public bool CantHold
    {
        get
        {
            return m_cantHold;
        }
        set
        {
            m_cantHold = value;
            if (value == true)
            {
                m_canHoldTimer = 0.05f;
            }
        }
    }
    
    /// <summary>
    /// Called from CharTriggerChake on each collision; snaps the sprite upright.
    /// </summary>
    public void Bounce()
    {
        PlayerImg.transform.rotation = Quaternion.identity;
    }
    #endregion

    bool m_DontDrag;
    /// <summary>
    /// Launch velocity = StartPower·dir + dir·(distance/MaxDragDis, at most
    /// 1)·ThrowPower·AddForceSpeed. Example: StartPower 300, ThrowPower 2, AddForceSpeed 5 and half
    /// the max distance give 305 along dir. Inside MinDragDis the body gets no launch and is held
    /// with m_follow and m_DontDrag set.
    /// </summary>
    public void ThrowWhitForce(Vector3 FollowPos)
    {
        m_follow = false;
        m_DontDrag = false;
        Fire.Active = false;
        m_dis = Vector3.Distance(transform.position, FollowPos);
        if (m_dis > DragSettings.MinDragDis)
        {
            FollowPos -= transform.position;
            FollowPos.Normalize();
            if (m_dis > DragSettings.MaxDragDis)
            {
                m_dis = DragSettings.MaxDragDis;
            }
            m_dis = m_dis / DragSettings.MaxDragDis;
        }
        else
        {
            m_follow = true;
            m_DontDrag = true;
            FollowPos = Vector3.zero;
        }

        rigidbody.velocity = DragSettings.StartPower * FollowPos + FollowPos * m_dis * DragSettings.ThrowPower * DragSettings.AddForceSpeed;
        rigidbody.mass = 1;

        if (PlayerImg.scale.x < 0)
        {
            if (StartScale.x > 0)
            {
                StartScale.x = -StartScale.x;
            }
        }
        else
        {
            if (StartScale.x < 0)
            {
                StartScale.x = -StartScale.x;
            }
        }

        m_updateimg = true;
        m_targetScale = StartScale;
    }

    Vector3 StartScale;

    Vector3 m_targetScale;

    /// <summary>
    /// Returns false while CantHold is set, and DragPlayer then ends the hold. On first grab the
    /// mass drops to 0.001. The sprite is stretched by 1 + min(dist/MaxDragDis, 1)·AddToDis, times
    /// ImgSize; for example, dist 100, max 200 and AddToDis 0.5 give 1.25× the rest scale.
    /// </summary>
    public bool Follow(Vector3 dir, bool cantFollow)
    {
        if (m_cantHold)
        {
            return false;
        }
        Fire.Active = false;
        if (m_follow == false)
        {
            rigidbody.mass = 0.001f;
            if (PlayerImg.scale.x < 0)
            {
                if (StartScale.x > 0)
                {
                    StartScale.x = -StartScale.x;
                }
            }
            else
            {
                if (StartScale.x < 0)
                {
                    StartScale.x = -StartScale.x;
                }
            }

            m_updateimg = true;
        }
        m_tempDis = KHelper.K2DDist(transform.position, dir);
        if (m_tempDis < DragSettings.MinDragDis)
        {
            MinDrag = true;
        }
        else
        {
            MinDrag = false;
        }


        m_tempDis = m_tempDis / DragSettings.MaxDragDis;
        if (m_tempDis > 1)
        {
            m_tempDis = 1;
        }
        m_tempDis *= DragSettings.AddToDis;
        m_tempDis++;

        m_targetScale = StartScale * m_tempDis * DragSettings.ImgSize;

        // Puts the target on the body's z, so the target and the body lie in the same plane.
        dir.z = transform.position.z;
        m_followPos = dir;
        m_follow = true;
        m_DontDrag = cantFollow;

        return true;
    }


    public Vector3 temp;
    bool m_updateimg;

    /// <summary>
    /// Before lerping at rate 3, the target's x sign is matched to the sprite's current sign so the
    /// easing never passes through zero. FlipX runs only when DirFly's sign disagrees with
    /// m_imgdir; a DirFly of zero changes nothing.
    /// </summary>
    public void UpdateImg()
    {
        if (m_updateimg)
        {
            if (PlayerImg.scale.x < 0)
            {
                if (m_targetScale.x > 0)
                {
                    m_targetScale.x = -m_targetScale.x;
                }
            }
            else if (PlayerImg.scale.x > 0)
            {
                if (m_targetScale.x < 0)
                {
                    m_targetScale.x = -m_targetScale.x;
                }
            }
            PlayerImg.scale = Vector3.Lerp(PlayerImg.scale, m_targetScale, Time.deltaTime * 3); 			
        }

        if (m_imgdir == false)
        {
            if (DirFly < 0)
            {
                m_imgdir = true;
                PlayerImg.FlipX();
            }
        }
        else
        {
            if (DirFly > 0)
            {
                m_imgdir = false;
                PlayerImg.FlipX();
            }
        }
    }



    float m_tempDis;

    #region Dragplayer
    public bool Following
    {
        get { return m_follow; }
        set { m_follow = value; }
    }

    public bool CantFollow
    {
        get { return m_DontDrag; }
        set { m_DontDrag = value; }
    }

    /// <summary>
    /// A separate freeze from the game pause, with its own saved velocity in PauseVelocity.
    /// </summary>
    public void PauseInAir(bool value)
    {
        if (value)
        {
            PauseVelocity = rigidbody.velocity;
            rigidbody.isKinematic = true;
        }
        else
        {
            rigidbody.isKinematic = false;
            rigidbody.velocity = PauseVelocity;
        }
    }

    public DragPlayer DragPlayer
    {
        get
        {
            return m_dragPlayer;
        }
    }

    Vector3 PauseVelocity;
    #endregion



    /// <summary>
    /// Returns motion, drag and pause state to their defaults. It does not reset gravity or the
    /// sprite scale.
    /// </summary>
    public void Restart()
    {
        m_follow = false;
        m_dragPlayer.Restart();
        WorldEffecting = Vector3.zero;
        rigidbody.isKinematic = false;
        rigidbody.velocity = Vector3.zero;
        savePauseVelocity = Vector3.zero;
        GamePaused = false;
        AxeCheld = false;
        m_DontDrag = false;
        playerPower.Restart();
    }
}
