// Stand-in for the Unity engine: the UI components the scripts use (UnityEngine.UI). Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        float current;
        float max = 1f;

        /// <summary>
        /// Changing the minimum does not re-clamp value here, while Unity re-clamps it when
        /// minValue changes.
        /// </summary>
        public float minValue { get; set; }

        public float maxValue
        {
            get => max;
            set
            {
                max = value;
                this.value = current;
            }
        }

        public float value
        {
            get => current;
            set => current = Mathf.Clamp(value, minValue, max);
        }
    }

    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : Behaviour
    {
    }

    public class RawImage : Behaviour
    {
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call) => listeners.Add(call);

            public void Invoke()
            {
                foreach (var call in listeners.ToArray())
                    call();
            }
        }
    }
}
