/*
 * Keeps the score and gives each crowd member tagged CrowdMember a random animation override at
 * load. On every fifth point it fires the stadium streak animation and sends the streaker across.
 * Paddles call IncreaseScore through a delegate on each successful hit.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

    public int score;
    public Text scoreText;

    public GameObject[] myCrowd;
    public AnimatorOverrideController[] OVcont;

    public Animator stadiumAnimator;

    public Streaker streaker;

    int levelModifier;
    int currentLevel;
    
    bool crowdActiveP1;
	

    // Called before start
	void Awake () {

        myCrowd = GameObject.FindGameObjectsWithTag("CrowdMember");

        //Assign animations to crew members
        foreach (GameObject crew in myCrowd)
        {
            Debug.Log("Set go");

            Animator crewAnimator = crew.GetComponent<Animator>();

            // The integer Range excludes its upper bound, so any override slot can be picked;
            // OVcont must not be empty.
            var rand = Random.Range(0, OVcont.Length);

            crewAnimator.runtimeAnimatorController = OVcont[rand];
        }
	}

    // Use this for initialization
    void Start() {

        score = 0;
        currentLevel = 0;
	}
	
	// Update is called once per frame
	void Update () {
	    
        
	}

    public void IncreaseScore()
    {
        score++;
        scoreText.text = score.ToString();

        // Score starts at 0 and only goes up by one, so streaks happen at 5, 10, 15 and so on.
        if (score % 5 == 0)
        {
            stadiumAnimator.SetTrigger("StreakTrigger");
            Debug.Log("Streak!");

            streaker.Streak();
        }

    }



}
