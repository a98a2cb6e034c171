/*
 * Bomb weapon: left click plays the throw animation, and Bombaat spawns a bomb at the launch point
 * and pushes it. Once three bombs are used, this object is hidden and bombakalamdı is shown.
 */
using UnityEngine;

public class Bomba : MonoBehaviour
{
    public GameObject benimCamera;
    public GameObject bomba;
    public GameObject bombacks;
    int sayac = 3;
    public GameObject bombakalamdı;
    Animator anis;


    // Start is called before the first frame update
    void Start()
    {
        anis = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (sayac <= 0)
        {
            gameObject.SetActive(false);
            bombakalamdı.SetActive(true);
        }
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            anis.Play("atis");
        }

    }

    public void Bombaat()
    {
        sayac--;
    GameObject fırlanangame= Instantiate(bomba, bombacks.transform.position, bombacks.transform.rotation);
        Rigidbody fırlananmermi= fırlanangame.GetComponent<Rigidbody>();
        // Rotating the forward vector about its own axis leaves it unchanged, so the bomb goes
        // straight along the view.
        Vector3 firlatma = Quaternion.AngleAxis(90, benimCamera.transform.forward)* benimCamera.transform.forward;
        fırlananmermi.AddForce(firlatma * 50);
    }

}
