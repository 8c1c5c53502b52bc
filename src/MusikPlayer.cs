/*
 * Plays named songs on named music channels. Awake maps song and handler names to list indices and
 * creates each handler's sources, and Update ticks every handler each frame. PlaySong and
 * FeadToVolume look both up by name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MusikPlayer : MonoBehaviour 
{
	public List<MusikData> MusikList;
	public List<MusikHandlerData> MusikHandlersData;

	private Dictionary<String, int> m_MusikDict;
	private Dictionary<String, int> m_MusikDataDict;

	private MusikPlayerState m_currentState;
	private int i;

	public MusikSettings MusikStandardSettings;

	
	private void Awake()
	{
		m_MusikDict = new Dictionary<String, int>();
		m_MusikDataDict = new Dictionary<String, int>();
		for (i = 0; i < MusikList.Count; i++)
		{
			// A duplicate name makes Dictionary.Add throw; a name that is not listed makes
			// PlaySong throw.
			m_MusikDict.Add(MusikList[i].Name, i);
		}
		for (i = 0; i < MusikHandlersData.Count; i++)
		{
			m_MusikDataDict.Add(MusikHandlersData[i].Name, i);
			MusikHandlersData[i].Create(transform);
		}
	}

	private void Update()
	{
		for (i = 0; i < MusikHandlersData.Count; i++)
		{
			MusikHandlersData[i].Update();
		}
	}

	public void PlaySong(string Name, string MusikHolder, MusikPlayerState WhatState, bool Loop = true)
	{
		// The handler keeps this same object, so its volume changes write into
		// MusikStandardSettings.
		MusikHandlersData[m_MusikDataDict[MusikHolder]].Sett(MusikStandardSettings);
		MusikHandlersData[m_MusikDataDict[MusikHolder]].Play(MusikList[m_MusikDict[Name]].Clips, WhatState, Loop);
	}

	public void FeadToVolume(string MusikHolder, float Volume, float Speed)
	{
		MusikHandlersData[m_MusikDataDict[MusikHolder]].FeadToVolume(Volume, Speed);
	}
}


[System.Serializable]
public class MusikData
{
	public string Name;
	public AudioClip Clips;
}
