/*
 * When Calc is set, builds a level order from every list's levels. It uses a fixed random seed, so
 * each run gives the same order. Difficulty ramps up, with chances of duplicates and out-of-order
 * picks. The order is written into putItIn, then split into zones of 4 or 5 levels, each cloned
 * from Template and named StartIntNr plus "Level".
 */
using UnityEngine;
using System.Collections.Generic;

public class RandomLevels : MonoBehaviour {

    public LevelList[] lists;

    public List<LevelInfo> all;
    public List<LevelInfo> allsafe;

    public List<int> DifLevelOrder;
    public List<LevelInfo> m_levelInfoOrder;
    public bool Calc;

    int levelIndex;

    public int DublicateChanse;
    public int RandomOfChoseChanse;

    public int CurrentInt = 1;
    public int SaftyCount = 2000;
    public int m_saftycounter = 0;


    public LevelList putItIn;
    public LevelList Template;

    public LevelList Temp;
    int rand;
    public int StartIntNr;
    int Counter;
    List<LevelList> zones;
	// Use this for initialization
	void Start () 
    {

        if (!Calc)
        {
            return;
        }
        all = new List<LevelInfo>();
        m_levelInfoOrder = new List<LevelInfo>();

        for (int i = 0; i < lists.Length; i++)
        {
            for (int j = 0; j < lists[i].Levels.Count ; j++)
            {
                all.Add(lists[i].Levels[j]);
                // allsafe is appended to but never created here, so it must already exist.
                allsafe.Add(lists[i].Levels[j]);
            }
        }

        Random.seed = 25;
        while (all.Count > 0)
        {
            // CurrentInt rises by one on each pass where the first remaining level's Dif differs
            // from it. Only levels with Dif below CurrentInt + 2 are taken; at 1, that means Dif 1
            // and 2.
            if (all[0].Dif != CurrentInt)
            {
                CurrentInt++; ;
            }

            levelIndex = Random.Range(0, all.Count);

            if (all[levelIndex].Dif < CurrentInt + 2)
            {
                AddLevel(all[levelIndex]);
                all.RemoveAt(levelIndex);
            }

            // A duplicate is added without being removed, so the same level can appear twice in
            // the order.
            if (all.Count > 0 && Random.Range(0, 100) < DublicateChanse)
            {
                levelIndex = Random.Range(0, all.Count);
                AddLevel(all[levelIndex]);
            }

            if (all.Count > 0 && Random.Range(0, 100) < RandomOfChoseChanse)
            {
                levelIndex = Random.Range(0, all.Count);
                AddLevel(all[levelIndex]);
                all.RemoveAt(levelIndex);
            }

            m_saftycounter++;
            // SaftyCount caps the passes; any levels still in all after that are left out.
            if (m_saftycounter > SaftyCount)
            {
                break;
            }
        }
        if (putItIn != null)
        {
            putItIn.Levels = m_levelInfoOrder;
        }
        CreateLevelZone();
	}

    void CreateLevelZone()
    {
        zones = new List<LevelList>();
        while (Counter < m_levelInfoOrder.Count)
        {
                zones.Add(((GameObject)Instantiate(Template.gameObject)).GetComponent<LevelList>());
                zones[zones.Count - 1].gameObject.name = StartIntNr + "Level";
                zones[zones.Count - 1].Levels = new List<LevelInfo>();
                // The integer Random.Range excludes its maximum, so each zone draws 4 or 5.
                rand = Random.Range(4, 6);
                for (int j = 0; j < rand; j++)
                {
                    Counter++;
                    // The last zone can be short. With 12 levels and draws of 5, 5 and 4, the
                    // zones get 5, 5 and 2.
                    if (Counter > m_levelInfoOrder.Count)
                    {
                        break;
                    }
                    zones[zones.Count - 1].Levels.Add(m_levelInfoOrder[Counter - 1]);
                }
        StartIntNr++;
        }
    }

    void AddLevel(LevelInfo info)
    {
        DifLevelOrder.Add(info.Dif);
        m_levelInfoOrder.Add(info);
    }
	// Update is called once per frame
	void Update () {
	}
}
