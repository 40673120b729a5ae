// Stand-in for the Unity engine's UI module (UnityEngine.UI): only the members the game's scripts
// call. Nothing is drawn.
using System;

namespace UnityEngine.UI
{
    /// <summary>The value is kept between minValue and maxValue (0 and 1 unless set), as in the engine.</summary>
    public class Slider : Component
    {
        public float minValue, maxValue = 1;
        float current;
        public float value { get => current; set => current = Math.Clamp(value, minValue, maxValue); }
    }

    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Behaviour { }
}
