/*
 * Bullet that calls yokEtMermi on the objhavuz pool when it hits the zzemin-tagged ground.
 */
using UnityEngine;

public class Mermi : MonoBehaviour
{

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("zzemin"))
        {
            GameObject.FindWithTag("objhavuz").GetComponent<objelerkontrol>().yokEtMermi();
        }

    }

}
