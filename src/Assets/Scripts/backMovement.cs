using UnityEngine;

public class backMovement : MonoBehaviour
{
    private float backSpeed = 2f;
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
        // Example: after 80 s, backSpeed is 10, so the background moves at 4 units/s, the bars'
        // starting speed.
        backSpeed = (2f+(Time.time - startTime)/10);
        backVelocity();

    }

    void backVelocity()
    {
        transform.position += new Vector3(-4f *(backSpeed/10)* Time.deltaTime, 0, 0);
    }

}
