// Stand-in for Unity's UI (Text, Image, Button, Scrollbar), UnityEvent, the EventSystems drag
// handlers and SceneManager. Not Unity: nothing is drawn; the host presses buttons and delivers drags.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }
    public class Image : Behaviour { }
    public class Button : Behaviour { public Events.UnityEvent onClick = new Events.UnityEvent(); }

    public class Scrollbar : Behaviour
    {
        float position;
        public float value { get { return position; } set { position = Mathf.Clamp01(value); } }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position, delta;
    }

    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }

    public class EventTrigger : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnDrag(PointerEventData eventData) { }
        public virtual void OnEndDrag(PointerEventData eventData) { }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The scene loads at the start of the next frame, as an asynchronous load would.</summary>
    public static class SceneManager
    {
        public static void LoadSceneAsync(string sceneName) { Engine.pendingScene = sceneName; }
        public static void LoadSceneAsync(int sceneBuildIndex) { Engine.pendingScene = sceneBuildIndex; }
    }
}
