using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class oyunkontrol : MonoBehaviour
{

    private void Start()
    {
      

    }
    // Update is called once per frame
    void Update()
    {
        
    }

}    
