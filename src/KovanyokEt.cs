/*
 * Shell casing that calls yokEt on the objhavuz pool when it hits an object tagged zzemin.
 */
using UnityEngine;

public class KovanyokEt : MonoBehaviour
{
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("zzemin"))
        {
            GameObject.FindWithTag("objhavuz").GetComponent<objelerkontrol>().yokEt();
        }
    }


}
