/*
 * Restarts the object's effect from a chosen time. When play is set, the next Update toggles the
 * object off and on, then sets each child particle system's time to animStartTime.
 */
using UnityEngine;

public class TestParticleMiddle : MonoBehaviour {

    public ParticleSystem[] pss;

    public Animator[] ars;
    public float animStartTime;
    public bool play;

	// Use this for initialization
	void Start () {
        // Components are gathered once at Start, so children added later are not included.
        pss = GetComponentsInChildren<ParticleSystem>();
        ars = GetComponentsInChildren<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
        if (play)
        {
            play = false;
            // Deactivating then reactivating runs the disable/enable cycle before the particle
            // times are set.
            gameObject.SetActive(false);
            gameObject.SetActive(true);
            foreach (ParticleSystem ps in pss)
            {
                ps.time = animStartTime;
            }

            foreach (Animator ani in ars)
            {
            }
        }
	}


    void OnEnbale()
    {
        
    }

}
