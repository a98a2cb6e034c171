/*
 * Keeps one queue of inactive prefab copies per pool entry; Awake fills each queue with adet
 * copies, GetPoolObject takes and activates one, and SetPoolObjects deactivates and returns one.
 * Indices select the pool, so Awake must have run before any request.
 */
using System.Collections.Generic;
using UnityEngine;

public class Objectpooling : MonoSingilton<Objectpooling>
{
    [SerializeField]
    public Pool[] pools;

    [System.Serializable]
    public struct Pool
    {
        /// <summary>
        /// Holds only inactive objects waiting to be handed out; it is created in Awake, not by
        /// serialization.
        /// </summary>
        public Queue<GameObject> pooleObjects;
        public GameObject prefab;
        public int adet;
    }

    private void Awake()
    {
        for (int i = 0; i < pools.Length; i++)
        {
            pools[i].pooleObjects = new Queue<GameObject>();
            for (int q = 0; q < pools[i].adet; q++)
            {
                GameObject clone = Instantiate(pools[i].prefab);
                clone.SetActive(false);
                pools[i].pooleObjects.Enqueue(clone);
            }
        }
    }

    public GameObject GetPoolObject(int objecttype)
    {
        // An index past the end yields null instead of an exception.
        if (objecttype >= pools.Length)
        {
            return null;
        }
        // An empty pool grows by five fresh copies before dequeuing.
        if (pools[objecttype].pooleObjects.Count <= 0)
        {
            AddsizePool(5f, objecttype);
        }
        GameObject nesne = pools[objecttype].pooleObjects.Dequeue();
        nesne.SetActive(true);
        return nesne;
    }

    public void SetPoolObjects(GameObject poolGameObject, int objecttype)
    {
        if (objecttype >= pools.Length)
        {
            return;
        }
        pools[objecttype].pooleObjects.Enqueue(poolGameObject);
        poolGameObject.SetActive(false);
    }

    public void AddsizePool(float amount, int objecttype)
    {
        // The float count works with the int loop, so 5f makes five copies.
        for (int i = 0; i < amount; i++)
        {
            GameObject clone = Instantiate(pools[objecttype].prefab);
            clone.SetActive(false);
            pools[objecttype].pooleObjects.Enqueue(clone);
        }
    }
}
