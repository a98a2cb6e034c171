/*
 * Rifle: while the left mouse button is held and atesEdebilirmi is set, it fires at most once per
 * disaridanatesEtmeSiklik seconds. Each shot takes a shell and a bullet from the objhavuz pool and
 * raycasts from the camera, and the tag of the hit object picks the reaction. R plays the reload
 * animation and blocks firing; Sarsordegistir moves reserve rounds into the magazine.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Keles : MonoBehaviour
{
    Animator anismasyon;


    /// <summary>
    /// darbegucu is the damage passed to darbeal on enemies that are hit.
    /// </summary>
    [Header("ayarlar")]
    public float darbegucu;
    public bool atesEdebilirmi;
    /// <summary>
    /// Earliest Time.time for the next shot; it starts at 0, so the first shot is not delayed.
    /// </summary>
    float iceridenatesEtmekSikligi;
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

    /// <summary>
    /// mermisayisi is the magazine count, toplammermi the reserve and sarsormermisayisi the
    /// magazine capacity; the two texts show the first two.
    /// </summary>
    [Header("efecktler")]
    public int mermisayisi;
    public int toplammermi;
    public int sarsormermisayisi;
    public TextMeshProUGUI mermi_txt;
    public TextMeshProUGUI sarsor_txt;
    public bool sarsordegiskontrol;


    // Start is called before the first frame update
    void Start()
    {
        mermisayisi = sarsormermisayisi;
        anismasyon = GetComponent<Animator>();
        mermi_txt.text = mermisayisi.ToString();
        sarsor_txt.text = toplammermi.ToString();
        anismasyon.Play("basla");
    }

    // Update is called once per frame
    void Update()
    {
        // As in Sarsordegistir: only when the magazine isn't full and the reserve isn't empty.
        if (Input.GetKey(KeyCode.R) && mermisayisi != sarsormermisayisi && toplammermi != 0)
        {
            atesEdebilirmi = false;
            anismasyon.Play("degis");
        }
        RaycastHit ray;
        void AtesEt()
        {
            atesSes.Play();
            atesEfect.Play();

            anismasyon.Play("sekme");
            GameObject havuz = GameObject.FindWithTag("objhavuz");
            havuz.GetComponent<objelerkontrol>().KovanCikar();
            havuz.GetComponent<objelerkontrol>().MermiCikar();
            if (Physics.Raycast(benimCamera.transform.position, benimCamera.transform.forward, out ray, mesafe))
            {
                if (ray.transform.gameObject.CompareTag("dusman"))
                {
                    Instantiate(kanizi, ray.point, Quaternion.LookRotation(ray.normal));
                    ray.transform.GetComponent<Dusman>().darbeal(darbegucu);
                }

                else if (ray.transform.gameObject.CompareTag("Ucurobje"))
                {
                    // Pushes the object into the surface, against the normal, with force 75, then
                    // leaves a bullet mark.
                    ray.transform.gameObject.GetComponent<Rigidbody>().AddForce(ray.normal * -75);
                    Instantiate(mermiIzi, ray.point, Quaternion.LookRotation(ray.normal));
                }
                else if (ray.transform.gameObject.CompareTag("inek"))
                {
                    Instantiate(kanizi, ray.point, Quaternion.LookRotation(ray.normal));
                    ray.transform.GetComponent<Inek>().Canazalt();
                }
                else if (ray.transform.gameObject.CompareTag("kantindusman"))
                {
                    Instantiate(kanizi, ray.point, Quaternion.LookRotation(ray.normal));
                    ray.transform.GetComponent<Kantindusman>().darbeal(darbegucu);
                }
            }
        }
        if (Input.GetKey(KeyCode.Mouse0))
        {
            if (atesEdebilirmi && Time.time > iceridenatesEtmekSikligi && mermisayisi > 0)
            {
                AtesEt();
                mermisayisi -= 1;
                mermi_txt.text = mermisayisi.ToString();
                // Sets the next allowed time, e.g. a shot at 2.0 with a 0.1 interval blocks
                // further shots until after 2.1.
                iceridenatesEtmekSikligi = Time.time + disaridanatesEtmeSiklik;
            }
            else if (mermisayisi <= 0)
                mermibitis.Play();
        }
    }

    /// <summary>
    /// Moves rounds between reserve and magazine: mermivar is for a partly full magazine, mermiyok
    /// for an empty one and sonmermi changes nothing. Each branch refreshes both texts.
    /// </summary>
    void SarsorDoldurfonk(string tur)
    {
        switch (tur)
        {
            case ("mermivar"):
                if (toplammermi <= sarsormermisayisi)
                {
                    int yedekmermi = mermisayisi + toplammermi;
                    if (yedekmermi > sarsormermisayisi)
                    {
                        mermisayisi = sarsormermisayisi;
                        toplammermi = yedekmermi - sarsormermisayisi;
                    }
                    else
                    {
                        mermisayisi = yedekmermi;
                        toplammermi = 0;
                    }
                }
                else
                {
                    // Large reserve: e.g. capacity 30, magazine 10 and reserve 90 give reserve 70
                    // and magazine 30.
                    toplammermi -= sarsormermisayisi - mermisayisi;
                    mermisayisi = sarsormermisayisi;
                }
                mermi_txt.text = mermisayisi.ToString();
                sarsor_txt.text = toplammermi.ToString();

                break;
            case ("mermiyok"):
                if (toplammermi <= sarsormermisayisi)
                {
                    // A small reserve goes into the empty magazine whole, e.g. 12 leaves magazine
                    // 12 and reserve 0.
                    mermisayisi = toplammermi;
                    toplammermi = 0;
                }
                else
                {

                    toplammermi -= sarsormermisayisi;
                    mermisayisi = sarsormermisayisi;
                }
                mermi_txt.text = mermisayisi.ToString();
                sarsor_txt.text = toplammermi.ToString();
                break;
            case ("sonmermi"):

                break;
        }


    }

    /// <summary>
    /// Fetches the Animator itself, so it also works if called before Start.
    /// </summary>
    public void Basla()
    {
        anismasyon = gameObject.GetComponent<Animator>();
        anismasyon.Play("basla");
    }
    void Atesedemez()
    {
        atesEdebilirmi = false;
    }
    void Atesedebilir()
    {
        atesEdebilirmi = true;
    }
    /// <summary>
    /// Refills only when the magazine isn't full and the reserve isn't empty.
    /// </summary>
    void Sarsordegistir()
    {
        if (mermisayisi < sarsormermisayisi && toplammermi != 0)
        {
            if (mermisayisi != 0)
            {
                SarsorDoldurfonk("mermivar");
            }
            else
            {
                SarsorDoldurfonk("mermiyok");
            }
        }
    }
}
