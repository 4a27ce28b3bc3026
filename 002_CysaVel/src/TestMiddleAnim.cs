/*
 * Plays a clip from a chosen time. Setting play, for instance in the Inspector, makes the next
 * Update seek animName's state to animStartTime and play it looping.
 */
using UnityEngine;

public class TestMiddleAnim : MonoBehaviour
{

    public Animation anim;
    public string animName;
    public float animStartTime;
    public bool play;

    // Use this for initialization

    void Start()
    {
        anim = GetComponent<Animation>();
        
    }

    // Update is called once per frame
    void Update()
    {
        if (play)
        {
            // play is cleared first, so each set triggers exactly one playback.
            play = false;
            AnimationClip clip = anim.GetClip(animName);
            AnimationState state = anim[animName];
            state.time = animStartTime;
            anim.wrapMode = WrapMode.Loop;
            anim.Play(animName);
        }
    }
}
