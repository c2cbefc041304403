// Stand-in for the game engine's UI button (UnityEngine.UI, with its base class in
// UnityEngine.EventSystems and its listener type in UnityEngine.Events). Nothing is drawn: the host
// clicks a button with onClick.Invoke().
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Button : EventSystems.UIBehaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            UnityAction listeners;
            public void AddListener(UnityAction call) => listeners += call;
            public void Invoke() => listeners?.Invoke();
        }
    }
}
