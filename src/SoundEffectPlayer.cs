/*
 * Plays named sound effects through a fixed pool of child AudioSources that Awake creates, using
 * the sources in turn. Each effect name maps to its index in SoundEffects. Each PlayEffect
 * overload picks a clip, either at random or by number, and Play loads it onto the next free slot.
 * Some overloads then override volume or pitch on that same source through m_PrevCounter. Awake
 * must run before any play call.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundEffectPlayer : MonoBehaviour {

    public List<SoundEffect> SoundEffects; 

    /// <summary>
    /// Pool size; if it is zero, m_Source stays empty and the first Play throws on its index.
    /// </summary>
    public int TotalAudioSourses;

    private Dictionary<string, int> m_soundEffects;
    private List<AudioSource> m_Source;
    private int i;
    private float m_Volume = 1f;
    private float m_Pitch = 1f;
    private bool m_Mute;
    private int m_SourceCounter = 0;
    private int m_PrevCounter = 0;

    private void Awake() {
        m_Source = new List<AudioSource>();
        i = 0;
        while (i < TotalAudioSourses) {
            AddAudioSource();
            ++i;
        }

        m_soundEffects = new Dictionary<string, int>();
        i = 0;
        while(i < SoundEffects.Count) {
            // Dictionary.Add throws on a repeated key, so every effect Name must be unique.
            m_soundEffects.Add(SoundEffects[i].Name,i);
            ++i;
        }

    }

    //Creats a AudioSourse
    private void AddAudioSource() {
        m_Source.Add(new GameObject("AudioSourceEffect").AddComponent("AudioSource").GetComponent<AudioSource>());
        // Each source gets its own GameObject, parented here so it follows this object.
        m_Source[m_Source.Count-1].transform.parent = transform;
    }

    public void PlayEffect(string Type ) {
        Play(GetClip(SoundEffects[m_soundEffects[Type]].Clips));
    }

    public void PlayEffect(string Type, int ClipNr) {
        Play(SoundEffects[m_soundEffects[Type]].Clips[ClipNr]);
    }

    public void PlayEffect(string Type, float Volume) {
        Play(GetClip(SoundEffects[m_soundEffects[Type]].Clips));
        // m_PrevCounter still points at the source Play just used, because Play has already moved
        // m_SourceCounter past it.
        m_Source[m_PrevCounter].volume = Volume;
    }

    public void PlayEffect(string Type, int ClipNr, float Volume) {
        Play(SoundEffects[m_soundEffects[Type]].Clips[ClipNr]);
        m_Source[m_PrevCounter].volume = Volume;
    }

    public void PlayEffect(string Type, int ClipNr, int Pitch) {
        Play(SoundEffects[m_soundEffects[Type]].Clips[ClipNr]);
        // Pitch is a percentage: 150 becomes 1.5 and 100 gives normal pitch.
        m_Source[m_PrevCounter].pitch = (Pitch*0.01f);
    }

    public void PlayEffect(string Type, int ClipNr, int Pitch, float Volume) {
        Play(SoundEffects[m_soundEffects[Type]].Clips[ClipNr]);
        m_Source[m_PrevCounter].pitch = (Pitch * 0.01f);
        m_Source[m_PrevCounter].volume = Volume;
    }

    private void Play(AudioClip Clip) {
        // Remember this slot before advancing, so the overloads can adjust the same source
        // afterwards.
        m_PrevCounter = m_SourceCounter;

        m_Source[m_SourceCounter].clip = Clip;
        m_Source[m_SourceCounter].volume = m_Volume;
        m_Source[m_SourceCounter].mute = m_Mute;
        m_Source[m_SourceCounter].pitch = m_Pitch;
        m_Source[m_SourceCounter].Play();

        m_SourceCounter ++;

        // Wraps to zero: with 3 sources, calls use slots 0, 1, 2, 0, so a fourth overlapping sound
        // cuts off the first.
        if(m_SourceCounter >= m_Source.Count) {
            m_SourceCounter = 0;
        }
    }

    private AudioClip GetClip(List<AudioClip> Clips) {
        // The integer Range excludes its maximum, giving an index from 0 to Count-1; an empty list
        // throws.
        return Clips[Random.Range(0,Clips.Count)];
    }

    /// <summary>
    /// Stores the flag for later plays and applies it at once to every existing source.
    /// </summary>
    public void SettMute(bool Mute) {
        this.m_Mute = Mute;
        i = 0;
        while (i < m_Source.Count) {
            m_Source[i].mute = Mute;
            ++i;
        }
    }

}
