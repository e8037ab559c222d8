using UnityEngine;

public class Ground : MonoBehaviour
{
    public GameObject frame1;
    public GameObject frame2;


    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Frames past x = -27 go back to x = 27, so the ground keeps looping.
        if(frame1.transform.position.x < -27f){
            frame1.transform.position = new Vector3(27f, -4.75f, -2f);
        }
        if(frame2.transform.position.x < -27f){
            frame2.transform.position = new Vector3(27f, -4.75f, -2f);
        }
    }
}
