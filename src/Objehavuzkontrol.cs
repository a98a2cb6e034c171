/*
 * Reuses two fixed sets of eight scene objects in turn, casings and bullets, by moving and
 * activating the next one each call. The casing spawn point follows the weapon index read from
 * OyunkontrolEt.
 */
using UnityEngine;

public class Objehavuzkontrol : MonoBehaviour
{
    public GameObject[] kovanobjeler;
    public GameObject[] olusucaknokta;
    public GameObject[] kursunyeri;
    public GameObject[] kursunlar;
    private int objesirasi, kursunsirasi;

    public void Objeolusutur()
    {
        // Looked up by tag on every call, so a "kontrol" object with OyunkontrolEt must exist.
        int secilenSilah = GameObject.FindWithTag("kontrol").GetComponent<OyunkontrolEt>().indext;
        if (objesirasi < 8)
        {
            kovanobjeler[objesirasi].SetActive(true);
            kovanobjeler[objesirasi].transform.position = olusucaknokta[secilenSilah].transform.position;
            kovanobjeler[objesirasi].transform.rotation = olusucaknokta[secilenSilah].transform.rotation;
        }
        else
        {
            objesirasi = 0;
        }
        // Advances round-robin after use: from slot 7 the next call uses slot 0.
        objesirasi = (objesirasi + 1) % 8;
    }

    public void MermiOlsutur()
    {
        if (kursunsirasi < 8)
        {
            kursunlar[kursunsirasi].SetActive(true);
            kursunlar[kursunsirasi].transform.position = kursunyeri[0].transform.position;
            kursunlar[kursunsirasi].transform.rotation = kursunyeri[0].transform.rotation;
            // Bullets get a push along the spawn point's forward axis, with a scale of 200.
            kursunlar[kursunsirasi].GetComponent<Rigidbody>().AddForce(kursunyeri[0].transform.forward * 200);
        }
        else
        {
            kursunsirasi = 0;
        }
        kursunsirasi = (kursunsirasi + 1) % 8;
    }
}
