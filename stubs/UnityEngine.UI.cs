// Stand-in for Unity's UI package (UnityEngine.UI): plain holders of what the scripts set. Setting a
// value fires no event; the start calls the handler that the scene binds to it.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour { }

    public class Text : Graphic
    {
        [SerializeField] string m_Text = "";

        public string text { get { return m_Text; } set { m_Text = value ?? ""; } }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Selectable : Behaviour { }

    public class Button : Selectable
    {
        public class ButtonClickedEvent
        {
            event Action _listeners;

            public void AddListener(Action call) { _listeners += call; }
            public void Invoke() { _listeners?.Invoke(); }
        }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public bool isOn;
    }

    public class Slider : Selectable
    {
        public float value;
    }

    public class InputField : Selectable
    {
        [SerializeField] string m_Text = "";

        public string text { get { return m_Text; } set { m_Text = value ?? ""; } }
        public Graphic placeholder;
    }

    public class Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            public string text;
            public Sprite image;
        }

        [SerializeField] List<OptionData> m_Options = new List<OptionData>();
        /// <summary>
        /// Keeps any number, even outside the options, where Unity's Dropdown clamps value to the
        /// option indexes.
        /// </summary>
        public int value;
        public Text captionText;
        public Image captionImage;

        public List<OptionData> options => m_Options;

        public void AddOptions(List<OptionData> options) { m_Options.AddRange(options); }
    }
}
