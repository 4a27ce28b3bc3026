/*
 * Pairs one pooled AudioSource with the id and name of its latest sound, and a flag held while its
 * clip loads.
 */
using UnityEngine;

public class AudioSourceAttri {
    public AudioSource m_source; // 音源
    public int m_curAudioId; // 声音id
    public string m_audioName; // 声音名称
    public bool loading;
}
