/*
 * Lets a player hit the ball back with a shift key while the ball is inside this paddle's trigger
 * area. A hit scores a point through GameManager and reverses the ball. It then passes the turn to
 * the opposing paddle and shows this team's sign while hiding the other.
 */
using UnityEngine;


public class Paddle : MonoBehaviour {

    public enum Button {LeftShift, RightShift}
    public Button paddleTrigger;

    private delegate void ScoreDelegate();
    ScoreDelegate increaseScore;

    public Paddle opposingPaddle;

    public GameObject teamSign;
    public GameObject opposingTeamSign;

	public bool canTrigger;
    
    /// <summary>
    /// Set while the ball stays in the trigger area and cleared when it leaves, so a non-null value
    /// means the ball is in range.
    /// </summary>
    Wave theWave;

    KeyCode paddleTriggerKey;

	// Use this for initialization
	void Start () {

        GameManager gm = GameObject.FindObjectOfType<GameManager>();
        increaseScore = new ScoreDelegate(gm.IncreaseScore);
    
		canTrigger = true;

        paddleTriggerKey = paddleTrigger == Paddle.Button.LeftShift ? KeyCode.LeftShift : KeyCode.RightShift;
	}


	
	// Update is called once per frame
	void Update () {
	    
        //Moving the wave Back
        //If we succeed in hitting the trigger while in region,
        if(theWave != null && canTrigger && Input.GetKeyDown(paddleTriggerKey))
        {
            increaseScore();
            theWave.SwitchDirection();
            // Enabling the other paddle and disabling this one makes hits alternate, so one paddle
            // cannot score twice in a row.
            opposingPaddle.canTrigger = true;
            canTrigger = false;
            teamSign.SetActive(true);
            opposingTeamSign.SetActive(false);
        }

	}
    

    void OnTriggerStay2D(Collider2D collider)
    {
        Debug.Log("Trigger fired!");
        // GetComponent gives null for colliders without a Wave, so any other collider staying in
        // the area also clears the stored ball.
        theWave = collider.GetComponent<Wave>();
    }

    void OnTriggerExit2D(Collider2D collider)
    {
        theWave = null;
    }

}
