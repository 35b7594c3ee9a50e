// Stand-in for Unity's UI (UnityEngine.UI), not Unity: what a UI element holds, drawn by no one.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1);
    }

    public class Text : Behaviour
    {
        public string text;
        public Color color = new Color(0, 0, 0);
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}
