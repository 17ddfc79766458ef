/*
 * Makes a trail's lifetime pulse around 0.1 seconds: a chain of coroutines, one at a time, steps
 * TrailRenderer.time by 0.05 every 0.1 seconds, shrinking while isMoveUp is false and growing
 * while it is true, and each step starts the next.
 */
using UnityEngine;
using System.Collections;

public class TrailEffectManager : MonoBehaviour {

	TrailRenderer trailRender;
	bool isMoveUp;
	// Use this for initialization
	void Start () {
		trailRender = gameObject.GetComponent<TrailRenderer> ();
		showTrailEffect ();
	}

	void showTrailEffect()
	{
		if(isMoveUp)
		StartCoroutine (showTrailNext ());
		else
		StartCoroutine (showTrailBack ());
	}

	IEnumerator showTrailBack()
	{
		if (trailRender.time > 0.1f) {
			trailRender.time -= 0.05f;		
		} else {
			isMoveUp = true;
		}
		yield return new WaitForSeconds (0.1f);
		showTrailEffect ();
	}

	IEnumerator showTrailNext()
	{
		if (trailRender.time < 0.1f) {
			trailRender.time += 0.05f;		
		} else {
			isMoveUp = false;
		}
		yield return new WaitForSeconds (0.1f);
		showTrailEffect ();
	}

	// Update is called once per frame
	void Update () {
	
	}
}
