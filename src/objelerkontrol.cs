/*
 * Hands out pooled casings and bullets from Objectpooling (pool 0 for casings, 1 for bullets) and
 * keeps each in a queue, so the removal methods return the oldest one handed out to its pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class objelerkontrol : MonoBehaviour
{
    public Queue<GameObject> Kovans = new Queue<GameObject>();
    public Queue<GameObject> Mermis = new Queue<GameObject>();
    public GameObject kovannoktasi;
    public GameObject[] merminoktasi;

    public void yokEt()
    {
        // Does nothing when no casing is out.
        if (Kovans.Count == 0)
            return;
        GameObject nesne = Kovans.Dequeue();
        MonoSingilton<Objectpooling>.Instance.SetPoolObjects(nesne, 0);
    }
    public void yokEtMermi()
    {
        if (Mermis.Count <= 0)
            return;
        GameObject nesne = Mermis.Dequeue();
        MonoSingilton<Objectpooling>.Instance.SetPoolObjects(nesne, 1);
    }

    public void KovanCikar()
    {

        // GetPoolObject returns null for an index past the pool array, which would fail here.
        GameObject gnesne = MonoSingilton<Objectpooling>.Instance.GetPoolObject(0);
        gnesne.transform.position = kovannoktasi.transform.position;
        gnesne.transform.rotation = kovannoktasi.transform.rotation;
        Kovans.Enqueue(gnesne);

    }
    public void MermiCikar()
    {
        GameObject gnesne = MonoSingilton<Objectpooling>.Instance.GetPoolObject(1);
        gnesne.transform.position = merminoktasi[0].transform.position;
        gnesne.transform.rotation = merminoktasi[0].transform.rotation;
        // Sets the velocity directly, so the bullet leaves at 500 units per second along the spawn
        // point's forward axis.
        gnesne.GetComponent<Rigidbody>().velocity= merminoktasi[0].transform.forward*500f;        
        Mermis.Enqueue(gnesne);
    }


}
