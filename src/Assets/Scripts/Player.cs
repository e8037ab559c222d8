/*
 * Moves the player vertically from input against a steady fall and counts a point on each Score
 * trigger. Hitting Bars or dropping below y -4.19 raises OnPlayerDeath and then destroys the
 * player. Escape toggles a pause that freezes time and skips input. The static score and
 * AllTimescore let GameOver read results after this object is gone.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;


public class Player : MonoBehaviour
{
    public static string AllTimescore;
    public float speed = 10f;
    public float downVelocity = 5f;
    public Animator animator;
    private float startTime;
    public static int score;
    private float velocity;
    private int PauseCount;
    public GameObject Pause;
    public Text scorerealtime;
    public GameObject scoreCount;


    // Start is called before the first frame update
    void Start()
    {                
        startTime = Time.time;
        FileStream file = File.OpenRead(Path.Combine(Application.streamingAssetsPath, "Score.txt"));
        using(StreamReader sr = new StreamReader(file))
        {
            string ScoreGet = sr.ReadToEnd();
            // Undoes the form GameOver writes: a file holding 53 gives sqrt(144), stored as "12".
            // Content that is not an integer makes Convert throw.
            AllTimescore = Mathf.Sqrt(Convert.ToInt32(ScoreGet) + 91).ToString();
            score = 0;
            PauseCount = 0;
        }
    }

    // Update is called once per frame
    float deltaPosition;
    void Update()
    {
        scorerealtime.text = score.ToString();
        //일시정지
        if(Input.GetKeyDown(KeyCode.Escape)){
            PauseCount += 1;
        }
        // An even count means running and an odd count means paused; while paused, InputPlayer is
        // skipped, so the player neither moves nor falls.
        if(PauseCount % 2 == 0){
            Time.timeScale = 1;
            Pause.SetActive(false);
            InputPlayer();
        }
        if(PauseCount % 2 == 1){
            Time.timeScale = 0;
            Pause.SetActive(true);
        }


        // 새 움직임
        animator.SetFloat("VertVelo", velocity - downVelocity);

        // Both rates grow with elapsed scaled time: after 100 s, speed is 12 and downVelocity is
        // 4.2.
        speed = (10f+(Time.time - startTime)/50);
        downVelocity = (4f+(Time.time - startTime)/500);

        //바닥 충돌
            if(transform.position.y < -4.19f) {
            if (OnPlayerDeath != null) {
                OnPlayerDeath();
            }
            Destroy(gameObject);
            scoreCount.SetActive(false);
            }
    }   
    public event System.Action OnPlayerDeath;

    //입력 받고 걔를 이동
    void InputPlayer(){
        var inputV = Input.GetAxisRaw("Vertical");

        velocity = inputV * speed;

        // Net vertical motion per frame is input times speed upward minus downVelocity, so with no
        // input the player sinks.
        transform.Translate(velocity * Vector2.up * Time.deltaTime);
        transform.position -= new Vector3(0, downVelocity * Time.deltaTime, 0);
    }

    private void OnTriggerEnter(Collider other){
        if(other.gameObject.tag == "Bars"){
            if (OnPlayerDeath != null) {
                OnPlayerDeath();
                
                }
            Destroy(gameObject);
            scoreCount.SetActive(false);
        }
        if(other.gameObject.tag == "Score"){
            score += 1;
        }
    }
}
