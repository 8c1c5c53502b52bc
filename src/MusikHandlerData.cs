/*
 * Runs one music channel over a pool of AudioSources that Create builds under a parent. Play
 * starts the new clip on the source picked by m_FreeSlot, so the other source still holds the
 * previous clip. Each frame, Update first moves the current source toward MaxVolume if a fade was
 * asked for. Then, until the chosen transition sets m_Done, it raises the current source and
 * lowers the other as the MusikPlayerState asks. Create must run first, since it builds the list
 * and replaces any settings given earlier.
 */
using System.Collections.Generic;
using UnityEngine;

//This list helps to  organize states
public enum MusikPlayerState{
    StopAndGo,
    CrossFeed,
    FeadInNew,
    DirectSwitch
}

[System.Serializable]
public class MusikHandlerData{
    public string Name;
    /// <summary>
    /// Create counts this down to zero, so a second Create adds no sources.
    /// </summary>
    public int TotalSoundSourse;

    private bool m_Active;
    /// <summary>
    /// Chooses the current source: false means index 0, true index 1, and every method reads it
    /// this way.
    /// </summary>
    private bool m_FreeSlot;
    private bool m_Done;
    private MusikSettings m_settings;
    private List<AudioSource> m_Source;
    private MusikPlayerState m_musikState;

    private AudioSource m_tempSource;

    // Variables to temporarly use between methods
    private int m_tempCounter = 0;
    private bool m_feadVolume;
    private float m_feadSpeed;

    //CreatesSource
    public void Create(Transform parent) {
        m_settings = new MusikSettings();
        m_Source = new List<AudioSource>();
        while (0 < TotalSoundSourse) {
            AddAudioSource(parent);
            TotalSoundSourse--;
        }
    }

    //Change settings 
    public void Sett(MusikSettings settings) {
        m_settings = settings;
    }

    //Fead to a new volume
    public void FeadToVolume(float Value, float Speed) {
        m_settings.MaxVolume = Value;
        m_feadSpeed = Speed;
        m_feadVolume = true;
    }

    public void Update() {
        if(m_feadVolume) {
            if(!m_FreeSlot) {
                m_tempSource = m_Source[0];
            } else { 
                m_tempSource = m_Source[1];
            }
            // The two checks stop the fade once the volume passes the target from either side;
            // from 0.2 toward 0.5 at Speed 1 with 0.02 s frames it takes about 15 frames.
            if(m_tempSource.volume < m_settings.MaxVolume) {
                m_tempSource.volume += Time.deltaTime * m_feadSpeed;
                if( m_tempSource.volume > m_settings.MaxVolume) {
                    m_feadVolume = false;
                }
            }
            if (m_tempSource.volume > m_settings.MaxVolume) {
                m_tempSource.volume -= Time.deltaTime * m_feadSpeed;
                if (m_tempSource.volume < m_settings.MaxVolume) {
                    m_feadVolume = false;
                }
            }
        }

        if (!m_Active) return;
        if (!m_Done) {
            if (m_musikState == MusikPlayerState.FeadInNew)
                FeadInNew();

            if(m_musikState == MusikPlayerState.CrossFeed)
                CrossFeed();

            if(m_musikState == MusikPlayerState.StopAndGo)
                StopAndGo();

            if(m_musikState == MusikPlayerState.DirectSwitch)
                DirectSwitch();
        }


    }

    private void FeadInNew() {
        if (!m_FreeSlot) {
            m_tempSource = m_Source[0];
        } else {
            m_tempSource = m_Source[1];
        }
        // FeedInTime is a rate in volume per second, not a duration: at 0.5, going from 0 past 0.8
        // takes about 1.6 seconds.
        m_tempSource.volume += Time.deltaTime * m_settings.FeedInTime;
        if (m_tempSource.volume > m_settings.MaxVolume) {
            m_Done = true;
        }
    }

