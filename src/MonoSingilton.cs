/*
 * Singleton base: Instance searches the scene for a T on first use and caches it.
 */
using UnityEngine;

public class MonoSingilton<T> : MonoBehaviour where T : MonoSingilton<T>
{
    private static volatile T instance;
    public static T Instance
    {
        get
        {
            if(instance==null) instance = FindObjectOfType(typeof(T)) as T;
            return instance;
        }

    }


}
