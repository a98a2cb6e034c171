/*
 * Component with empty Start and Update that adds no behaviour.
 */
using UnityEngine;

public class cikis : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
