// Stand-in for Unity's UI components (namespace UnityEngine.UI), not the real ones: plain values
// that the host prints; nothing is drawn. A Button's onClick is what the scene wires to it.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Action onClick;
    }

    public class Slider : Behaviour
    {
        float current;

        public float value
        {
            get { return current; }
            set { current = Mathf.Clamp01(value); }
        }
    }
}
