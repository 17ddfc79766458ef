/*
 * Subscribes to TouchesHandler's drag events only while enabled, so a disabled slider ignores
 * drags. A drag begin must come first to set the reference point; each later drag event moves the
 * value and notifies listeners.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace SelleNix
{
    /// <summary>
    /// The zoom slider: its value, from 0 to 1, follows vertical drags over its track, and each
    /// change is reported scaled by sliderXFactorValue.
    /// </summary>
    public class SliderController : MonoBehaviour
    {
        public delegate void SliderValueChange(float value);
        public static event SliderValueChange onSliderValueChange;

        public float sliderXFactorValue = 1;
        public float trackLength = 300;
        public float value;
        Vector2 lastPosition;

        void OnEnable()
        {
            TouchesHandler.THonDragBegin += dragBegin;
            TouchesHandler.THonDrag += drag;
        }

        void OnDisable()
        {
            TouchesHandler.THonDragBegin -= dragBegin;
            TouchesHandler.THonDrag -= drag;
        }

        void dragBegin(PointerEventData data)
        {
            lastPosition = data.position;
        }

        void drag(PointerEventData data)
        {
            // With trackLength 300, a 150-unit upward move from 0.2 gives 0.7; moves past either
            // end stop at 0 or 1.
            value = Mathf.Clamp01(value + (data.position.y - lastPosition.y) / trackLength);
            // Later moves then count only from this event, not from the drag's start.
            lastPosition = data.position;
            if (onSliderValueChange != null)
                onSliderValueChange(value * sliderXFactorValue);
        }
    }
}
