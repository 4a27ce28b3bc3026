/*
 * On enable, visits each direct child transform but does nothing with it.
 */
using UnityEngine;

public class ParticleRestart : MonoBehaviour
{
    void OnEnable()
    {
        foreach (Transform child in transform)
        {
        }
    }
}
