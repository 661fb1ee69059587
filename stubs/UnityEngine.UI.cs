// Stand-in for Unity's UI (UnityEngine.UI): a button's click, a slider, a label and an image.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : MonoBehaviour
    {
        public float minValue;
        public float maxValue = 1f;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        private float current;

        public float value
        {
            get { return this.current; }
            set
            {
                float clamped = Math.Clamp(value, this.minValue, this.maxValue);
                if (clamped != this.current)
                {
                    this.current = clamped;
                    this.onValueChanged.Invoke(clamped);
                }
            }
        }
    }

    public class Text : MonoBehaviour
    {
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }
}
