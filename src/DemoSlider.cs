using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the current value of the custom slider in a text label.
/// </summary>
public class DemoSlider : MonoBehaviour {
	public Text sliderValueLabel;
	// Use this for initialization
	void Start () {
		// The handler is never unsubscribed, so the static event keeps this object referenced
		// after it is destroyed.
		SelleNix.SliderController.onSliderValueChange += sliderValueChange;
	}
	
	public void sliderValueChange(float value) {
		Debug.Log("DemoSlider onSliderValueChange " + value);
		sliderValueLabel.text = "" + value; 
	}
}
