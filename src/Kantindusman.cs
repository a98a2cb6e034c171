/*
 * Enemy with 10 health. When darbeal drops it to zero or below, it plays its death trigger, counts
 * a kill, is destroyed after 2.5 seconds and calls canarttir on the controller.
 */
using UnityEngine;

public class Kantindusman : MonoBehaviour
{
    Animator die;
    float can =10;

    // Start is called before the first frame update
    void Start()
    {
        die = GetComponent<Animator>();
    }
    public void darbeal(float darbegucu)
    {
        can -= darbegucu;
        if (can <= 0)
        {
            oyunbitti();
            GameObject.FindWithTag("kontrol").GetComponent<OyunkontrolEt>().canarttir();

        }

    }
    public void oyunbitti()
    {
        die.SetTrigger("olme");

        GetComponent<CharacterController>().enabled = false;

        OyunkontrolEt.oldurulendusman++;
        Destroy(gameObject, 2.5f);
    }
}
