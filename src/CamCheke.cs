/*
 * Shakes its object sideways. Run starts a burst in which, every TimmerBeten interval, a random
 * RandomSkakX offset moves the object and is tallied in Rong. When the burst ends, the tally is
 * added back, and after a random randomWhayt pause a new burst begins. Start registers the
 * component in GH.camChake.
 */
using UnityEngine;

public class CamCheke : MonoBehaviour {
	private float Timer;
	public Vector2 RandomSkakY;
    public Vector2 RandomSkakX=new Vector2(-2, 2);
    public Vector2 TimmerBeten=new Vector2(0.01f, 0.03f);

	private float Duration;
	public Vector2 DurationTimer=new Vector2(0.09f,0.13f);

	private float WhayTimer;
	public Vector2 randomWhayt;


    public Vector3 Rong = new Vector3();
    private float X = 0;
    private float Y = 0;

    void Start()
    {
        GH.camChake = this;
    }

    void Update()
    {
        if (Duration <= 0)
        {
            if (WhayTimer > 0)
            {
                WhayTimer -= Time.deltaTime;
                if (WhayTimer <= 0)
                    Duration = Random.Range(DurationTimer.x, DurationTimer.y);
            }
        }
        else
        {
            if (Timer > 0)
            {
                Timer -= Time.deltaTime;
                if (Timer <= 0)
                {
                    Timer = Random.Range(TimmerBeten.x, TimmerBeten.y);
                    X = Random.Range(RandomSkakX.x, RandomSkakX.y);
                    Y = 0;
                    Rong.x += X;
                    Rong.y -= Y;
                    // Moving left by X while Rong.x gains X lets the end step undo the shake:
                    // offsets 1.5 then -0.5 move x by -1 and leave Rong.x at 1.
                    transform.position += Vector3.left * X;
                    transform.position += Vector3.up * Y;
                }
            }
            Duration -= Time.deltaTime;
            if (Duration <= 0)
            {
                transform.position += Rong;
                Rong = Vector3.zero;
                WhayTimer = Random.Range(randomWhayt.x, randomWhayt.y);
            }
        }
    }

    public void Run()
    {
        Timer = Random.Range(TimmerBeten.x, TimmerBeten.y);
        Duration = Random.Range(DurationTimer.x, DurationTimer.y);


    }


}
