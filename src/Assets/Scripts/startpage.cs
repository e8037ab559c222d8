using UnityEngine;
using UnityEngine.SceneManagement;

public class Startpage : MonoBehaviour
{
    public static float RandomH;
    public GameObject bars;

    // Start is called before the first frame update
    void Start()
    {
        // The integer overload excludes the upper bound, so RandomH is from -100 to 99. It is
        // static so the game scene can read it.
        RandomH = Random.Range(-100, 100);
        bars.transform.position = new Vector3(4.485218f, (-1.5656396f+(RandomH/100f)), 7.3f);
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyUp(KeyCode.Space)){
            SceneManager.LoadScene(1);
        }
    }
}
