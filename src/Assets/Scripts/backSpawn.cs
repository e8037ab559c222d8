/*
 * Cycles two background frames: any frame past x -22.5 is moved back to x 31.75, with y and z at
 * zero.
 */
using UnityEngine;

public class backSpawn : MonoBehaviour
{
    public GameObject frame1;
    public GameObject frame2;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(frame1.transform.position.x < -22.5f){
            frame1.transform.position = new Vector3(31.75f, 0f, 0f);
        }
        if(frame2.transform.position.x < -22.5f){
            frame2.transform.position = new Vector3(31.75f, 0f, 0f);
        }
    }
}
