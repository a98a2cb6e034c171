/*
 * Rifle: holding the left mouse button fires at most once per disaridanatesEtmeSiklik seconds
 * while atesEdebilirmi is true. Each shot takes a shell and a bullet from the objhavuz pool and
 * raycasts from the camera, and the tag of the hit object selects the reaction. R starts the
 * reload animation and stops firing, and Sarsordegistir refills the magazine from the reserve.
 */
using TMPro;
using UnityEngine;

public class M4 : MonoBehaviour
{
    Animator anismasyon;


    /// <summary>
    /// darbegucu is the damage each hit passes to darbeal.
    /// </summary>
    [Header("ayarlar")]
    public float darbegucu;
    public bool atesEdebilirmi;
    /// <summary>
    /// Earliest Time.time for the next shot; because it starts at 0, the first shot fires at once.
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
    /// mermisayisi counts rounds in the magazine, toplammermi the reserve and sarsormermisayisi the
    /// capacity; mermi_txt and sarsor_txt display the first two.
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

    }

    // Update is called once per frame
    void Update()
    {
        // As in Sarsordegistir: the magazine is below capacity and the reserve is not empty.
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
                    // Pushes the object into the hit surface, against its normal, with force 75
                    // and leaves a bullet mark.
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
                // E.g. a shot at Time.time 2.0 with a 0.1 interval holds the next one until after
                // 2.1.
                iceridenatesEtmekSikligi = Time.time + disaridanatesEtmeSiklik;
            }
            else if (mermisayisi <= 0)
                mermibitis.Play();
        }
    }

    /// <summary>
    /// Transfers rounds from reserve to magazine: mermivar when some remain, mermiyok when the
    /// magazine is empty, and sonmermi does nothing. Both texts are refreshed afterwards.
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
                    // Reserve larger than a magazine: e.g. capacity 30, magazine 10 and reserve 90
                    // end with 30 and 70.
                    toplammermi -= sarsormermisayisi - mermisayisi;
                    mermisayisi = sarsormermisayisi;
                }
                mermi_txt.text = mermisayisi.ToString();
                sarsor_txt.text = toplammermi.ToString();

                break;
            case ("mermiyok"):
                if (toplammermi <= sarsormermisayisi)
                {
                    // A reserve that fits goes in whole, e.g. reserve 12 into an empty magazine
                    // leaves 12 and 0.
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
    void Sarsordegistir()
    {
        // Acts only when the magazine is below capacity and the reserve is not empty.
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
