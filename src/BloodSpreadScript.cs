/*
 * On Awake it waits delayInANim seconds (2 by default) and then enables the object's Animator, so
 * the blood animation starts only after that delay.
 */
using UnityEngine;
using System.Collections;

public class BloodSpreadScript : MonoBehaviour {

	// Use this for initialization
	public float delayInANim=2; 
	void Awake () {
		StartCoroutine(spreadBlood(delayInANim));
		Debug.Log("blood spreading started ");
	}
	
	IEnumerator spreadBlood(float delay)
	{
		yield return new WaitForSeconds(delay);
		Debug.Log("animation started ");
		this.gameObject.GetComponent<Animator>().enabled=true ;
	}
}
