/*
 * A fire that water puts out: Extinguish stops its fire particle system.
 */
using UnityEngine;

public class ExtinguishableFire : MonoBehaviour
{
    public ParticleSystem m_FireParticleSystem;


    public void Extinguish()
    {
        m_FireParticleSystem.Stop();
    }
}
