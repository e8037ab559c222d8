using UnityEngine;

/// <summary>
/// Moves the bars left, speeding up the longer this object has existed.
/// </summary>
public class BarMovement : MonoBehaviour
{
    private float barSpeed = 10f;
    private Player player;
    private float startTime;
    // Start is called before the first frame update
    void Start()
    {
        startTime = Time.time;
    }


    // Update is called once per frame
    void Update()
    {
        player = FindObjectOfType<Player>();
        // barSpeed grows by 1 every 10 seconds. Example: after 100 s it is 20, so bars move 8
        // units/s left instead of 4.
        barSpeed = (10f+(Time.time - startTime)/10);
        barVelocity();

    }

    void barVelocity()
    {
        transform.position += new Vector3(-4f *(barSpeed/10)* Time.deltaTime, 0, 0);
    }

}
