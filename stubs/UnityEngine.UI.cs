// Stand-in for Unity's UI (namespace UnityEngine.UI): not Unity; only the members that the game's scripts call.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Color color;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}
