/*
 * Keeps two bar frames cycling at one random height: Start lifts both by Startpage's value, and
 * Update returns any frame past x -32 to x 7.5.
 */
using UnityEngine;

public class BarSpawn : MonoBehaviour
{
    public GameObject frame1;
    public GameObject frame2;
    private float RandomHeight;

    void Start()
    {
        RandomHeight = Startpage.RandomH;
        frame1.transform.position += new Vector3(0, RandomHeight/100, 0);
        frame2.transform.position += new Vector3(0, RandomHeight/100, 0);
    }

    // Update is called once per frame
    void Update()
    {
        // The height is read once per scene, so every recycled frame reuses the same offset.
        if(frame1.transform.position.x < -32f){
            frame1.transform.position = new Vector3(7.5f, RandomHeight/100, 7.3f);
        }
        if(frame2.transform.position.x < -32f){
            frame2.transform.position = new Vector3(7.5f, RandomHeight/100, 7.3f);
        }
    }
}
