/*
 * Forwards begin-drag and drag pointer events on this object to static events, so listeners need
 * no reference to it, and calls are skipped when nobody subscribes.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace SelleNix
{
    public class TouchesHandler : MonoBehaviour, IDragHandler, IBeginDragHandler
    {
        public delegate void TouchDelegate(PointerEventData data);
        public static event TouchDelegate THonDrag;
        public static event TouchDelegate THonDragBegin;

        public void OnDrag(PointerEventData data)
        {
            if (THonDrag != null) THonDrag(data);
        }

        public void OnBeginDrag(PointerEventData data)
        {
            if (THonDragBegin != null) THonDragBegin(data);
        }
    }
}
