/*
 * Shows the game-over screen when the Player raises its death event, saves a new best score to
 * Score.txt, and reloads the first scene once R is held. Start needs a Player in the scene to
 * subscribe to, and the best score comes from Player's static AllTimescore, which Player.Start
 * loads.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{
    public GameObject GameOverScreen;
    public Text scoreText;
    public Text AllTimeBestText;

    private string SerializedData;

    private string filePath;
    private bool gameOver;
    private int AllTimeScoreINT;
    private float restartCount;
    // Start is called before the first frame update
    void Start()
    {               
        FindObjectOfType<Player>().OnPlayerDeath += OnGameOver;
        restartCount = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if(gameOver){
            
            // Held time adds up across frames and releasing R resets it, so a restart needs about
            // 0.6 s of continuous holding.
            if(Input.GetKey(KeyCode.R)){
                restartCount += Time.deltaTime;
            }
            
            if(Input.GetKeyUp(KeyCode.R)){
                restartCount = 0;
            }
            
            if(restartCount > 0.6f){
                SceneManager.LoadScene(0);
            }
        }
    }

    void saveData(){
            SerializedData = "Score," + Player.score.ToString();
    }

    void OnGameOver(){
        GameOverScreen.SetActive(true);
        scoreText.text = Player.score.ToString();
        gameOver = true;



        filePath = Path.Combine(Application.streamingAssetsPath,"Score.txt");
        int parsedScore;
        // If parsing fails, the earlier AllTimeScoreINT (initially 0) is kept.
        if(Int32.TryParse(Player.AllTimescore, out parsedScore)){
            AllTimeScoreINT = parsedScore;
        }

         if(Player.score > AllTimeScoreINT){
            Player.AllTimescore = Player.score.ToString();
            AllTimeBestText.text = Player.AllTimescore;
            // The score is stored as its square minus 91, which Player.Start undoes with a square
            // root after adding 91: a score of 12 writes 53, and reading 53 gives sqrt(144) = 12.
            File.WriteAllText(filePath, (Player.score * Player.score - 91).ToString());
        }else {
            AllTimeBestText.text = Player.AllTimescore;
        }
        
    }
}
