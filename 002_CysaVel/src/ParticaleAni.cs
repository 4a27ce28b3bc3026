/*
 * Collects the ParticleSystem on this object and on its direct children in Awake. When
 * IsTimeScaleInfluenced is false, Update advances them by hand with unscaled time, so they keep
 * playing whatever the time scale. OnEnable and Start both reset the flag to true, so callers must
 * set it to false after the object is enabled.
 */
using System.Collections.Generic;
using UnityEngine;

//粒子动画控制组件，可调节粒子动画是否受TimeScale影响
public class ParticaleAni : MonoBehaviour {

    private List<ParticleSystem> particleList;
    private bool isTimeScaleInfluenced = true;
    public bool IsTimeScaleInfluenced
    {
        get
        {
            return this.isTimeScaleInfluenced;
        }
        set
        {
            if (this.isTimeScaleInfluenced != value)
            {
                this.isTimeScaleInfluenced = value;
            }
        }
    }

    void Awake()
    {
        particleList = new List<ParticleSystem>();
        //check self
        ParticleSystem particle = this.gameObject.GetComponent<ParticleSystem>();
        if (particle != null)
        {
            particleList.Add(particle);
        }

        //check child
        foreach (Transform child in this.transform)
        {
            ParticleSystem particleComponent = child.GetComponent<ParticleSystem>();
            if (particleComponent != null)
            {
                particleList.Add(child.GetComponent<ParticleSystem>());
            }
        }
    }

    void OnEnable()
    {
        this.IsTimeScaleInfluenced = true;
    }

    void Start()
    {
        this.IsTimeScaleInfluenced = true;
    }

    void Update()
    {
        if (!this.IsTimeScaleInfluenced && particleList != null && particleList.Count > 0)
        {
            for (int i = 0; i < particleList.Count; i++)
            {
                // If this object has its own ParticleSystem, it sits at index 0 and only it is
                // simulated; Simulate with children set to true advances the child systems along
                // with it. Otherwise each child system is simulated separately.
                if (particleList[i] != null && (i == 0 || particleList[0] == null || particleList[0].transform != this.transform))
                {
                    particleList[i].Simulate(Time.unscaledDeltaTime, true, false);
                }
            }
        }
    }
}
