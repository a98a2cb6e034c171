/*
 * Main menu actions: start hides the menu, shows a loading panel and loads the scene at build
 * index 1 asynchronously with a progress slider; quit exits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Anamenukontrol : MonoBehaviour
{
    public GameObject panel;
    public Slider sldr;
    public GameObject anamenu;

    public void Oyunabasla()
    {
        StartCoroutine(Sahneyukle());
    }

    IEnumerator Sahneyukle()
    {
        AsyncOperation oprt = SceneManager.LoadSceneAsync(1);
        anamenu.SetActive(false);
        panel.SetActive(true);
        while (!oprt.isDone)
        {
            // Load progress reaches 0.9 before activation, so dividing by 0.9 fills the bar; 0.45
            // shows 0.5.
            sldr.value = Mathf.Clamp01(oprt.progress/.9f);
            yield return null;
        }
    }
    public void Oyundancik()
    {
        Application.Quit();
    }
}
