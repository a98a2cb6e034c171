/*
 * Animal that dies on its second Canazalt call: it shows dont, takes 5 from the player's health
 * through the controller, plays its death trigger and is removed after 2 seconds.
 */
using UnityEngine;

public class Inek : MonoBehaviour
{
    Animator die;

    int can = 2;
    public GameObject dont;

    // Start is called before the first frame update
    void Start()
    {
        
        die = GetComponent<Animator>();
    }
    public void Canazalt()
    {
        can--;
        if (can == 0)
        {
            Yoket();
        }
    }
    public void Yoket()
    {
        dont.SetActive(true);
        GameObject.FindWithTag("kontrol").GetComponent<OyunkontrolEt>().canazalt(5f);
        die.SetTrigger("olmek");
        Destroy(gameObject, 2f);
    }
}
