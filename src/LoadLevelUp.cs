/*
 * Registers its own game object as the shared particle parent and starts a fresh coin list in
 * Awake. Once LoadNextLevel sets the flag, each frame it moves both the current and next level
 * upward at m_upSpeed units per second.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoadLevelUp : MonoBehaviour {

    public List<LevelInfo> Levels;
    public LevelInfo CurrentLevel;
    public LevelInfo NextLevel;

    public float m_upSpeed;
    bool m_nextLevel;

	// Use this for initialization
    void Awake()
    {
        WorldHelper.PartikleHandler = this.gameObject;
        WorldHelper.Coins = new List<CointScript>();
    }

	void Start () {
	}

    void LoadNextLevel()
    {
        m_nextLevel = true;
    }
	
	// Update is called once per frame
	void Update () {
        if (m_nextLevel)
        {
            CurrentLevel.transform.position += Vector3.up * m_upSpeed * Time.deltaTime;
            NextLevel.transform.position += Vector3.up * m_upSpeed * Time.deltaTime;

        }
	}
}
