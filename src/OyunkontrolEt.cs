/*
 * Runs the level: a coroutine spawns enemies, Update counts kills, switches weapons and watches
 * for pause, and public methods change health and handle pause, game over, restart and quit. The
 * selected weapon index indext is shared with Objehavuzkontrol, and the static kill counter is
 * read here and reset in Start.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class OyunkontrolEt : MonoBehaviour
{
    /// <summary>
    /// Index into silahlar of the active weapon.
    /// </summary>
    public int indext;
    int q;
    public float can;
    public int canım;
    public GameObject[] silahlar;
    public GameObject[] dusmanlar;
    public GameObject[] dogusnoktasi;
    public GameObject GAMEOVERCANVAS;
    public TextMeshProUGUI Cantxt;
    public Camera benimCamera;
    public GameObject scop;
    public GameObject durdurma;
    public int baslangicdusman;
    /// <summary>
    /// Static, so it outlives a scene reload; Start zeroes it again.
    /// </summary>
    public static float oldurulendusman=0;
    public GameObject karakter;
    public Transform trans;
    public TextMeshProUGUI Oldurulendusmantxt;
    // Start is called before the first frame update
    void Start()
    {
        if (baslangicdusman >= 0)
            StartCoroutine(dusmanCikar());
        oldurulendusman = 0;
        Cantxt.text = can.ToString();
        Oldurulendusmantxt.text = oldurulendusman.ToString();
    }

    IEnumerator dusmanCikar()
    {
        while (true)
        {
            // Each tick waits two seconds of scaled time, so spawning stops while timeScale is 0.
            yield return new WaitForSeconds(2);
            if (baslangicdusman >= 0)
            {
                int eleman = Random.Range(0, dusmanlar.Length);
                int indexsayi = Random.Range(0, dogusnoktasi.Length);
                GameObject clone = Instantiate(dusmanlar[eleman], dogusnoktasi[indexsayi].transform.position, Quaternion.identity);
                clone.GetComponent<Dusman>().Hedefbelirle(karakter, trans);
            }
            // Decrements even when nothing spawns; starting at 3 spawns four enemies (3, 2, 1, 0),
            // after which the loop keeps running without spawning.
            baslangicdusman--;
        }
    }

    // Update is called once per frame
    void Update()
    {
        Oldurulendusmantxt.text = oldurulendusman.ToString();

        // At 50 kills it loads build scene 2 and disables this component so Update stops asking
        // for the load again.
        if (oldurulendusman >= 50) {
            SceneManager.LoadSceneAsync(2);
            enabled = false;
        }
        void silahdegistir(int silahno)
        {
            foreach (GameObject x in silahlar)
            {
                x.SetActive(false);
            }
            silahlar[silahno].SetActive(true);
        }
        // Alternates between weapons 0 and 1; since q starts at 0, the first Q press shows weapon
        // 1.
        void qsilahdegistir()
        {
            foreach (GameObject x in silahlar)
            {
                x.SetActive(false);
            }

            if (q == 1)
            {
                q = 0;
                silahlar[q].SetActive(true);

            }
            else if (q == 0)
            {
                q = 1;
                silahlar[q].SetActive(true);

            }
            indext = q;

        }

        if (Input.GetKeyDown(KeyCode.Q))
        {
            qsilahdegistir();
        }

        // GetKey fires every frame the key is held, so these branches repeat while pressed.
        if (Input.GetKey(KeyCode.Alpha1))
        {
            silahdegistir(indext);
            // Undoes a sniper zoom: -1 shows every camera layer, the scope overlay is hidden and
            // the field of view returns to 46.
            benimCamera.cullingMask = -1;
            scop.SetActive(false);
            benimCamera.fieldOfView = 46;
            indext = 0;
            silahdegistir(indext);
            GameObject.FindWithTag("keles").GetComponent<Keles>().Basla();



        }
        if (Input.GetKey(KeyCode.Alpha3))
        {
            benimCamera.cullingMask = -1;
            scop.SetActive(false);
            benimCamera.fieldOfView = 46;
            indext = 2;
            silahdegistir(indext);
            GameObject.FindWithTag("M4").GetComponent<M4>().Basla();
        }
        // Switching to the sniper leaves the camera settings as they are.
        if (Input.GetKey(KeyCode.Alpha2))
        {
            indext = 1;
            silahdegistir(indext);
            GameObject.FindWithTag("sniper").GetComponent<Sniper>().Basla();
        }
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            Oyunudurdur();
        }
        if (Input.GetKey(KeyCode.Alpha4))
        {
            indext = 3;
            silahdegistir(indext);
        }
    }

    public void Oyunudurdur()
    {
        durdurma.SetActive(true);
        // timeScale 0 freezes scaled time, so the spawner and time-based fire limits pause too.
        Time.timeScale = 0;
    }

    public void OyunuBaslat()
    {
        durdurma.SetActive(false);
        Time.timeScale = 1;

    }

    public void canarttir()
    {
        can += 20;
        Cantxt.text = can.ToString();
        // Health gains 20 but never stays above 100: 90 becomes 110, then is clamped to 100.
        if(can >= 100)
        {
            can = 100;
            Cantxt.text = can.ToString();
        }
    }

    public void canazalt(float darbegucu)
    {
        can -= darbegucu;
        Cantxt.text = can.ToString();
        // Any hit that brings health to zero or below ends the game.
        if (can <= 0)
        {
            GameOver();
        }
    }

    void GameOver()
    {
        GAMEOVERCANVAS.SetActive(true);
        Time.timeScale = 0;
    }
    public void Cikisyap()
    {
        Application.Quit();
    }
    public void bastanbasla()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        // timeScale survives a scene load, so it is reset here after a pause or game over.
        Time.timeScale = 1;
    }


   
}
