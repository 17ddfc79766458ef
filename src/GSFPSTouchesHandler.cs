using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Turns UI drag events into static begin, move and end events carrying the screen position.
/// </summary>
public class GSFPSTouchesHandler : EventTrigger {

	public delegate void TouchDelegate(Vector2 touch);//all touch event method holder
	public static event TouchDelegate onTouchBeginEvent;// class to handle swipe begin position
	public static event TouchDelegate onTouchMovEvent;//class to handle swipe move position
	public static event TouchDelegate onTouchEndEvent;//lass to handle swipe end position

	void Start () {
	
	}

	public override void OnBeginDrag(PointerEventData data)
	{
		// A null check is needed because calling an event with no subscribers would throw.
		if (onTouchBeginEvent != null) {
			onTouchBeginEvent(data.position);		
		} 
	}

	public override void OnDrag(PointerEventData data)
	{
		if(onTouchMovEvent!=null){
			onTouchMovEvent(data.position);
		}
	}

	public override void OnEndDrag(PointerEventData data)
	{
		if (onTouchEndEvent != null) {
			onTouchEndEvent (data.position);		
		} 
	}
}
