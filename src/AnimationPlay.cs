/*
 * Plays idle clips on a tk2d animated sprite at random times. Update counts m_timer down, and when
 * it runs out it picks a random Clips entry, plays it with that entry's percent chance, and draws
 * a new delay from RandomTimer. Setting Run from outside plays RunID on the next frame and
 * restarts the delay.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimationPlay : MonoBehaviour 
{
    public Vector2 RandomTimer;
    private float m_timer;
    private tk2dAnimatedSprite m_animation;

    //Chances for a blink or something
    public List<ClipInfo> Clips;
    private ClipInfo tempInfo;

    public bool Run;
    public int RunID;
	// Use this for initialization
	void Start() 
    {
        m_timer = Random.Range(RandomTimer.x, RandomTimer.y);

        m_animation = GetComponent<tk2dAnimatedSprite>();
	}

    public void PlayID(int ID)
    {
        m_animation.Play(ID);
        Run = false;
    }
	
	// Counts Down and stuff
	void Update ()
	{
        if (Run)
        {
            Run = false;
            PlayID(RunID);
            m_timer = Random.Range(RandomTimer.x, RandomTimer.y );
        }
        if (m_timer > 0)
        {
            m_timer -= Time.deltaTime;
            if (m_timer <= 0)
            {
                tempInfo = Clips[Random.Range(0, Clips.Count)];
                // The int Random.Range leaves out its top value, so the roll is 0 to 99. A Chanse
                // of 100 always plays and 0 never does.
                if (Random.Range(0,100) < tempInfo.Chanse)
                m_animation.Play(tempInfo.ID);

                m_timer = Random.Range(RandomTimer.x, RandomTimer.y);
            }
        }
	}
}

[System.Serializable]
public class ClipInfo
{
    public float Chanse;
    public string clipName;
    public int ID;
}
