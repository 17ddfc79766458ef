using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Passes the pressed HUD button (the minimap show and hide buttons) on to its listeners.
/// </summary>
public class PauseScript : MonoBehaviour
{
    public delegate void GPGUIPauseButtonAction(Button btn);
    public static event GPGUIPauseButtonAction gpguiPauseBtnAction;

    public void pauseButtonAction(Button btn)
    {
        if (gpguiPauseBtnAction != null)
            gpguiPauseBtnAction(btn);
    }
}
