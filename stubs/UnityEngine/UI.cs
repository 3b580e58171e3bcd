// Stand-in for the Unity engine (not Unity): the UI parts the scripts use; clicks and edits are the host's part.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public int fontSize = 14;
        public Color32 color;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class InputField : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    // The scripts name this namespace; they use none of its types.
    internal class SceneManager
    {
    }
}
