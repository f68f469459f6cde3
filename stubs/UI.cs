// Stand-in for Unity's UI (UnityEngine.UI) and TextMesh Pro (TMPro), not Unity itself: the members
// that BitBeasts' scripts call. Nothing is drawn.
using System;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1);
        float fill = 1f;

        public float fillAmount
        {
            get { return fill; }
            set { fill = Math.Clamp(value, 0f, 1f); }
        }

        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }
    }

    public class Button : Component
    {
        public bool interactable = true;
    }

    public class Toggle : Component
    {
        public bool isOn;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text;
    }
}