    private void CrossFeed() {
        m_tempCounter = 0;
        if (!m_FreeSlot) {
            m_tempSource = m_Source[0];
        } else {
            m_tempSource = m_Source[1];
        }
        // Both sources move in the same frame, and the transition ends only once both reach their
        // targets in one call.
        m_tempSource.volume += Time.deltaTime * m_settings.FeedInTime;
        if (m_tempSource.volume >= m_settings.MaxVolume) {
            m_tempCounter ++;
        }

        if (!m_FreeSlot) {
            m_tempSource = m_Source[1];
        } else {
            m_tempSource = m_Source[0];
        }
        m_tempSource.volume -= Time.deltaTime * m_settings.FeedOutTime;
        if (m_tempSource.volume <= 0) {
            m_tempCounter ++;
        }
        if(m_tempCounter == 2) {
            m_Done = true;
        }
    }

    private void StopAndGo() {
        m_tempCounter = 0;
        if (!m_FreeSlot) {
            m_tempSource = m_Source[1];
        } else {
            m_tempSource = m_Source[0];
        }
        // The new source stays where it is until the old one reaches zero, because of the early
        // return.
        m_tempSource.volume -= Time.deltaTime * m_settings.FeedOutTime;
        if (m_tempSource.volume <= 0) {
            m_tempCounter++;
        } else {
            return;

        }

        if (!m_FreeSlot) {
            m_tempSource = m_Source[0];
        } else {
            m_tempSource = m_Source[1];
        }
        m_tempSource.volume += Time.deltaTime * m_settings.FeedInTime;
        if (m_tempSource.volume >= m_settings.MaxVolume) {
            m_tempCounter++;
        }
        if (m_tempCounter == 2) {
            m_Done = true;
        }
    }

    private void DirectSwitch() {
        if (!m_FreeSlot) {
            m_tempSource = m_Source[0];
        } else {
            m_tempSource = m_Source[1];
        }
        // Finishes in a single frame with no fading.
        m_tempSource.volume = m_settings.MaxVolume;

        if (!m_FreeSlot) {
            m_tempSource = m_Source[1];
        } else {
            m_tempSource = m_Source[0];
        }
        m_tempSource.volume = 0;

        m_Done = true;
    }

    public void ChangeVolume(float Volume) {
        m_settings.MaxVolume = Volume;
        if (!m_FreeSlot) {
            m_tempSource = m_Source[0];
        } else {
            m_tempSource = m_Source[1];
        }
        // Sets the volume at once, unlike FeadToVolume's gradual fade.
        m_tempSource.volume = Volume;
    }

    public void Play(AudioClip clip, MusikPlayerState State, bool Loop) {
        // Toggles between slots 0 and 1 only when there are two or more sources, so successive
        // clips alternate; with one source it stays false and index 0 is reused.
        m_FreeSlot = !m_FreeSlot && m_Source.Count > 1;
        if (!m_FreeSlot) {
            m_Source[0].clip = clip;
            m_Source[0].Play();
            m_Source[0].loop = Loop;
        } else {
            if (m_Source.Count > 1) {
                m_Source[1].clip = clip;
                m_Source[1].Play();
                m_Source[1].loop = Loop;
            } else {
                m_Source[0].clip = clip;
                m_Source[0].Play();
                m_Source[0].loop = Loop;
            }
        }
        m_musikState = State;
        m_Active = true;
        m_Done = false;
    }

    private void AddAudioSource(Transform parent) {
        m_Source.Add(new GameObject("AudioSourceMusik").AddComponent("AudioSource").GetComponent<AudioSource>());
        m_Source[m_Source.Count - 1].transform.parent = parent;
        // New sources start silent, so the first transition fades the first clip in from zero.
        m_Source[m_Source.Count - 1].volume = 0f;
    }
}

[System.Serializable]
public class MusikSettings{
    public float MaxVolume;
    public float FeedInTime;
    public float FeedOutTime;
}
