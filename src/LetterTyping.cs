using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Types a text into its Text one letter at a time; a new text starts over.
/// </summary>
public class LetterTyping : MonoBehaviour
{
    public Text textField;
    public float letterDelay = 0.05f;
    string textToType;

    public void StartPrinting(string text)
    {
        textToType = text;
        StopCoroutine("typeLetters");
        StartCoroutine("typeLetters");
    }

    IEnumerator typeLetters()
    {
        textField.text = "";
        foreach (char letter in textToType)
        {
            textField.text += letter;
            yield return new WaitForSeconds(letterDelay);
        }
    }
}
