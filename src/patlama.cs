/*
 * Removes its object five seconds after it appears; on touching an object tagged "zzemin" it plays
 * sound and effects, pushes every rigidbody within 8 units outward and calls oyunbitti on enemies
 * in that range.
 */
using UnityEngine;

public class patlama : MonoBehaviour
{
    public ParticleSystem patlamaefekct;
    public AudioSource patlsmssses;
    private float menzil = 8f;
    // Start is called before the first frame update
    void Start()
    {
        Destroy(this.gameObject, 5f);
    }

    private void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.CompareTag("zzemin"))
        {
            patlsmssses.Play();
            patlamaefekct.Play();
            patlma();
        }
    }

    public void patlma()
    {
        Vector3 patlamapozisyon = this.transform.position;
        // Collects every collider within menzil of the object.
        Collider[] patlamaFizik = Physics.OverlapSphere(patlamapozisyon, menzil);
        foreach(Collider patlamanesneler in patlamaFizik)
        {
            Rigidbody  nesnelerfizk = patlamanesneler.GetComponent<Rigidbody>();
            
            if(patlamanesneler != null && nesnelerfizk)
            {
                // Impulse of 15 with no upward lift, falling off toward zero at the 8-unit edge.
                nesnelerfizk.AddExplosionForce(15, patlamapozisyon, menzil, 0,ForceMode.Impulse);
                if (patlamanesneler.gameObject.CompareTag("dusman"))
                {
                    patlamanesneler.transform.GetComponent<Dusman>().oyunbitti();
                }
            }
              
           
        }
    
    }
}
