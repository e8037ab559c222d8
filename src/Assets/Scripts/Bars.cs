using System.Runtime.CompilerServices;
using UnityEngine;

public class BarCollider : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Bar hits are detected on the Player side through the "Bars" tag.
    /// </summary>
    void OnTriggerEnter(Collider fe){
        
    }

}
