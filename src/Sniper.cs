/*
 * Drives the sniper: Update handles reload, a right-click scope toggle and held-button firing with
 * a rate limit, while AtesEt raycasts from the camera to damage enemies, push objects tagged
 * Ucurobje or leave a hit mark. Reload starts with the "degistir" animation and blocks firing;
 * sarsordegistir then refills the magazine through sarsorDoldurfonk and allows firing again.
 * ZoomAc applies the scope view that the second right-click removes.
 */
using TMPro;
using UnityEngine;

public class Sniper : MonoBehaviour
{
    Animator anismasyon;
    float camgorusacisi;
    [Header("ayarlar")]
    public float darbegucu;
    public bool atesEdebilirmi;
    /// <summary>
    /// Time.time after which the next shot is allowed.
    /// </summary>
    private float iceridenatesEtmekSikligi = 0.0f;
    public float disaridanatesEtmeSiklik;
    public float mesafe;
    public Camera benimCamera;
    [Header("sesler")]
    public AudioSource sarsorSesi;
    public AudioSource atesSes;
    public AudioSource mermibitis;
    [Header("efecktler")]
    public ParticleSystem atesEfect;
    public ParticleSystem mermiIzi;
    public ParticleSystem kanizi;
    [Header("efecktler")]
    public int mermisayisi;
    public int toplammermi;
    public int sarsormermisayisi;
    public TextMeshProUGUI mermi_txt;
    public TextMeshProUGUI sarsor_txt;
    public  bool sarsordegiskontrol;
    public bool kovanciksinmi;
    public GameObject kovancikisnoktasi;
    public GameObject kovanobjesi;
    public GameObject crosshair;
    public GameObject scop;
    private int sayac;
    // Start is called before the first frame update
    void Start()
    {
        camgorusacisi = benimCamera.fieldOfView;
        
        // The weapon starts with a full magazine; toplammermi is the reserve.
        mermisayisi = sarsormermisayisi;
        anismasyon = GetComponent<Animator>();
        mermi_txt.text = mermisayisi.ToString();
        sarsor_txt.text = toplammermi.ToString();

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.R))
        {
            // Reload only starts when the magazine is not full and reserve remains.
            if (mermisayisi != sarsormermisayisi && toplammermi != 0)
            {
                atesEdebilirmi = false;
              anismasyon.Play("degistir");

            }
        }

        if (Input.GetKeyDown(KeyCode.Mouse1))
        {
            sayac++;
        }
        // First right-click zooms the animator and hides the crosshair; the second restores the
        // normal view and resets the counter so the cycle repeats.
        if (sayac == 1)
        {
            anismasyon.SetBool("zoomyap", true);
            crosshair.SetActive(false);
        }
        if (sayac == 2)
        {
            scop.SetActive(false);
            benimCamera.fieldOfView = 46;
            crosshair.SetActive(true);
            anismasyon.SetBool("zoomyap", false);
            // -1 shows all layers again, reversing the mask ZoomAc sets.
            benimCamera.cullingMask = -1;
            sayac = 0;


        }
        void AtesEt()
        {
            atesSes.Play();
            atesEfect.Play();
            anismasyon.Play("sekme");
            GameObject clone = Instantiate(kovanobjesi, kovancikisnoktasi.transform.position, kovancikisnoktasi.transform.rotation);
            // The casing gets a local-space push of (7500, 150, 0).
            clone.GetComponent<Rigidbody>().AddRelativeForce(new Vector3(50,1,0) * 150);
            RaycastHit ray;
            // The ray starts at the camera, not the muzzle, and reaches only mesafe units.
            if (Physics.Raycast(benimCamera.transform.position, benimCamera.transform.forward, out ray, mesafe))
            {
                Debug.Log(ray.transform.name);
                if (ray.transform.gameObject.CompareTag("dusman"))
                {                    
                    Instantiate(kanizi, ray.point, Quaternion.LookRotation(ray.normal));
                    ray.transform.GetComponent<Dusman>().darbeal(darbegucu);
                }else if (ray.transform.gameObject.CompareTag("Ucurobje"))
                {
                    // The force points opposite the surface normal, pushing the object away from
                    // the shooter.
                    ray.transform.gameObject.GetComponent<Rigidbody>().AddForce(ray.normal * -75);
                    Instantiate(mermiIzi, ray.point, Quaternion.LookRotation(ray.normal));
                }
                else
                {
                    Instantiate(mermiIzi, ray.point, Quaternion.LookRotation(ray.normal));

                }


            }

        }

        if (Input.GetKey(KeyCode.Mouse0) )
        {
            // All three must hold; if the magazine is empty the empty-click sound plays instead.
            if (atesEdebilirmi && Time.time > iceridenatesEtmekSikligi && mermisayisi > 0)
            {
                AtesEt();
                mermisayisi--;
                mermi_txt.text = mermisayisi.ToString();
                // Sets the earliest next shot: firing at 3.0 s with a 0.5 s interval allows the
                // next at 3.5 s.
                iceridenatesEtmekSikligi = Time.time + disaridanatesEtmeSiklik;
            }
            else
            {
                if (mermisayisi <= 0)
                {
                    mermibitis.Play();
                }
            }
        }

    }

    void sarsorDoldurfonk(string tur)
    {   
        switch (tur)
        {
            case "mermivar":
                // With a partly full magazine and a large reserve, only the missing rounds come
                // from the reserve: magazine 10, 3 loaded, reserve 20 gives 10 loaded and 13 left.
                if (toplammermi > sarsormermisayisi)
                {
                    toplammermi -= sarsormermisayisi - mermisayisi;
                    mermisayisi = sarsormermisayisi;

                }
                else
                {
                    // With a small reserve, loaded plus reserve is pooled: 3 loaded and 5 reserve
                    // gives 8 loaded and 0 reserve.
                    int mermidoldur = (mermisayisi + toplammermi);
                    if (mermidoldur > sarsormermisayisi)
                    {
                        mermisayisi = sarsormermisayisi;
                        toplammermi = mermidoldur - sarsormermisayisi;

                    }
                    else
                    {
                        mermisayisi = mermidoldur;
                        toplammermi = 0;
                        
                    }
                }
                 mermi_txt.text = mermisayisi.ToString();
                 sarsor_txt.text = toplammermi.ToString();

                break;
            case "mermiyok":
                // An empty magazine takes a full load when the reserve exceeds it (25 becomes 15
                // and 10 loaded), otherwise the whole reserve.
                if (toplammermi >sarsormermisayisi)
                {

                    toplammermi -=  sarsormermisayisi;
                    mermisayisi = sarsormermisayisi;
                }
                else
                {
                    mermisayisi = toplammermi;
                    toplammermi = 0;

                }
                mermi_txt.text = mermisayisi.ToString();
                sarsor_txt.text = toplammermi.ToString();
                break;
            case "sonmermi":
              
               
                break;
        }
      
    }

    public void Basla()
    {
        // Fetches the Animator again in case Start has not run yet.
        anismasyon = this.gameObject.GetComponent<Animator>();
        anismasyon.Play("basla");
    }

    

    void sarsordegistir()
    {
       
        // Refills only when short and reserve remains, but firing is re-enabled in every case.
        if (mermisayisi < sarsormermisayisi && toplammermi != 0)
        {
            if (mermisayisi != 0)
            {
                sarsorDoldurfonk("mermivar");
            }
            else
            {
                sarsorDoldurfonk("mermiyok");
            }

        }
        
        atesEdebilirmi = true;

    }

    void ZoomAc()
    {
        benimCamera.fieldOfView = 10;
        scop.SetActive(true);
        // -65 has every bit set but 64, so layer 6 is hidden while scoped.
        benimCamera.cullingMask = -65;

    }
    void atesedemez()
    {
        atesEdebilirmi = false;
    }
    void atesedebilir()
    {
        atesEdebilirmi = true;
    }
   
}
