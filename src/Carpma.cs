/*
 * Pickup: on contact with the character tag it calls canarttir on the kontrol object, then
 * destroys itself.
 */
using UnityEngine;

public class Carpma : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("character"))
        {
            GameObject.FindWithTag("kontrol").GetComponent<OyunkontrolEt>().canarttir();
            Destroy(gameObject);
        }

    }
}
