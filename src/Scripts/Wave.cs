/*
 * Moves the ball sideways each frame in its current direction. When it passes x = 9 or x = -9, the
 * game ends and time freezes. Pressing Space after game over reloads the scene. Paddles call
 * SwitchDirection to bounce the ball back, which also raises its speed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//The ball
public class Wave : MonoBehaviour {

    public float speed;
    public float speedIncrement;
    public int direction;
    public Text gameOverText;
    public bool gameOver;

    GameManager gm;

	// Use this for initialization
	void Awake () {
        // The time scale is reset here because GameOver sets it to 0 and stays that way through
        // the scene reload.
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        Time.timeScale = 1.0f;
	}
	
	// Use this for initialization
	void Start () {
        gameOver = false;
        gameOverText.text = string.Empty;
        direction = 1;
    }
	
	// Update is called once per frame
	void Update () {
        
        //Move the ball
        float moveDelta = speed * Time.deltaTime * direction;
        transform.Translate( new Vector3(moveDelta, 0) );

        //we reached one of the corners
        if(transform.position.x > 9.0f || transform.position.x < -9.0f)
        {
            GameOver();
            gameOver = true;
        }

        // Update keeps running while time is frozen: deltaTime is 0, so the ball stays still, but
        // key input is still read.
        if(gameOver && Input.GetKey(KeyCode.Space))
        {
            SceneManager.LoadScene("TheWave");
        }
	}


    public void SwitchDirection()
    {
        direction *= -1;

        SpeedCheck();
    }

    private void SpeedCheck()
    {
        // The paddle raises the score before calling SwitchDirection, so on the fourth hit speed
        // grows by 1 instead of speedIncrement.
        if (gm.score != 4)
        {
            speed += speedIncrement;
        }
        else {
            speed += 1;
        }
    }

    private void GameOver()
    {
        Time.timeScale = 0.0f;
        gameOverText.text = "GAME OVER!\nPress spacebar to try again!";
    }


}
