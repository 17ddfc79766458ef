/*
 * Shows an objective panel: papulateUI types the "Objective" entry through a LetterTyping
 * component on the same object and copies "cash" and "XP" into their Text fields, logging each
 * missing key instead.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveUI : MonoBehaviour
{
	public Text ObjectiveText;
	public Text cash, XP;
	public Button _nextBtn;

	void Start()
	{
		// While the tutorial flag is 0, a hand points at the next button.
		if(AnimalsConstants.isTutorialDone == 0)
			TutorialHand.Instance.showTutorialHandAtObject(_nextBtn.GetComponent<RectTransform>());
	}

	public void papulateUI(Dictionary<string,string> key)
	{
		string str = "none";

		if (key.TryGetValue("Objective", out str)) {
            gameObject.GetComponent<LetterTyping>().StartPrinting(key ["Objective"]);
		} else {
			Debug.Log ("no objective text ");
		}


		if (key.TryGetValue("cash", out str)) {
			cash.text = key ["cash"];
		} else {
			Debug.Log ("no cash text ");
		}

		if (key.TryGetValue("XP", out str)) {
			XP.text = key ["XP"];
		} else {
			Debug.Log ("no XP text ");
		}
	}
}
