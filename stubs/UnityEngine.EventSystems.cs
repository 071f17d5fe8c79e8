// Stand-in for Unity's event system (namespace UnityEngine.EventSystems), not the real one: the
// host sets the selected object to the button it clicks.
namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current = new EventSystem();
        public GameObject currentSelectedGameObject;
    }
}
