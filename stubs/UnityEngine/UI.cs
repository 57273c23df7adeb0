// Stand-in for the Unity engine's UI (UnityEngine.UI): images, texts, buttons and toggles hold their
// values and draw nothing. A press is what the scene wires to onClick; the example does the pressing.
using System;

namespace UnityEngine.UI {
    public class Image : Component {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Text : Component {
        public string text = "";
        public int fontSize = 14;
    }

    public struct ColorBlock {
        public Color normalColor;
    }

    public class Selectable : Component {
        public bool interactable = true;
        public ColorBlock colors = new ColorBlock { normalColor = Color.white };
        /// <summary>What the scene calls when this is pressed.</summary>
        public Action onClick;
    }

    public class Button : Selectable {
    }

    public class Toggle : Selectable {
        public bool isOn = true;
    }
}
