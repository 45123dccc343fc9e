/*
 * Runs a match clock and, when it expires, picks the winner from the red and blue point totals. It
 * returns to the MainMenu scene five seconds after a win, or at once when Escape is held.
 * CapturePoint increments the totals, and OnGUI draws the scores and remaining time until the game
 * is over.
 */
using UnityEngine;

public class GameControllerScript : MonoBehaviour {

    tk2dSprite sprite;
    public bool _gameOver;
    public int redPoints;
    public int bluePoints;

    string guiTimer;

    float gameTimer = 150f;
    float finishTimer = 5f;

    public float pointTimer;
    private float minutes;
    private float seconds;

    void Start()
    {
        sprite = GetComponent<tk2dSprite>();
        // The win banner sprite stays hidden until a winner is decided.
        renderer.enabled = false;
    }

    void Update()
    {   
        gameTimer -= Time.deltaTime;
        if (gameTimer <= 0)
        {
            if (redPoints > bluePoints)
            {
                _gameOver = true;
                sprite.SetSprite("menu_redwin");
                renderer.enabled = true;
            }

            else if (redPoints < bluePoints)
            {
                _gameOver = true;
                sprite.SetSprite("menu_bluewin");
                renderer.enabled = true;
            }

            else
            {
                // On a tie the clock gets 15 more seconds of overtime, and this repeats until the
                // totals differ.
                gameTimer = 15f;
            }
        }

        if (Input.GetKey (KeyCode.Escape))
        {
            Application.LoadLevel("MainMenu");
        }

        if (_gameOver)
        {
            finishTimer -= Time.deltaTime;
            if (finishTimer <= 0)
            {
                Application.LoadLevel("MainMenu");
            }
        }
    }

    void OnGUI()
    {
        if (_gameOver == false)
        {
            GUI.Label(new Rect(Screen.width / 2 - 40, Screen.height / 2 - 75, 250, 100), "Red Score: " + redPoints);
            GUI.Label(new Rect(Screen.width / 2 - 40, Screen.height / 2 + 75, 250, 100), "Blue Score: " + bluePoints);

            int minutes = Mathf.FloorToInt(gameTimer / 60F);
            // Example: gameTimer 95.7 gives minutes 1 and seconds FloorToInt(35.7) = 35, shown as
            // 1:35.
            int seconds = Mathf.FloorToInt(gameTimer - minutes * 60);

    
            string currentTime = string.Format("Time Remaining: {0:0}:{1:00}", minutes, seconds);
            GUI.Label (new Rect(Screen.width / 2 - 65, Screen.height / 2 , 250, 100), currentTime);
        }
    }
}
