/*
 * A named group of audio clips, serializable so it can be edited in the Unity inspector.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SoundEffect {
    public string Name;
    public List<AudioClip> Clips;
}
