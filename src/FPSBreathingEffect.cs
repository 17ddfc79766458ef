/*
 * Gives the view a slow idle sway. Every three seconds a coroutine picks a random point in the
 * unit circle, and Update turns the transform a little toward it each frame. Dragging pauses the
 * sway and stops the coroutine; ending the drag restarts both.
 */
using UnityEngine;
using System.Collections;

public class FPSBreathingEffect : MonoBehaviour {

	// Use this for initialization
	public bool isTouchMoved;
	private Vector2 randomRot;
	
	public float zoomFactor=1f;
	Quaternion targetRotation;   
	Transform myTransform;
	void Start () {
		// Subscribes to GSFPSTouchesHandler's static events; OnDestroy removes the same
		// handlers.
		GSFPSTouchesHandler.onTouchBeginEvent+=BreathigTouchBegin;
		GSFPSTouchesHandler.onTouchMovEvent+=BreathingTouchmove;
		GSFPSTouchesHandler.onTouchEndEvent+=BreathingTouchend;
		StartCoroutine("getnewdirection");
		targetRotation = Quaternion.Euler(0,1,0);
		myTransform = transform; 
	}

	void OnDestroy()
	{
		GSFPSTouchesHandler.onTouchBeginEvent-=BreathigTouchBegin;
		GSFPSTouchesHandler.onTouchMovEvent-=BreathingTouchmove;
		GSFPSTouchesHandler.onTouchEndEvent-=BreathingTouchend;
	}

	void touchBegin(Vector2 touchLoc)
	{
		Debug.Log("FPSBreathingEffect: touchBegin");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (isTouchMoved)
			return;
		// Each axis offset is half the random value times zoomFactor, clamped to ±1 degree. For
		// example, x = 0.8 with zoomFactor 1 gives 0.4 degrees about the up axis.
		float xRot = Mathf.Clamp(randomRot.x*0.5f*zoomFactor, -1f, 1f);
		float yRot = Mathf.Clamp(randomRot.y*0.5f*zoomFactor, -1f, 1f);
		Quaternion targetXQuaternion = Quaternion.AngleAxis(xRot, Vector3.up);
		Quaternion targetYQuaternion = Quaternion.AngleAxis(yRot, -Vector3.right);
		// The target is rebuilt from the current rotation every frame, so the slerp keeps drifting
		// the same way until randomRot changes.
		targetRotation = myTransform.rotation * targetXQuaternion  * targetYQuaternion; 
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime);   
	}
	
	Vector2 getRandomRotation()
	{
		return Random.insideUnitCircle;
	}

	void BreathigTouchBegin(Vector2 touch)                  
    {
    } 
	void BreathingTouchmove(Vector2 touch)
	{
		isTouchMoved=true;
		StopCoroutine("getnewdirection");
	}                     
	void BreathingTouchend(Vector2 touch)
	{
		isTouchMoved=false;
		StartCoroutine("getnewdirection");
		
	}                         
	IEnumerator getnewdirection()
	{
		randomRot=getRandomRotation();
		yield return new WaitForSeconds(3f);
		// Restarts itself by name so that StopCoroutine("getnewdirection") in BreathingTouchmove
		// can stop it.
		StartCoroutine("getnewdirection");
	}
}
