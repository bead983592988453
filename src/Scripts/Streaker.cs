using UnityEngine;
using System.Collections;

public class Streaker : MonoBehaviour {

    public Transform[] streakerPoints;
    public float seconds;
    int streakPoint;

	// Use this for initialization
	void Start () {
        streakPoint = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Streak()
    {
        StartCoroutine(RunAcross());   
    }

    IEnumerator RunAcross()
    {
        float t = 0.0f;
        var startPos = transform.position;
        while (t < seconds)
        {

            // t/seconds runs from 0 to just under 1, so the end point is set after the loop.
            transform.position = Vector3.Lerp(startPos, streakerPoints[streakPoint].position, t/seconds);

            t += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }

        transform.position = streakerPoints[streakPoint].position ;

        //Set next point for destination
        streakPoint = (streakPoint == 0) ? 1 : 0;

        //Using the set point, switch directions
        transform.localScale = new Vector3(transform.localScale.x * -1.0f, transform.localScale.y, transform.localScale.z);
        
    }
}
