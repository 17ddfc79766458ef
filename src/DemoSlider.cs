/*
 * Shows the slider's current value in a text label. It subscribes to the slider controller's
 * static value-change event in Start and unsubscribes in OnDestroy, so a destroyed label is never
 * updated.
 */
using UnityEngine;
using UnityEngine.UI;

public class DemoSlider : MonoBehaviour {
	public Text sliderValueLabel;
	// Use this for initialization
	void Start () {
		SelleNix.SliderController.onSliderValueChange += sliderValueChange;
	}

	void OnDestroy () {
		SelleNix.SliderController.onSliderValueChange -= sliderValueChange;
	}
	
	public void sliderValueChange(float value) {
		Debug.Log("DemoSlider onSliderValueChange " + value);
		sliderValueLabel.text = "" + value; 
	}
}
