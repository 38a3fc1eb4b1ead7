// Stand-in for Unity's UI, not Unity's code: only the fields that the game's scripts use.
namespace UnityEngine.UI
{
    /// <summary>
    /// A button that a locked level turns off.
    /// </summary>
    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Image : Behaviour
    {
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class CanvasScaler : Behaviour
    {
        public Vector2 referenceResolution;
    }
}
