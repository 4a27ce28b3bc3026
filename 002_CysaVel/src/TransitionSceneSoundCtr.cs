/*
 * Mutes background music through AudioManager while this object is enabled and plays the attached
 * AudioSource clip, then restores the music and stops the clip when the object is disabled.
 */
using UnityEngine;
using CysaVel;

[RequireComponent(typeof(AudioSource))]
public class TransitionSceneSoundCtr : MonoBehaviour 
{
    AudioSource audio = null;
    void OnEnable()
    {
        
        if (null == audio)
        {
            audio = GetComponent<AudioSource>();
        }
        AudioManager.Inst.SetBGMEnable(false);

        if (null != audio.clip)
        {
            audio.Play();
        }
    }
    void OnDisable()
    {
        AudioManager.Inst.SetBGMEnable(true);
        if (null != audio && null != audio.clip && audio.isPlaying)
        {
            audio.Stop();
        }
    }
}
