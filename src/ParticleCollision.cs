/*
 * When this object's particles hit a collider, it reads that hit's collision events and calls
 * Extinguish on every ExtinguishableFire found on a struck collider.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParticleCollision : MonoBehaviour
{
    ParticleSystem m_ParticleSystem;
    List<ParticleCollisionEvent> m_CollisionEvents = new List<ParticleCollisionEvent>();


    void Start()
    {
        m_ParticleSystem = GetComponent<ParticleSystem>();
    }

    void OnParticleCollision(GameObject other)
    {
        // The list is reused between calls; GetCollisionEvents fills it and returns how many
        // entries are valid.
        int eventCount = m_ParticleSystem.GetCollisionEvents(other, m_CollisionEvents);
        for (int i = 0; i < eventCount; i++)
        {
            ExtinguishableFire fire = m_CollisionEvents[i].colliderComponent.GetComponent<ExtinguishableFire>();
            if (fire != null)
            {
                fire.Extinguish();
            }
        }
    }
}
