/*
 * Enemy that, once within 50 units of the target transform, sends its NavMeshAgent toward the
 * character every frame. It loses health through darbeal and dies at zero or below. Touching the
 * character takes darbe from the player's health and plays an attack animation. Hedefbelirle must
 * set the target before the first Update, which reads it.
 */
using UnityEngine;
using UnityEngine.AI;

public class Dusman : MonoBehaviour
{
    public float can;
    NavMeshAgent ajan;
    Transform hedeftrans;
    GameObject karakter;
    public float darbe;
    Animator die;
    float mesafe;


    // Start is called before the first frame update
    void Start()
    {
        ajan = GetComponent<NavMeshAgent>();

        die = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()

    {
        mesafe = Vector3.Distance(transform.position, hedeftrans.position);
        if (mesafe < 50)
        {
            ajan.SetDestination(karakter.transform.position);

        }
    }

    public void darbeal(float darbegucu)
    {
        can -= darbegucu;
        if (can <= 0)
        {
            oyunbitti();

        }

    }

    public void Hedefbelirle(GameObject hedef, Transform trans)
    {
        karakter = hedef;
        hedeftrans = trans;

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("character"))
        {
            GameObject.FindWithTag("kontrol").GetComponent<OyunkontrolEt>().canazalt(darbe);


            die.Play("Boxing");


        }


    }

    public void oyunbitti()
    {
        gameObject.GetComponent<CharacterController>().enabled = false;
        // A static counter on OyunkontrolEt, shared with every enemy type.
        OyunkontrolEt.oldurulendusman++;
        die.SetTrigger("olmek");
       
        // The delay leaves 2.5 seconds for the death animation.
        Destroy(gameObject, 2.5f);


    }
}
