using System.Runtime.CompilerServices;
using UnityEngine;

public class saniyecanvas : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Destroy(this.gameObject, 3f);
    }

}
