/*
 * Maps a fixed set of letter and punctuation strings to Unity key codes, and picks one at random
 * to show on the crowd text when the crowd member is activated. It also plays a wave animation
 * when the ball touches it. Awake must run before Activate or the trigger handler, because it
 * builds the dictionary and key list and finds the animator that they use.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


public class Crowd : MonoBehaviour {

    /// <summary>
    /// Holds 28 distinct entries; Add throws if a key string is repeated.
    /// </summary>
    Dictionary<string, KeyCode> crowdKeys;
    List<string> keyList;

    public Text crowdText;
    Animator animator;


	// Use this for initialization before start
	void Awake () {

        crowdKeys = new Dictionary<string, KeyCode>();

        crowdKeys.Add("q", KeyCode.Q);
        crowdKeys.Add("w", KeyCode.W);
        crowdKeys.Add("e", KeyCode.E);
        crowdKeys.Add("r", KeyCode.R);
        crowdKeys.Add("t", KeyCode.T);
        crowdKeys.Add("a", KeyCode.A);
        crowdKeys.Add("s", KeyCode.S);
        crowdKeys.Add("d", KeyCode.D);
        crowdKeys.Add("f", KeyCode.F);
        crowdKeys.Add("g", KeyCode.G);
        crowdKeys.Add("z", KeyCode.Z);
        crowdKeys.Add("x", KeyCode.X);
        crowdKeys.Add("c", KeyCode.C);
        crowdKeys.Add("v", KeyCode.V);
        crowdKeys.Add("y", KeyCode.Y);
        crowdKeys.Add("u", KeyCode.U);
        crowdKeys.Add("i", KeyCode.I);
        crowdKeys.Add("o", KeyCode.O);
        crowdKeys.Add("p", KeyCode.P);
        crowdKeys.Add("h", KeyCode.H);
        crowdKeys.Add("j", KeyCode.J);
        crowdKeys.Add("k", KeyCode.K);
        crowdKeys.Add("l", KeyCode.L);
        crowdKeys.Add(";", KeyCode.Semicolon);
        crowdKeys.Add("b", KeyCode.B);
        crowdKeys.Add("n", KeyCode.N);
        crowdKeys.Add("m", KeyCode.M);
        crowdKeys.Add(",", KeyCode.Comma);

        // Copies the keys into a list so that one can be chosen by index; its count always equals
        // the dictionary's.
        keyList = new List<string>(crowdKeys.Keys);
        
        Debug.Log(keyList.Count);
        animator = gameObject.GetComponent<Animator>();
        
    }
	
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    public void Activate()
    {
        gameObject.SetActive(true);

        // The integer Range excludes its upper bound, so with 28 keys rand is 0 to 27, always a
        // valid list index.
        var rand = Random.Range(0, crowdKeys.Count);
        var krand = keyList[rand];
        crowdText.text = keyList[rand];
        Debug.Log( crowdKeys[krand] );
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {

        var wave = other.GetComponent<Wave>();
        // Only the ball carries a Wave, so any other collider entering is ignored.
        if(wave != null)
        {
            animator.SetTrigger("WaveTrigger");
        }

    }
}
